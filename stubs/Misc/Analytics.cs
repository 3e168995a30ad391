// Stand-in for Unity Analytics (UnityEngine.Analytics): nothing is sent; custom events are recorded.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static readonly List<KeyValuePair<string, IDictionary<string, object>>> Events = new List<KeyValuePair<string, IDictionary<string, object>>> ();

		public static void CustomEvent (string customEventName, IDictionary<string, object> eventData)
		{
			Events.Add (new KeyValuePair<string, IDictionary<string, object>> (customEventName, eventData));
		}
	}
}
