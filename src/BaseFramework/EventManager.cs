/*
 * Named game events: one UnityEvent<EventInfo> per name. A listener stays subscribed until
 * StopListening takes it off; one whose object has been destroyed is skipped by UnityEvent.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace BaseFramework
{
	public static class EventManager
	{
		private static Dictionary<string, UnityEvent<EventInfo>> events = new Dictionary<string, UnityEvent<EventInfo>>();

		public static void StartListening(string eventName, UnityAction<EventInfo> listener)
		{
			UnityEvent<EventInfo> thisEvent;
			if (!events.TryGetValue(eventName, out thisEvent))
			{
				thisEvent = new UnityEvent<EventInfo>();
				events.Add(eventName, thisEvent);
			}
			thisEvent.AddListener(listener);
		}

		public static void StopListening(string eventName, UnityAction<EventInfo> listener)
		{
			UnityEvent<EventInfo> thisEvent;
			if (events.TryGetValue(eventName, out thisEvent))
			{
				thisEvent.RemoveListener(listener);
			}
		}

		public static void TriggerEvent(string eventName, EventInfo info = null)
		{
			UnityEvent<EventInfo> thisEvent;
			if (events.TryGetValue(eventName, out thisEvent))
			{
				thisEvent.Invoke(info);
			}
		}
	}
}
