using System;
using System.Collections.Generic;

/// <summary>
/// The level's end events: InvokingEvent calls every action added for that type.
/// </summary>
public class EventManager : Singleton<EventManager>
{
	private Dictionary<EventsType, Action> events = new Dictionary<EventsType, Action>();

	public void AddEvent(EventsType type, Action action)
	{
		events.TryGetValue(type, out Action actions);
		events[type] = actions + action;
	}

	public void InvokingEvent(EventsType type)
	{
		if (events.TryGetValue(type, out Action actions) && actions != null)
		{
			actions();
		}
	}
}
