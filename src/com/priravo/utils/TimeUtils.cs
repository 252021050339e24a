/*
 * Converts between DateTime, second-based timestamps and millisecond times, and formats times as
 * zero-padded strings. The timestamp pair counts seconds from a fixed origin set at hour 8.
 * getDays and getTimeDHMS split that seconds count into days, hours, minutes and seconds.
 */
using System;
using UnityEngine;

namespace com.priravo.utils {
	public class TimeUtils {
		
		/** 将DateTime 转换为Unix 时间戳 精确到秒*/
		public static long DateTimeToUnixTimestamp(DateTime dateTime) {
			DateTime origin = new DateTime(1970, 1, 1, 8, 0, 0, dateTime.Kind);
			// Convert.ToInt64 rounds fractional seconds to the nearest whole, with ties going to
			// even.
			return Convert.ToInt64((dateTime - origin).TotalSeconds);
		}
	
		/** 将Unix 时间戳 (精确到秒) 转换为DateTime*/
		public static DateTime UnixTimestampToDateTime(long timestamp) {
			DateTime origin = new DateTime(1970, 1, 1, 8, 0, 0);
			return origin.AddSeconds(timestamp);
		}
	    
		/// <summary>
		/// 取时间对应的天数，unix时间戳
		/// </summary>
		/// <returns>The days.</returns>
		/// <param name="dt">Dt.</param>
		public static long getDays(DateTime dt){
			long seconds = DateTimeToUnixTimestamp(dt);
			long day = 3600 * 24;
			// Integer division keeps whole days only; negative counts round toward zero.
			return seconds / day;
		}
		
		public static DateTime getJavaTime(long time_Long) {	  
				 long lo = time_Long;	  
				 DateTime dt1 = new DateTime(1970, 1 ,1);	  
				 // One millisecond is 10000 ticks, so 1500 gives 1.5 seconds after midnight of
				 // that day, with no hour offset.
				 long lTime = dt1.Ticks + (lo * 10000);	  
				 DateTime dt3 = new DateTime(lTime);	  
				
				 return dt3;	 
		}

		public static string getTimeDHMS(DateTime dt) {
			long total = DateTimeToUnixTimestamp (dt);
			int hourSecond = 3600;
			long daySecond = 3600 * 24;

			long day = total / daySecond;
			string dayStr = string.Empty;
			if (day > 0) {
					dayStr = day + "天";
			}

			// A total of 90061 gives day 1 and a remainder of 3661, which formats as "1天01:01:01".
			long sub = total % daySecond;
			long hours = sub / hourSecond;
			long minus = sub % hourSecond;
			
			long min = minus / 60;
			long second = minus % 60;
			return dayStr + getFullNumber(hours) + ":" + getFullNumber(min) + ":"+ getFullNumber(second);
		}
		
		public static string getTimeHMS(DateTime dt){
			return getFullNumber(dt.Hour) + ":" + getFullNumber(dt.Minute) + ":"+ getFullNumber(dt.Second);
		}
		
		public static string getTimeHM(DateTime dt){
			return getFullNumber(dt.Hour) + ":" + getFullNumber(dt.Minute);
		}
		
		public static string getFullNumber(int num){
			// Values below 10 get one leading zero: 5 gives "05", and 12 stays "12".
			if (num < 10) {
				return "0" + num;
			} else {
				return num + "";
			}
		}
		
		public static string getFullNumber(long num){
			if (num < 10) {
				return "0" + num;
			} else {
				return num + "";
			}
		}
		
		public static string getTimeMS(int time){
			// Splits milliseconds into minutes and seconds without wrapping minutes at 60, so
			// 3725000 gives "62:05".
			int second = time / 1000;
			int min = second / 60;
			second = second % 60;
			return getFullNumber(min) + ":" + getFullNumber(second);
		}
		
		public static string getTimeMS(long time){
			long second = time / 1000;
			long min = second / 60;
			second = second % 60;
			return getFullNumber(min) + ":" + getFullNumber(second);
		}
	}
}
