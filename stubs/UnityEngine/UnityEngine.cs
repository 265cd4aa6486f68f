// A stand-in for the Unity engine, not the engine: only the members that the scripts, their
// stand-ins, the example and the tests call. No rendering, physics or audio output; Engine plays
// the host's part of loading scenes and running frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			return "(" + x.ToString ("0.#") + ", " + y.ToString ("0.#") + ", " + z.ToString ("0.#") + ")";
		}
	}

	/// <summary>
	/// The stand-in keeps a rotation as its Euler angles, each in [0, 360).
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy { get { return active; } }

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes (typeof(RequireComponent), true))
				if (!components.Any (required.type.IsInstanceOfType))
					AddComponent (required.type);
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>
		/// Calls methodName, private too, on each MonoBehaviour of this object.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ())
				Engine.Call (behaviour, methodName, value);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.active && o.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (o => o.active && o.tag == tag);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Runs the routine to its first yield at once; Engine.Frame takes it on from there.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			if (!routine.MoveNext ())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Engine.Schedule (wait == null ? 0 : wait.seconds, () => StartCoroutine (routine));
		}

		public void Invoke (string methodName, float time)
		{
			Engine.Schedule (time, () => Engine.Call (this, methodName));
		}

		/// <summary>
		/// Unity's log, on standard error so that a program's own output stays readable.
		/// </summary>
		public static void print (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>
		/// Every angle reads back in [0, 360), as Unity reads Euler angles back: 359 + 2 reads 1.
		/// </summary>
		public Vector3 localEulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		static float Wrap (float angle)
		{
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}
	}

	public class AudioClip
	{
		public readonly string name;
		public readonly float length;

		public AudioClip (string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>
	/// Play prints "play" and the clip's name on standard output; a clip that doesn't loop stops
	/// playing once its length has passed on the scaled clock.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		bool playing;
		float playedAt;

		public bool isPlaying { get { return playing && (loop || Time.time < playedAt + clip.length); } }

		public void Play ()
		{
			if (clip == null)
				return;
			Console.WriteLine ("play " + clip.name);
			playing = true;
			playedAt = Time.time;
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public float drag;
		public bool isKinematic;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// The scaled clock.
		/// </summary>
		public static float time { get; internal set; }
	}

	/// <summary>
	/// Kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}

		public static bool HasKey (string key)
		{
			return ints.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Application
	{
		/// <summary>
		/// Player settings, set by the host.
		/// </summary>
		public static string identifier, companyName;
		public static string loadedLevelName { get; internal set; }
		internal static string pendingLevel;

		/// <summary>
		/// The scene loads at the end of the frame; a name that no scene has is an error, and the
		/// scene stays.
		/// </summary>
		public static void LoadLevel (string name)
		{
			if (Engine.scenes.ContainsKey (name))
				pendingLevel = name;
			else
				Console.Error.WriteLine ("error: no scene named " + name + " to load");
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}
	}

	/// <summary>
	/// Waits on the scaled clock, like Invoke.
	/// </summary>
	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}

	/// <summary>
	/// The host's part, which Unity has no public call for: the scenes by name, and the frames.
	/// </summary>
	public static class Engine
	{
		/// <summary>
		/// Scene name to the code that builds that scene's objects, as a scene file would.
		/// </summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Wait> waits = new List<Wait> ();

		class Wait
		{
			public float due;
			public Action go;
		}

		/// <summary>
		/// One frame: the clock moves; new behaviours of active objects get Awake, all before any
		/// Start; enabled ones get Start once, then Update; coroutines and Invokes whose time has
		/// come go on; last, a pending LoadLevel replaces every object by the named scene's.
		/// </summary>
		public static void Frame (float seconds)
		{
			Wait[] earlier = waits.ToArray ();
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] behaviours = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToArray ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.awoken)) {
				behaviour.awoken = true;
				Call (behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.enabled && !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					Call (behaviour, "Update");
			foreach (Wait wait in earlier)
				if (wait.due <= Time.time && waits.Remove (wait))
					wait.go ();
			if (Application.pendingLevel != null) {
				Application.loadedLevelName = Application.pendingLevel;
				Application.pendingLevel = null;
				objects.Clear ();
				waits.Clear ();
				Console.WriteLine ("load " + Application.loadedLevelName);
				scenes[Application.loadedLevelName] ();
			}
		}

		internal static void Schedule (float seconds, Action go)
		{
			waits.Add (new Wait { due = Time.time + seconds, go = go });
		}

		internal static void Call (MonoBehaviour behaviour, string methodName, params object[] args)
		{
			MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}

	public class PointerEventData
	{
	}
}
