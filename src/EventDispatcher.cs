using System;
using System.Collections.Generic;

namespace Reg
{
	/// <summary>
	/// Game-wide events by type name: each dispatch calls the listeners of that type with a new
	/// AppEvent holding the type and the data.
	/// </summary>
	public static class EventDispatcher
	{
		private static readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

		public static void AddEventListener<T>(string type, Action<T> listener) where T : AppEvent
		{
			if (!listeners.ContainsKey(type))
			{
				listeners[type] = new List<Delegate>();
			}
			listeners[type].Add(listener);
		}

		public static void RemoveEventListener<T>(string type, Action<T> listener) where T : AppEvent
		{
			if (listeners.ContainsKey(type))
			{
				listeners[type].Remove(listener);
			}
		}

		public static void DispatchEventWith(string type, object mData = null)
		{
			if (!listeners.ContainsKey(type))
			{
				return;
			}
			foreach (Delegate listener in listeners[type].ToArray())
			{
				((Action<AppEvent>)listener)(new AppEvent(type, mData));
			}
		}
	}
}
