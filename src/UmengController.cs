using System;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;
using Input = UnityEngine.Input;
using UnityEngine;
using KeyCode = UnityEngine.KeyCode;
using Application = UnityEngine.Application;

using UMGameAnalyticsLibForAndroid;

/// <summary>
/// Wraps Umeng game analytics calls on Android. Agent and Context come from SingletonHolder, whose
/// static constructor runs on first use. It loads the agent class, hands it to
/// UMGameAnalyticsTool.Init and stores the current activity. Lifecycle calls pass that activity to
/// the agent.
/// </summary>
public class UmengController
{
	public static string channel = null;

	public static void InitUmeng(string appkey)
	{
		channel = "360";
		// Init runs before startLevel, so the agent has the activity before the "Game" level is
		// reported.
		UMGameAgentInit();
		Agent.CallStatic("startLevel", "Game");
	}
	public static void UmengFeedBack()
	{
		AndroidJavaClass jc	= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo	= jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("ShowFeedback");
	}

	protected static AndroidJavaClass Agent { get { return SingletonHolder.instance_mobclick; } }
	protected static AndroidJavaObject Context { get { return SingletonHolder.instance_context; } }

	private static class SingletonHolder
	{
		static SingletonHolder()
		{
			instance_mobclick = new AndroidJavaClass("com.umeng.analytics.game.UMGameAgent");	
			UMGameAnalyticsTool.Init(instance_mobclick);
			
			// The using block disposes only the UnityPlayer class handle; the activity object it
			// returned is kept.
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
			{
				instance_context = jc.GetStatic<AndroidJavaObject>("currentActivity");
			}		
		}
		
		public static AndroidJavaClass instance_mobclick;
		public static AndroidJavaObject instance_context;
	}

	public static void UMGameAgentInit()
	{
		Agent.CallStatic("init", Context);
	}
	
	public static void onResume()
	{
		Agent.CallStatic("onResume", Context);
	}
	
	/// <summary>
	/// This overload also passes the key and channel to the agent's onResume.
	/// </summary>
	public static void onResume(string appkey, string channelId)
	{
		Agent.CallStatic("onResume", Context, appkey, channelId);
	}
	public static void onPause()
	{
		Agent.CallStatic("onPause", Context);
	}
	public static void onKillProcess()
	{
		Agent.CallStatic("onKillProcess", Context);
	}

}
