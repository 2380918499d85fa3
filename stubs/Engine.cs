// Stands in for Unity's engine loop and scene loading (UnityEngine.SceneManagement): the build's scenes,
// the objects of the loaded scene, the lifecycle messages and the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static List<GameObject> objects = new List<GameObject>();
		public static int current = -1;
		public static bool quit;
		internal static int pending = -1;
		internal static bool loading;

		// A new run of the game on these scenes, in build order: scene 0 is loaded first.
		public static void Start(List<(string, Action)> buildScenes)
		{
			scenes = buildScenes;
			objects.Clear();
			PlayerPrefs.values.Clear();
			Advertisement.banner = null;
			Advertisement.shown.Clear();
			Time.timeScale = AudioListener.volume = 1;
			Screen.sleepTimeout = -2;
			quit = false;
			pending = 0;
			Settle();
		}

		// Drops the objects that DontDestroyOnLoad does not keep, builds the scene, then wakes it.
		static void Load(int index)
		{
			pending = -1;
			current = index;
			objects.RemoveAll(o => !o.kept);
			int first = objects.Count;
			loading = true;
			scenes[index].build();
			loading = false;
			foreach (GameObject o in objects.Skip(first).ToList())
				if (o.transform.parent == null) o.Wake();
		}

		static IEnumerable<MonoBehaviour> Active()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		// Starts what has not started, then loads the scene asked for, as often as asked.
		public static void Settle()
		{
			do
			{
				if (pending >= 0) Load(pending);
				foreach (MonoBehaviour b in Active().Where(b => !b.started))
				{
					b.started = true;
					Call(b, "Start");
				}
			} while (pending >= 0 && !quit);
		}

		// One frame of this many seconds: Update on each active, enabled component, then the input is let go.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour b in Active())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
			Input.keyDown = null;
			Input.mouseButtonDown = -1;
			Settle();
		}

		internal static void Call(object target, string method, object value = null)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public string path { get { return "Assets/" + name + ".unity"; } }
	}

	public static class SceneManager
	{
		// One scene is loaded at a time, so index 0 is the loaded scene.
		public static Scene GetSceneAt(int index) { return new Scene { name = Engine.scenes[Engine.current].name }; }

		// By name or by path.
		public static void LoadScene(string sceneName)
		{
			int index = Engine.scenes.FindIndex(s => s.name == sceneName || new Scene { name = s.name }.path == sceneName);
			if (index < 0) Debug.Log("Scene '" + sceneName + "' couldn't be loaded");
			else Engine.pending = index;
		}
	}
}
