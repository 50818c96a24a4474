// Stand-in for UnityEngine's time, scene loading, input, cameras, physics queries, rendering,
// audio, saved preferences and log, not Unity itself: each does its plain work in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame's step times timeScale.</summary>
		public static float deltaTime { get; internal set; }

		/// <summary>Kept across scene loads.</summary>
		public static float timeScale = 1;

		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Drops every object that DontDestroyOnLoad does not keep and builds the scene.</summary>
		public static void LoadLevel(int index)
		{
			Engine.LoadScene(index);
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }

		/// <summary>True only in the frame in which the button went down.</summary>
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Engine.mouseDown;
		}
	}

	/// <summary>
	/// A plain orthographic view: a screen unit is a world unit across the camera's view, and rays
	/// run along the camera's forward.
	/// </summary>
	public class Camera : Behaviour
	{
		/// <summary>The enabled cameras of active objects.</summary>
		public static Camera[] allCameras
		{
			get { return Engine.objects.FindAll(o => o.activeInHierarchy && o.GetComponent<Camera>() is Camera c && c.enabled).ConvertAll(o => o.GetComponent<Camera>()).ToArray(); }
		}

		/// <summary>The first of allCameras tagged "MainCamera", or null.</summary>
		public static Camera main
		{
			get { return Array.Find(allCameras, c => c.CompareTag("MainCamera")); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + transform.right * position.x + transform.up * position.y, transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3(Vector3.Dot(offset, transform.right), Vector3.Dot(offset, transform.up), Vector3.Dot(offset, transform.forward));
		}
	}

	public static class Physics
	{
		/// <summary>The nearest active collider whose box (position, scale) the ray crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject o in Engine.objects)
			{
				Collider collider = o.GetComponent<Collider>();
				float distance;
				if (collider != null && collider.enabled && o.activeInHierarchy && Crosses(ray, o.transform, out distance)
					&& (hitInfo.transform == null || distance < hitInfo.distance))
				{
					hitInfo.transform = o.transform;
					hitInfo.distance = distance;
				}
			}
			return hitInfo.transform != null;
		}

		static bool Crosses(Ray ray, Transform box, out float distance)
		{
			float near = 0, far = float.MaxValue;
			Vector3 center = box.position, size = box.lossyScale;
			for (int axis = 0; axis < 3; axis++)
			{
				float half = Math.Abs(size[axis]) / 2, origin = ray.origin[axis], direction = ray.direction[axis];
				if (Math.Abs(direction) < 1e-6f)
				{
					if (Math.Abs(origin - center[axis]) > half)
						near = float.MaxValue;
					continue;
				}
				float a = (center[axis] - half - origin) / direction, b = (center[axis] + half - origin) / direction;
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			distance = near;
			return near <= far;
		}
	}

	public class Collider : Behaviour
	{
	}

	public class Collision
	{
		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public Collider collider { get; private set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 value)
		{
			offsets[name] = value;
		}

		public Vector2 GetTextureOffset(string name)
		{
			Vector2 value;
			offsets.TryGetValue(name, out value);
			return value;
		}
	}

	/// <summary>Records the clip that plays.</summary>
	public class Animation : Behaviour
	{
		string playing;

		public void Play(string animation)
		{
			playing = animation;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	/// <summary>Unity's log: standard error, so that what the start prints stays readable.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>Waits that many seconds of scaled time.</summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>Waits for the next frame.</summary>
	public class WaitForFixedUpdate
	{
	}
}
