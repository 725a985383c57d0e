// Stand-in for the Unity engine (UnityEngine.dll): only the members the game's scripts call, and a player loop
// that a host (the example or the tests) drives one frame at a time. No physics engine, no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False for null and for a destroyed object, as in Unity.
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object o)
		{
			o.destroyed = true;
			GameObject go = o as GameObject;
			if (go == null) return;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				// As in Unity, a script that woke is told.
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.awoken) b.Call("OnDestroy");
			}
			foreach (Transform child in go.transform.children) Destroy(child.gameObject);
		}

		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).kept = true; }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		// Set while a script's constructor runs, where Unity allows no engine call.
		static bool constructing;

		public T AddComponent<T>() where T : Component, new()
		{
			T c;
			constructing = true;
			try { c = new T(); }
			finally { constructing = false; }
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Calls the named method, private ones included, on every script of this object.
		public void SendMessage(string method)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(method);
		}

		public static GameObject Find(string name) { return all.FirstOrDefault(g => g && g.activeInHierarchy && g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			if (constructing) throw new InvalidOperationException("FindGameObjectWithTag is not allowed to be called from a MonoBehaviour constructor");
			return all.FirstOrDefault(g => g && g.activeInHierarchy && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs the routine up to its first yield; the player loop goes on with it once its wait is over.
		public void StartCoroutine(IEnumerator routine) { PlayerLoop.Resume(this, routine); }
		public void StartCoroutine(string method) { StartCoroutine((IEnumerator)Call(method)); }

		internal object Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position, localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
		public Vector3 InverseTransformDirection(Vector3 v) { return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w) * v; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}

		// Yaw about world up, then pitch about the turned x axis: faces forward with the top as near world up as it goes.
		public static Quaternion LookRotation(Vector3 forward)
		{
			double yaw = Math.Atan2(forward.x, forward.z) / 2, pitch = -Math.Asin(forward.y / forward.magnitude) / 2;
			float sy = (float)Math.Sin(yaw), cy = (float)Math.Cos(yaw), sx = (float)Math.Sin(pitch), cx = (float)Math.Cos(pitch);
			return new Quaternion(cy * sx, cx * sy, -sy * sx, cy * cx);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
		public static float Clamp01(float value) { return Clamp(value, 0, 1); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Time
	{
		public static float time, deltaTime;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { Escape, N }

	public static class Input
	{
		// Given by the host: the keys released in this frame, and the axes held.
		public static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public static class Application
	{
		public static bool quit;
		public static string loadedLevelName;

		// The host stops once this is set.
		public static void Quit() { quit = true; }

		// Switches scene at the end of the frame.
		public static void LoadLevel(string name)
		{
			if (PlayerLoop.scenes.ContainsKey(name)) PlayerLoop.pendingLevel = name;
			else Debug.Log("Scene " + name + " is not known");
		}
	}

	// A device stand-in: there is no activity indicator to show.
	public enum AndroidActivityIndicatorStyle { DontShow }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	public enum ForceMode { Acceleration }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float drag, maxAngularVelocity;

		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force * Time.fixedDeltaTime; }
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public class WheelCollider : Component
	{
		public float motorTorque, rpm, steerAngle;
		public WheelFrictionCurve sidewaysFriction;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public int length { get { return keys.Length; } }
		public Keyframe this[int index] { get { return keys[index]; } }

		// Straight lines between keys, flat outside them.
		public float Evaluate(float time)
		{
			int i = 0;
			while (i < keys.Length && keys[i].time <= time) i++;
			if (i == 0) return keys[0].value;
			if (i == keys.Length) return keys[i - 1].value;
			return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
		}
	}

	// The mobile pedals; no members of their own.
	public class GUITexture : Behaviour { }

	// Kept as key=value lines in PlayerPrefs.txt in the working directory.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(file))
						foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('=')))
							values[pair[0]] = int.Parse(pair[1]);
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			Values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save() { File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value)); }
	}

	// Unity's frame loop, for the host to drive: it registers how to build each scene and runs the frames.
	public static class PlayerLoop
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
		}

		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string pendingLevel;
		static List<Routine> routines = new List<Routine>();

		internal static void Resume(MonoBehaviour owner, IEnumerator steps)
		{
			if (!steps.MoveNext()) return;
			WaitForSeconds wait = steps.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, steps = steps, resumeAt = Time.time + (wait == null ? 0 : wait.seconds) });
		}

		// One frame, lasting Time.fixedDeltaTime.
		public static void RunFrame()
		{
			Time.deltaTime = Time.fixedDeltaTime;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = GameObject.all.Where(g => g && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.awoken))
			{
				b.awoken = true;
				b.Call("Awake");
				b.Call("OnEnable");
			}
			foreach (MonoBehaviour b in live.Where(b => b && b.enabled && !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (string method in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in live.Where(b => b && b.enabled)) b.Call(method);
			foreach (Routine r in routines.Where(r => Time.time >= r.resumeAt).ToList())
			{
				routines.Remove(r);
				if (r.owner) Resume(r.owner, r.steps);
			}
			Input.keysUp.Clear();
			if (pendingLevel != null) Open(pendingLevel);
			GameObject.all.RemoveAll(g => !g);
		}

		// Runs frames until that much game time has passed or the game quits.
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end && !Application.quit) RunFrame();
		}

		// Destroys every object not kept by DontDestroyOnLoad, then builds the named scene.
		public static void Open(string name)
		{
			pendingLevel = null;
			foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null && !g.kept)) Object.Destroy(g);
			GameObject.all.RemoveAll(g => !g);
			Application.loadedLevelName = name;
			scenes[name]();
		}

		// A fresh start for the host: no objects, routines or input, and the clock at zero.
		public static void Reset()
		{
			pendingLevel = null;
			foreach (GameObject g in GameObject.all) Object.Destroy(g);
			GameObject.all.Clear();
			routines.Clear();
			Input.keysUp.Clear();
			Input.axes.Clear();
			Time.time = 0;
			Time.fixedDeltaTime = 0.02f;
			Application.quit = false;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class Text : Component
	{
		public string text = "";
	}
}

// The game's scripts import this namespace and use nothing from it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement { }
}
