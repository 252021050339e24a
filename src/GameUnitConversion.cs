/*
 * Converts integer scores to and from money and score strings using static scales and unit names.
 * getMoneyString and getScoreString divide by their scale, getMoneyNum multiplies by moneyScale
 * and truncates, and getMoney parses typed text and rounds it.
 */
using UnityEngine;
using System;

public class GameUnitConversion {
	
		/// <summary>
		/// 分数与大面值金额的换算比例，默认是100。
		/// </summary> 
		public static float moneyScale = 100;	
		
		/// <summary>
		/// 分数与小面值金额的换算比例，默认是100。
		/// </summary>
		public static float scoreScale = 100;

		/// <summary>
		/// 游戏内部的分数单位名称。
		/// </summary>
		public static string scoreName = "分";		
		
		/// <summary>
		/// 业务系统中的金额单位名称。
		/// </summary>
		public static string moneyName = "元";	

		public static string[] roomCard = new string[]{
			"房卡",
			"令牌"
		};
		
		/// <summary>
		/// With moneyScale 100, 250 becomes 2.5 and returns "2.5"; a whole result such as 300
		/// returns "3", with no decimals.
		/// </summary>
		public static string getMoneyString(int score)
		{
			double money = score;
			GLog.log(money);
			money = money/moneyScale;
			GLog.log(money);
			return money + "";	
		}

		//币数转换成后台的money
		public static int getMoneyNum(int money)
		{
			// With moneyScale 100, 3 becomes 300; the cast drops any fraction instead of rounding
			// it.
			double scoreF = money;
			GLog.log(scoreF);
			scoreF = scoreF * moneyScale;
			GLog.log(scoreF);
			return (int)scoreF;	
		}
		
		public static string getScoreString(int score)
		{
			double scoreF = score;
			GLog.log(scoreF);
			scoreF = scoreF/scoreScale;
			GLog.log(scoreF);
			return scoreF  + "";
		}
		
		public static string getMoneyNameString(int score)
		{				
			return getMoneyString(score) + moneyName;
		}

		public static int getMoney(string money)
		{
			// Null, empty, unparsable or NaN input all fall through to -1.
			if(money != null && money != string.Empty){
				try{
					float load = float.Parse(money);
					if(!float.IsNaN(load)){
						// "1.5" with scale 100 gives 150; the product is rounded.
						return (int)Math.Round(load * moneyScale);
					}
				}catch(Exception){
				}
			}

			return -1;
		}

}
