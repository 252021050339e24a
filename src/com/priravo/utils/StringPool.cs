/*
 * Keeps the last poolSize strings in a ring buffer and joins them oldest first. The newline-joined
 * text is cached until the next add.
 */
using System;

namespace com.priravo.utils
{
	public class StringPool
	{
		private string[] pool;
		private int index;
		private int total;
		private int poolSize;
		private int size;
		private string info;
		private bool changed;

		public StringPool (int poolSize)
		{
			this.poolSize = poolSize;
			pool = new string[poolSize];
			info = string.Empty;
		}

		public void add(string str)
		{
			pool [index] = str;
			total ++;
			// poolSize must be positive; index wraps back to slot 0 after the last slot.
			index = total % poolSize;
			
			size = Math.Min(total, poolSize);
			
			changed = true;
		}
		
		public bool isChanged()
		{
			return this.changed;
		}
		
		public string getString(string joinStr)
		{
			int p = size;
			
			string str = string.Empty;
			string s = string.Empty;
			
			// With poolSize 3 after five adds, p runs 3, 2, 1 over slots 2, 0, 1, which gives the
			// third, fourth and fifth strings.
			for(; p > 0; p--){
				str += s + pool[(total - p) % poolSize];
				s = joinStr;
			}
			
			return str;
		}
		
		public string getString()
		{
			if(changed){
				changed = false;
				info = getString("\n");
			}
			return info;
		}
	}
}
