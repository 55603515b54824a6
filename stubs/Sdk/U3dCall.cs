// Stand-in for garvolix.U3dCall, the SDK's bridge to native (Android) services: rating, sharing,
// store page, leaderboards, achievements and billing. Plain stand-in: nothing native is rebuilt;
// each call logs. Billing answers unpaid: no purchase completes, so no pay callback
// (GameInterface.payAction) ever runs from here.
using UnityEngine;

namespace garvolix
{
	public static class U3dCall
	{
		public static void RateGame()
		{
			Debug.Log("RateGame");
		}

		public static void ShareOther()
		{
			Debug.Log("ShareOther");
		}

		public static void OpenDownload(string packageName)
		{
			Debug.Log("OpenDownload:" + packageName);
		}

		public static void ShowLeaderboardsRequested()
		{
			Debug.Log("ShowLeaderboardsRequested");
		}

		public static void ShowAchievementsRequested()
		{
			Debug.Log("ShowAchievementsRequested");
		}

		public static void submitScore(string leaderboard, int score)
		{
			Debug.Log("submitScore:" + leaderboard + ":" + score);
		}

		public static void unlockAchievement(string achievement)
		{
			Debug.Log("unlockAchievement:" + achievement);
		}

		/// <summary>Purchase request; answered unpaid.</summary>
		public static void OpenPay(string payItem, bool bConsume)
		{
			Debug.Log("OpenPay unpaid:" + payItem);
		}

		/// <summary>Subscription request; answered unpaid.</summary>
		public static void OpenPaySub(string payItem)
		{
			Debug.Log("OpenPaySub unpaid:" + payItem);
		}
	}
}
