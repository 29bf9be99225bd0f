using UnityEngine;

/// <summary>
/// The game's door to the Android bridges: feedback, share and exit.
/// </summary>
public class EasySDK
{
	public static void CallFeedBack(){
		UmengController.UmengFeedBack();
	}

	public static void CallShare(string text){
		SocialSdkController.OpenShare(text);
	}

	// Releases the ads once, then quits.
	public static void CallExit(){
		SSWPlatform.ExitSSWADS();
		Application.Quit();
	}
}
