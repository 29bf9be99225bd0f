/*
 * Gives static bridges to sharing methods on the current Android activity, one to set up sharing
 * and one to open it.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;
using Input = UnityEngine.Input;
using KeyCode = UnityEngine.KeyCode;
using Application = UnityEngine.Application;


public class SocialSdkController
{
	public SocialSdkController ()
	{
	}

	public static void InitSocial(string umengAppKey, string title, string content, string url,
		                            bool useQQ, bool useWeixin, bool useWeibo) {
		// The seven values go to Java as positional arguments in exactly this order, so the Java
		// method must match it.
		object[] parames = new object[7] {umengAppKey,title, content, url, useQQ, useWeixin, useWeibo};
		AndroidJavaClass jc	= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo	= jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("initShare", parames);
	}

	public static void OpenShare(string shareContent, string shareTitle){
		Debug.Log(shareTitle);
		AndroidJavaClass jc	= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo	= jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("openShare",shareContent, shareTitle);
	}

	public static void OpenShare(string shareContent){
		// Forwards with an empty title.
		OpenShare(shareContent, string.Empty);
	}
}
