/*
 * Static forwards to UnityEngine.Debug; LogFm and LogTag build the text first, and isDebugBuild is
 * fixed at false.
 */
using System;
using UnityEngine;

//游戏日志:转给Unity的Debug(控制台)
public class Logcat
{
	//发布版:调试版会去连开发机的固定地址(GameDoor.getAssetsCheckVo),这里永远不是调试版
	public static bool isDebugBuild
	{
		get { return false; }
	}

	public static void Log(object msg)
	{
		Debug.Log(msg);
	}

	public static void LogFm(string format, params object[] args)
	{
		// A mismatch between format placeholders and args throws FormatException.
		Debug.Log(string.Format(format, args));
	}

	public static void LogTag(string tag, object msg)
	{
		// A tag of net gives "[net]" followed directly by the message, with no space.
		Debug.Log("[" + tag + "]" + msg);
	}

	public static void LogWarning(object msg)
	{
		Debug.LogWarning(msg);
	}

	public static void LogWarning(object msg, UnityEngine.Object context)
	{
		Debug.LogWarning(msg, context);
	}

	public static void LogError(object msg)
	{
		Debug.LogError(msg);
	}

	public static void LogException(Exception e)
	{
		Debug.LogException(e);
	}

	public static void DrawRay(Vector3 start, Vector3 dir, Color color)
	{
		Debug.DrawRay(start, dir, color);
	}
}
