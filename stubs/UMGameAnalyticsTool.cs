// Stand-in for the Umeng game analytics library for Android (outside code, not served by any
// registry): it keeps the agent that the game hands it.
using UnityEngine;

namespace UMGameAnalyticsLibForAndroid {
	public static class UMGameAnalyticsTool {
		public static AndroidJavaClass agent;

		public static void Init (AndroidJavaClass agent) {
			UMGameAnalyticsTool.agent = agent;
		}
	}
}
