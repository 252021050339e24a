/*
 * Keeps a running integer count for each integer tag; unknown tags count as zero.
 */
using System.Collections.Generic;

namespace com.priravo.utils
{
	public class TagCountData
	{
		private Dictionary<int, int> tagDic;
		
		public TagCountData ()
		{
			tagDic = new Dictionary<int, int>();
		}

		/// <summary>
		/// 获取某个标签的数量
		/// </summary>
		/// <returns>The count.</returns>
		public int getCount(int tag)
		{
			if (tagDic.ContainsKey (tag)) {
				return tagDic[tag];
			} else {
				return 0;
			}
		}

		/// <summary>
		/// 给对应标签增加数量，累加到原有数量上
		/// </summary>
		public int addCount(int tag, int addNum)
		{
			// Returns the new count. addCount(3, 2) and then addCount(3, 5) return 2 and then 7,
			// and negative addNum lowers the count.
			if (tagDic.ContainsKey (tag)) {
				int number = tagDic [tag];
				number += addNum;
				tagDic [tag] = number;

				return number;
			} else {
				tagDic.Add(tag, addNum);

				return addNum;
			}
		}

		/// <summary>
		/// 直接设置数量，原有数据将被覆盖
		/// </summary>
		/// <param name="tag">Tag.</param>
		/// <param name="value">Value.</param>
		public void setCount(int tag, int value)
		{
			// Overwrites whatever count the tag had, or creates it.
			if (tagDic.ContainsKey (tag)) {
				tagDic[tag] = value;
			} else {
				tagDic.Add (tag, value);
			}
		}

		public void clear()
		{
			tagDic.Clear();
		}
	}
}
