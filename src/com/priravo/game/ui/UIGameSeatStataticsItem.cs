/*
 * Shows one seat's statistics as user info, texts, image numbers and tag switches. It subscribes
 * once to the current seat-stats data center, guarded by a flag. It refreshes in Start, on enable,
 * when its seat index is set and whenever the data center reports a change for its seat. Each
 * entry in statTagItems picks one stat value, and the other arrays are matched to it by position.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.stat;
using com.priravo.utils;
namespace com.priravo.game.ui
{
	public class UIGameSeatStataticsItem : MonoBehaviour
	{
		[SerializeField]
		private int seatIndex;

		[SerializeField]
		private UserInfo userInfo;

		[SerializeField]
		private Text[] statTexts;

		[SerializeField]
		private AbstractImageText[] statImageNum;

		[SerializeField]
		private int[] statTagItems;

		[SerializeField]
		private UIDisplayTagSwitch[] tagSwitchs;

		[SerializeField]
		private bool hideNoData;
		/// <summary>
		/// Tracks whether the handler is attached, so Start and OnEnable both calling
		/// addEvent(true) attach it once only.
		/// </summary>
		private bool hasEvent;
		private void Start()
		{
			this.addEvent(true);
			this.onDataChange(this.seatIndex);
		}
		private void OnDestroy()
		{
			this.addEvent(false);
		}
		/// <summary>
		/// Changing hasEvent only when the state really differs makes repeated calls harmless.
		/// </summary>
		private void addEvent(bool b)
		{
			if (b != this.hasEvent)
			{
				this.hasEvent = b;
				if (b)
				{
					GameStatatics.instance.getCurrentGameSeatStats().onDataChange += new DataCenter<GameSeatStat>.OnDataEvent(this.onDataChange);
				}
				else
				{
					GameStatatics.instance.getCurrentGameSeatStats().onDataChange -= new DataCenter<GameSeatStat>.OnDataEvent(this.onDataChange);
				}
			}
		}
		private void onDataChange(int index)
		{
			GLog.log(string.Concat(new object[]
			{
				index,
				" index: seatIndex: ",
				this.seatIndex
			}));
			// The data center reports changes for every seat; other seats are ignored.
			if (index == this.seatIndex)
			{
				GameSeatStat gameSeatStat = GameStatatics.instance.getCurrentGameSeatStats().getData(index);
				this.setGameStat(gameSeatStat);
				// With hideNoData the item shows only when a stat exists and its tag-2 value is
				// above 0. The handler stays attached after deactivation because no OnDisable
				// removes it, so a later change can show the item again.
				if (this.hideNoData)
				{
					base.gameObject.SetActive(gameSeatStat != null && gameSeatStat.getValueByTag(2) > 0);
				}
			}
		}
		/// <summary>
		/// Refreshes before subscribing, so a re-enabled item shows current data at once.
		/// </summary>
		private void OnEnable()
		{
			this.onDataChange(this.seatIndex);
			this.addEvent(true);
		}
		/// <summary>
		/// Lets the owning seat move this item to another seat index and redraw it straight away.
		/// </summary>
		public void setSeatIndex(int seatIndex)
		{
			this.seatIndex = seatIndex;
			this.onDataChange(seatIndex);
		}
		/// <summary>
		/// Null stats only reset the user ID to 0; texts and images keep their old values.
		/// </summary>
		public virtual void setGameStat(GameSeatStat gss)
		{
			if (gss != null)
			{
				if (this.userInfo != null)
				{
					int valueByTag = gss.getValueByTag(2);
					this.userInfo.setUserID(valueByTag);
				}
				// The loop runs over statTagItems; any matching slot in statTexts, tagSwitchs or
				// statImageNum that is shorter or null is skipped. For example, with three tags
				// and two texts, the third tag still drives its switch and image.
				for (int i = 0; i < this.statTagItems.Length; i++)
				{
					int num = gss.getValueByTag(this.statTagItems[i]);
					if (this.statTexts != null && this.statTexts.Length > i)
					{
						Text text = this.statTexts[i];
						if (text != null)
						{
							// Tag 5 is formatted by GameUnitConversion.getScoreString; every other
							// tag is shown as a plain integer.
							if (this.statTagItems[i] == 5)
							{
								text.text = GameUnitConversion.getScoreString(num);
							}
							else
							{
								text.text = num.ToString();
							}
						}
					}
					if (this.tagSwitchs != null && this.tagSwitchs.Length > i && this.tagSwitchs[i] != null)
					{
						this.tagSwitchs[i].showTag(num);
					}
					if (this.statImageNum != null && this.statImageNum.Length > i && this.statImageNum[i] != null)
					{
						if (this.statTagItems[i] == 5)
						{
							this.statImageNum[i].setValue(GameUnitConversion.getScoreString(num));
						}
						else
						{
							this.statImageNum[i].setValue(num.ToString());
						}
					}
				}
			}
			else
			{
				GLog.log("seatIndex: error:" + this.seatIndex + "===                  ============");
				if (this.userInfo != null)
				{
					this.userInfo.setUserID(0);
				}
			}
		}
	}
}
