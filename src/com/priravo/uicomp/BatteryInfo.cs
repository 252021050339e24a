/*
 * Reads Linux power-supply status files by path, such as the constants below, and returns their
 * raw text.
 */
using System;
using System.IO;
using UnityEngine;

namespace com.priravo.uicomp
{
	public  class BatteryInfo {
		
		public const string AC_ONLINE_PATH = "/sys/class/power_supply/ac/online";
		public const string USB_ONLINE_PATH = "/sys/class/power_supply/usb/online";
		public const string BATTERY_STATUS_PATH = "/sys/class/power_supply/battery/status";
		public const string BATTERY_HEALTH_PATH = "/sys/class/power_supply/battery/health";
		public const string BATTERY_PRESENT_PATH = "/sys/class/power_supply/battery/present";
		public const string BATTERY_CAPACITY_PATH = "/sys/class/power_supply/battery/capacity";
		public const string BATTERY_VOLTAGE_PATH = "/sys/class/power_supply/battery/batt_vol";
		public const string BATTERY_TEMPERATURE_PATH = "/sys/class/power_supply/battery/batt_temp";
		public const string BATTERY_TECHNOLOGY_PATH = "/sys/class/power_supply/battery/technology";
		
		/// <summary>
		/// Returns the whole file content as read. When the file is missing or any other read error
		/// occurs, it logs the error and returns an empty string. The caller must parse the text
		/// itself.
		/// </summary>
		public static string getBatteryInfo(string path) {
			string ret = string.Empty;

			try {
				ret = File.ReadAllText(path);
			} catch (Exception e) {
				UnityEngine.Debug.Log("Failed to read battery info; " + e.Message);
			}

			return ret;
		}
	}
}
