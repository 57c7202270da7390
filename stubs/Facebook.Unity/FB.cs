// Stand-in for the Facebook Unity SDK (Facebook.Unity.FB): Init initializes at once; app events are recorded and printed, not sent.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);

	public sealed class FB
	{
		public static bool IsInitialized { get; private set; }
		// every event logged, in order
		public static readonly List<(string name, float? valueToSum, Dictionary<string, object> parameters)> loggedEvents =
			new List<(string, float?, Dictionary<string, object>)>();

		static FB() { Engine.resetHooks.Add(() => { IsInitialized = false; loggedEvents.Clear(); }); }

		/// <summary>
		/// The onHideUnity and authResponse arguments are ignored here, while the real SDK calls
		/// onHideUnity when its own UI hides or shows the game.
		/// </summary>
		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			onInitComplete?.Invoke();
		}


		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			if (!IsInitialized) throw new InvalidOperationException("FB.Init() has not been called");
			loggedEvents.Add((logEvent, valueToSum, parameters == null ? null : new Dictionary<string, object>(parameters)));
			string ps = parameters == null ? "" : " {" + string.Join(", ", parameters.Select(kv => kv.Key + "=" + kv.Value)) + "}";
			Console.WriteLine("[FB] event " + logEvent + (valueToSum.HasValue ? " " + valueToSum.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : "") + ps);
		}
	}
}
