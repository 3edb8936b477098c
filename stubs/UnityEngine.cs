// Stand-in for the Unity engine (namespace UnityEngine), not Unity itself: only the members that the
// game's scripts call, each doing its work plainly. Host.cs plays the engine's own part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>A copy of a GameObject, with copies of its components, at that place.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			foreach (Component component in source.components)
				if (!(component is Transform)) copy.components.Add(component.CopyTo(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(source.activeSelf);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf; } }
		public Transform transform { get; }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>A new object joins the scene that is loaded.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T found) return found;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour) Host.Link(component);
			return component;
		}

		/// <summary>Calls the method of that name on each script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				(component as MonoBehaviour)?.Message(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour script) script.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield; the host resumes it when its wait is over.</summary>
		public void StartCoroutine(IEnumerator routine) { Host.Resume(this, routine); }

		internal void Message(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>Turns the forward axis toward the target (yaw, then pitch).</summary>
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double yaw = Math.Atan2(d.x, d.z) / 2, pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) / 2;
			rotation = new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
				(float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			if (length <= maxDistanceDelta) return target;
			float k = maxDistanceDelta / length;
			return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public class Collider : Component { }

	public struct WheelHit
	{
		public Collider collider;
	}

	public class WheelCollider : Collider
	{
		/// <summary>Set by the host: the collider this wheel rests on, or null in the air.</summary>
		public Collider ground;

		/// <summary>A hit while the wheel rests on its ground, held still or not, and both are active.</summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			bool touching = ground != null && gameObject.activeInHierarchy && ground.gameObject.activeInHierarchy;
			hit = new WheelHit { collider = touching ? ground : null };
			return touching;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>The clips played, in order: the stand-in's sound output.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
			Console.WriteLine("AudioSource: plays " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value) { floats[name] = value; }

		public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0; }
	}

	/// <summary>Saved values, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object value) && value is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object value) && value is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>What OpenURL and Quit asked for: kept and printed, nothing is opened or ended.</summary>
		public static string requestedURL;
		public static bool quitRequested;

		/// <summary>The scene's objects go at the end of this frame; the host builds the next scene.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Host.Unload();
			Console.WriteLine("Application: loads " + name);
		}

		public static void OpenURL(string url)
		{
			requestedURL = url;
			Console.WriteLine("Application: open " + url);
		}

		public static void Quit()
		{
			quitRequested = true;
			Console.WriteLine("Application: quit");
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Host.keys.Contains(key); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
