// Stand-in for the Firebase client libraries (instance id, messaging, analytics), which NuGet here does
// not serve: a token per device, the subscribed topics kept (and shown on the device screen), and the analytics
// events logged.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Firebase.Iid
{
	public class FirebaseInstanceId : Java.Lang.Object
	{
		public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

		public string Token { get; } = Guid.NewGuid().ToString("N");
	}
}

namespace Firebase.Messaging
{
	public class FirebaseMessaging : Java.Lang.Object
	{
		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

		/// <summary>
		/// The device screen shows the subscribed topics, while there are any.
		/// </summary>
		static FirebaseMessaging()
		{
			StandIn.Device.ScreenLines.Add(() => Instance.Topics.Count == 0 ? null : "topics: " + string.Join(", ", Instance.Topics));
		}

		/// <summary>
		/// The topics this device is subscribed to, in order of subscription.
		/// </summary>
		public List<string> Topics { get; } = new List<string>();

		public void SubscribeToTopic(string topic)
		{
			if (topic != null && !Topics.Contains(topic))
				Topics.Add(topic);
		}

		public void UnsubscribeFromTopic(string topic)
		{
			Topics.Remove(topic);
		}
	}
}

namespace Firebase.Analytics
{
	public class FirebaseAnalytics : Java.Lang.Object
	{
		private static readonly FirebaseAnalytics instance = new FirebaseAnalytics();

		/// <summary>
		/// Every logged event as "name" followed by its string parameters.
		/// </summary>
		public List<string> Events { get; } = new List<string>();

		public static FirebaseAnalytics GetInstance(Context context)
		{
			return instance;
		}

		public void LogEvent(string name, Bundle parameters)
		{
			Events.Add(name + " " + parameters);
			Console.Error.WriteLine("analytics event: " + name + " " + parameters);
		}
	}
}
