// Stand-in for Unity's player loop, not Unity itself: the part of the engine that the start drives.
// It holds the scene's objects, builds the scenes that the start registers, runs frames (Awake,
// Start, Update, coroutines, Invokes, LateUpdate) and hands on what the player does: physics
// messages, clicks and presses on the UI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The start runs 60 frames a second.</summary>
		public const float FrameStep = 1f / 60f;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
			public bool done;
		}

		class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool mouseDown;
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int frameCount;
		static float clock;

		/// <summary>Registers how scene index is laid out, as Unity's scene file would.</summary>
		public static void AddScene(int index, Action build)
		{
			scenes[index] = build;
		}

		internal static void LoadScene(int index)
		{
			foreach (GameObject o in objects.ToArray())
			{
				if (ReferenceEquals(o.transform.parent, null) && !o.kept && !o.destroyed)
					Destroy(o);
			}
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			scenes[index]();
		}

		/// <summary>
		/// One frame: Awake once for the behaviours of active objects, Start once for the enabled
		/// ones, Update, the coroutines whose wait is over, the Invokes that are due, LateUpdate.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = FrameStep * Time.timeScale;
			clock += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
			{
				foreach (Component c in o.components)
				{
					if (c is MonoBehaviour b)
						behaviours.Add(b);
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (!b.awoken && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake", null);
				}
			}
			RunEnabled(behaviours, "Start");
			RunEnabled(behaviours, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!r.done && frameCount > r.frame && clock >= r.until)
					Step(r);
			}
			routines.RemoveAll(r => r.done);
			foreach (Pending p in invokes.ToArray())
			{
				if (clock >= p.time && invokes.Remove(p))
					Call(p.owner, p.method, null);
			}
			RunEnabled(behaviours, "LateUpdate");
			mouseDown = false;
		}

		static void RunEnabled(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour b in behaviours)
			{
				if (!b.awoken || !b.enabled || !b.gameObject.activeInHierarchy || b.destroyed || (message == "Start") == b.started)
					continue;
				if (message == "Start")
					b.started = true;
				Call(b, message, null);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		/// <summary>Runs to the next yield; an exception is logged and ends only this routine.</summary>
		static void Step(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
				more = false;
			}
			r.frame = frameCount;
			r.until = r.body.Current is WaitForSeconds wait ? clock + wait.seconds : 0;
			if (!more || !r.owner.gameObject.activeInHierarchy || r.owner.destroyed)
				r.done = true;
		}

		internal static void StopCoroutine(IEnumerator body)
		{
			routines.ForEach(r => r.done |= r.body == body);
		}

		internal static void StopInactiveRoutines()
		{
			routines.ForEach(r => r.done |= !r.owner.gameObject.activeInHierarchy);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time)
		{
			invokes.Add(new Pending { owner = owner, method = method, time = clock + time });
		}

		internal static void Destroy(Object obj)
		{
			GameObject o = (GameObject)obj;
			foreach (Transform child in o.transform.children.ToArray())
				Destroy(child.gameObject);
			if (o.transform.parent != null)
				o.transform.parent.children.Remove(o.transform);
			objects.Remove(o);
			o.components.ForEach(c => c.destroyed = true);
			o.destroyed = true;
			routines.ForEach(r => r.done |= r.owner.destroyed);
			invokes.RemoveAll(p => p.owner.destroyed);
		}

		/// <summary>
		/// Calls the method by name, public or not, on the target: with the argument where it
		/// takes one, else with none. Returns false when the target has no such method. An
		/// exception is logged and ends only this call.
		/// </summary>
		internal static bool Call(object target, string name, object argument)
		{
			MethodInfo method = Lookup(target.GetType(), name, 1);
			if (method == null || argument == null || !method.GetParameters()[0].ParameterType.IsInstanceOfType(argument))
			{
				method = Lookup(target.GetType(), name, 0);
				argument = null;
			}
			if (method == null)
				return false;
			try
			{
				method.Invoke(target, argument == null ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
			return true;
		}

		static MethodInfo Lookup(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					found = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						m => m.Name == name && m.GetParameters().Length == parameters);
				}
				methods[key] = found;
			}
			return found;
		}

		/// <summary>Sends the message to each behaviour of the object; false when none has it.</summary>
		internal static bool Send(GameObject target, string message, object argument)
		{
			bool received = false;
			foreach (Component c in target.components.ToArray())
			{
				if (c is MonoBehaviour)
					received |= Call(c, message, argument);
			}
			return received;
		}

		/// <summary>Physics: one object enters the other's trigger; both are told.</summary>
		public static void Trigger(GameObject mover, GameObject other)
		{
			Send(other, "OnTriggerEnter", mover.GetComponent<Collider>());
			Send(mover, "OnTriggerEnter", other.GetComponent<Collider>());
		}

		/// <summary>Physics: one object hits the other; both are told.</summary>
		public static void Collide(GameObject mover, GameObject other)
		{
			Send(other, "OnCollisionEnter", new Collision(mover.GetComponent<Collider>()));
			Send(mover, "OnCollisionEnter", new Collision(other.GetComponent<Collider>()));
		}

		/// <summary>The mouse at that screen point, its button down during the next frame.</summary>
		public static void Click(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			mouseDown = true;
		}

		/// <summary>
		/// A press and release on a UI object: the enabled EventTrigger's entries for pointer down,
		/// up and click, then the enabled Button's onClick. Returns whether anything took it.
		/// </summary>
		public static bool Press(GameObject target)
		{
			bool taken = false;
			if (!target.activeInHierarchy)
				return false;
			EventTrigger trigger = target.GetComponent<EventTrigger>();
			if (trigger != null && trigger.enabled)
			{
				foreach (EventTriggerType type in new[] { EventTriggerType.PointerDown, EventTriggerType.PointerUp, EventTriggerType.PointerClick })
				{
					foreach (EventTrigger.Entry entry in trigger.triggers.ToArray())
					{
						if (entry.eventID == type)
						{
							entry.callback.Invoke(new BaseEventData());
							taken = true;
						}
					}
				}
			}
			Button button = target.GetComponent<Button>();
			if (button != null && button.enabled)
			{
				button.onClick.Invoke();
				taken = true;
			}
			return taken;
		}
	}
}
