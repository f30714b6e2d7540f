// Stand-in for the engine's analytics service (UnityEngine.Cloud.Analytics): an event prints one line.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void CustomEvent (string customEventName, IDictionary<string, object> eventData)
		{
			System.Console.WriteLine ("analytics: " + customEventName + " " + string.Join (" ", eventData.Select (p => p.Key + "=" + p.Value)));
		}
	}
}
