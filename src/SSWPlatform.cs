/*
 * Gives static wrappers that fetch the current Android activity through UnityPlayer and call a
 * named Java method on it with the given arguments. Each call looks the activity up again and
 * returns nothing.
 */
using UnityEngine;

public class SSWPlatform 
{	
	public SSWPlatform ()
	{
		
	}

	public static void InitSSW(string appid, string secret){
		AndroidJavaClass jc	= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo	= jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWInit", appid, secret);
	}

	public static void InitSSWADS(string appid){
		AndroidJavaClass jc	= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo	= jc.GetStatic<AndroidJavaObject>("currentActivity");
		// A fixed Chinese label is passed as the second argument after the app id.
		jo.Call("initSSWAD",appid,"游戏大厅");
	}
	// 应该被正确得调用一次，用于正确得释放微顺玩广告
	public static void ExitSSWADS(){
		AndroidJavaClass jc	= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo	= jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("exitSSW");
	}

	//参数：最新的得分
	public static void	ReportScore(string score){
		AndroidJavaClass jc	= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo	= jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWUpdateScore", score);
	}

	// 显示排行榜
	public static void ShowRank(){
		AndroidJavaClass jc	= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo	= jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWShowRank");
	}
	// 显示排行榜
	public static void ShowRank(bool order){
		AndroidJavaClass jc	= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo	= jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWShowRank",order);
	}
	/*
	 * Rank 升序、降序
	 * Mode 模式
	 */
	public static void ShowRank(bool order,string mode){
		AndroidJavaClass jc	= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo	= jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWShowRank", order, mode);
	}
}
