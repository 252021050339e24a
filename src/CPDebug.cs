/*
 * Thin wrappers over Unity's Debug calls. Log prefixes the message with the UTC time, LogError
 * prefixes it with local time, and LogWarning adds no time.
 */
using System;

using UnityEngine;

public static class CPDebug
{
	public static void Log(string p_str)
	{
		string strTime = DateTime.UtcNow.ToString() + " " +  p_str;
		
		UnityEngine.Debug.Log(strTime);
	}
	
	public static void LogWarning(string p_str)
	{
		UnityEngine.Debug.LogWarning(p_str);
	}
	
	public static void LogError(string p_str)
	{
		string strTime = DateTime.Now.ToString() + " " +  p_str;
		UnityEngine.Debug.LogError(strTime);
	}
}
