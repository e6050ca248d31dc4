// Stand-in for Unity Analytics (Analytics, AnalyticsEvent and their enums), written from this project's calls.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok
	}

	/// <summary>
	/// ShareType and SocialNetwork keep one member each here, where Unity's enums list several.
	/// </summary>
	public enum ShareType
	{
		None
	}

	public enum SocialNetwork
	{
		Twitter
	}

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName)
		{
			return CustomEvent(customEventName, null);
		}

		/// <summary>
		/// This stub only prints the name and the non-null entries, and it always returns Ok. Unity
		/// sends the event to its service and can return error results.
		/// </summary>
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			StringBuilder line = new StringBuilder("Analytics " + customEventName);
			if (eventData != null)
			{
				foreach (KeyValuePair<string, object> pair in eventData)
				{
					if (pair.Value != null)
					{
						line.Append(" " + pair.Key + "=" + pair.Value);
					}
				}
			}
			Console.WriteLine(line.ToString());
			return AnalyticsResult.Ok;
		}
	}

	public static class AnalyticsEvent
	{
		public static AnalyticsResult LevelStart(int levelIndex, IDictionary<string, object> eventData)
		{
			return Send("level_start", eventData, "level_index", levelIndex);
		}

		public static AnalyticsResult LevelComplete(int levelIndex, IDictionary<string, object> eventData)
		{
			return Send("level_complete", eventData, "level_index", levelIndex);
		}

		public static AnalyticsResult LevelFail(int levelIndex, IDictionary<string, object> eventData)
		{
			return Send("level_fail", eventData, "level_index", levelIndex);
		}

		public static AnalyticsResult LevelUp(int newLevelIndex, IDictionary<string, object> eventData)
		{
			return Send("level_up", eventData, "new_level_index", newLevelIndex);
		}

		public static AnalyticsResult TutorialStart(string tutorialId, IDictionary<string, object> eventData)
		{
			return Send("tutorial_start", eventData, "tutorial_id", tutorialId);
		}

		public static AnalyticsResult TutorialComplete(string tutorialId, IDictionary<string, object> eventData)
		{
			return Send("tutorial_complete", eventData, "tutorial_id", tutorialId);
		}

		public static AnalyticsResult SocialShare(ShareType shareType, SocialNetwork socialNetwork, string senderId, string recipientId, IDictionary<string, object> eventData)
		{
			return Send("social_share", eventData, "share_type", shareType, "social_network", socialNetwork, "sender_id", senderId, "recipient_id", recipientId);
		}

		public static AnalyticsResult IAPTransaction(string transactionContext, float price, string itemId, string itemType, string level, string transactionId)
		{
			return Send("iap_transaction", null, "transaction_context", transactionContext, "price", price, "item_id", itemId, "item_type", itemType, "level", level, "transaction_id", transactionId);
		}

		private static AnalyticsResult Send(string eventName, IDictionary<string, object> eventData, params object[] namesAndValues)
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			for (int i = 0; i < namesAndValues.Length; i += 2)
			{
				data[(string)namesAndValues[i]] = namesAndValues[i + 1];
			}
			if (eventData != null)
			{
				foreach (KeyValuePair<string, object> pair in eventData)
				{
					data[pair.Key] = pair.Value;
				}
			}
			return Analytics.CustomEvent(eventName, data);
		}
	}
}
