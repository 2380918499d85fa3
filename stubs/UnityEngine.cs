// Stands in for Unity's engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems): only the members
// this game calls, on plain .NET. It draws nothing; Engine.cs runs the scenes and frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Here a reference is false only when it is null; in Unity an object that has been
		/// destroyed also converts to false.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }

		// A copy of the object with its components and children, woken as it enters the scene.
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = original.Copy(null);
			copy.name += "(Clone)";
			copy.Wake();
			return copy;
		}

		public static void DontDestroyOnLoad(GameObject target) { target.kept = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool kept, active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			// Turning an object off calls nothing here, whereas Unity calls OnDisable on its
			// active components.
			if (value && !Engine.loading) Wake();
		}

		// Awake (the first time), then OnEnable, on this object and its children while they are active.
		internal void Wake()
		{
			if (!activeInHierarchy) return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				if (!b.awoken) { b.awoken = true; Engine.Call(b, "Awake"); }
				Engine.Call(b, "OnEnable");
			}
			foreach (Transform child in transform.children.ToList()) child.gameObject.Wake();
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, active = active };
			copy.transform.position = transform.position;
			if (parent != null) copy.transform.SetParent(parent);
			foreach (Component c in components.Skip(1)) copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		// Calls the named method, private too, on each component that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToList()) Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		internal Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour b) b.awoken = b.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public bool enabled = true;
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		public List<Transform> children = new List<Transform>();

		public void SetParent(Transform p)
		{
			parent = p;
			// The transform is not taken out of its old parent's children, and a null parent
			// throws here, where Unity unparents the transform.
			p.children.Add(this);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float this[int i]
		{
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
	}

	// A box of this size, centred on the object's position and aligned to the axes.
	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		// The nearest hit of the ray on the active box colliders, with its point and the face's normal.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null) continue;
				float enter = 0, exit = float.MaxValue;
				int face = -1;
				for (int i = 0; i < 3; i++)
				{
					float low = go.transform.position[i] - box.size[i] / 2, high = low + box.size[i];
					if (ray.direction[i] == 0)
					{
						if (ray.origin[i] < low || ray.origin[i] > high) exit = -1;
						continue;
					}
					float t1 = (low - ray.origin[i]) / ray.direction[i], t2 = (high - ray.origin[i]) / ray.direction[i];
					if (Math.Min(t1, t2) > enter) { enter = Math.Min(t1, t2); face = i; }
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (face < 0 || enter > exit || enter >= nearest) continue;
				nearest = enter;
				hitInfo.point = ray.origin + ray.direction * enter;
				hitInfo.normal = new Vector3();
				hitInfo.normal[face] = -Math.Sign(ray.direction[face]);
			}
			return nearest < float.MaxValue;
		}
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
		}

		// This camera looks straight down: the screen point (x, y) lies over the world's (x, z) from the camera.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + new Vector3(position.x, 0, position.y), new Vector3(0, -1, 0));
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public enum KeyCode { Escape }

	// Keys and mouse buttons are down for one frame: Engine.Frame clears them.
	public static class Input
	{
		public static KeyCode? keyDown;
		public static int mouseButtonDown = -1;
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
		public static bool GetMouseButtonDown(int button) { return mouseButtonDown == button; }
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.current; } }
		public static void LoadLevel(int index) { Engine.pending = index; }
		public static void Quit() { Engine.quit = true; }
		/// <summary>
		/// This only logs the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Opening " + url); }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Screen
	{
		public static int sleepTimeout = -2;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Scrollbar : Component { }
}

namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData { }
}
