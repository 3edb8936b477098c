// The engine's own part of the Unity stand-in, not Unity itself: it keeps the scene's objects, links a
// new script's empty fields as a scene would, and steps frames (Start, Update, coroutines, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>The loaded scene's objects.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The keys held down.</summary>
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static List<GameObject> unloading;
		static float time;

		/// <summary>
		/// One frame: Start once, then Update, on each enabled script of each active object; then each
		/// coroutine whose wait has passed in scaled time; then a scene that was left goes, its started
		/// scripts told OnDestroy.
		/// </summary>
		public static void Step(float seconds = 0.02f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour script in Running().Where(s => !s.started))
			{
				script.started = true;
				script.Message("Start", null);
			}
			foreach (MonoBehaviour script in Running().Where(s => s.started))
				script.Message("Update", null);
			foreach (var routine in routines.ToArray())
				if (routine.at <= time && routines.Remove(routine) && routine.owner.gameObject.activeInHierarchy)
					Resume(routine.owner, routine.routine);
			if (unloading == null) return;
			foreach (MonoBehaviour script in unloading.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.started))
				script.Message("OnDestroy", null);
			objects.RemoveAll(unloading.Contains);
			routines.RemoveAll(r => unloading.Contains(r.owner.gameObject));
			unloading = null;
		}

		/// <summary>Empties the scene, the saved values, the keys and the clocks.</summary>
		public static void Reset()
		{
			objects.Clear();
			keys.Clear();
			routines.Clear();
			unloading = null;
			time = 0;
			PlayerPrefs.values.Clear();
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.loadedLevelName = Application.requestedURL = null;
			Application.quitRequested = false;
		}

		static List<MonoBehaviour> Running()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Unload() { unloading = new List<GameObject>(objects); }

		/// <summary>
		/// As a scene links a script: each public GameObject or component field still empty gets a new
		/// inactive object named after the field (with a component of the field's type).
		/// </summary>
		internal static void Link(Component script)
		{
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				bool component = typeof(Component).IsAssignableFrom(field.FieldType);
				if (field.GetValue(script) != null || !(component || field.FieldType == typeof(GameObject))) continue;
				GameObject linked = new GameObject(field.Name);
				linked.SetActive(false);
				field.SetValue(script, component ? linked.AddComponent(field.FieldType) : linked);
			}
		}
	}
}
