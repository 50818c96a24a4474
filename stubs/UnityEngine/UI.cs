// Stand-in for UnityEngine's UI, events and event system, not Unity itself: labels, buttons,
// Inspector-wired (persistent) listeners and event triggers, as the scripts use them.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}
}

namespace UnityEngine.Events
{
	public enum UnityEventCallState
	{
		Off,
		EditorAndRuntime,
		RuntimeOnly
	}

	/// <summary>Persistent listeners: a target and a method name, as the Inspector sets them.</summary>
	public abstract class UnityEventBase
	{
		class Listener
		{
			public Object target;
			public string method;
			public UnityEventCallState state = UnityEventCallState.RuntimeOnly;
		}

		readonly List<Listener> listeners = new List<Listener>();

		/// <summary>What the Inspector does when a method is picked for the event.</summary>
		public void AddPersistentListener(Object target, string methodName)
		{
			listeners.Add(new Listener { target = target, method = methodName });
		}

		public int GetPersistentEventCount()
		{
			return listeners.Count;
		}

		public string GetPersistentMethodName(int index)
		{
			return listeners[index].method;
		}

		public Object GetPersistentTarget(int index)
		{
			return listeners[index].target;
		}

		public void SetPersistentListenerState(int index, UnityEventCallState state)
		{
			listeners[index].state = state;
		}

		/// <summary>Calls each listener that is not Off, passing the data where the method takes it.</summary>
		protected void Call(object argument)
		{
			foreach (Listener listener in listeners.ToArray())
			{
				if (listener.state != UnityEventCallState.Off && listener.target)
					Engine.Call(listener.target, listener.method, argument);
			}
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void Invoke()
		{
			Call(null);
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void Invoke(T0 arg0)
		{
			Call(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerDown,
		PointerUp,
		PointerClick
	}

	public class BaseEventData
	{
	}

	public class EventTrigger : MonoBehaviour
	{
		public List<Entry> triggers = new List<Entry>();

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public class TriggerEvent : UnityEvent<BaseEventData>
		{
		}
	}
}
