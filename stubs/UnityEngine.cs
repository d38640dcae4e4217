// Stand-in for the Unity engine, the host of src/: runs the scripts' messages, coroutines and
// Invokes on its own clock as Unity does, keeps PlayerPrefs in memory and logs to standard output.
// The host builds GameObjects, steps the clock with Time.Advance and clicks with Button.Click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dead;
		public static implicit operator bool(Object o) { return o != null; }
		public static bool operator ==(Object a, Object b) { return a?.dead ?? true ? b?.dead ?? true : (object)a == b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Destruction here is immediate and sends no OnDestroy, unlike Unity, which defers it
		/// until after the current update and calls OnDestroy.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject g) { g.SetActive(false); g.parts.ForEach(c => c.dead = true); }
			o.dead = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> parts = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this, name = name };
			parts.Add(c);
			if (activeSelf) (c as MonoBehaviour)?.Wake();
			return c;
		}
		public T GetComponent<T>() { return parts.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// Only this object's own components are woken or disabled, and children under its
		/// transform are left as they are, unlike Unity, which applies the change to the whole
		/// hierarchy below.
		/// </summary>
		public void SetActive(bool on)
		{
			if (on == activeSelf) return;
			activeSelf = on;
			foreach (var b in parts.OfType<MonoBehaviour>().ToList())
			{
				if (on) b.Wake();
				else { b.Message("OnDisable"); MonoBehaviour.due.RemoveAll(r => r.o == b); }
			}
		}
		public void SendMessage(string method, object value = null)
		{
			if (parts.OfType<MonoBehaviour>().ToList().Count(b => b.Message(method, value)) == 0)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
	}

	public class Transform : Component { public Transform parent; }

	public class MonoBehaviour : Component
	{
		internal static List<MonoBehaviour> starting = new List<MonoBehaviour>();
		internal static List<(MonoBehaviour o, float at, IEnumerator e)> due = new List<(MonoBehaviour, float, IEnumerator)>();
		bool awake;
		internal void Wake()
		{
			if (!awake) { awake = true; starting.Add(this); Message("Awake"); }
			Message("OnEnable");
		}
		internal bool Message(string method, object value = null)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { value } : null);
			return m != null;
		}
		public void StartCoroutine(IEnumerator routine) { Run(this, routine); }
		public void Invoke(string method, float time) { Run(null, Later(method, time)); }
		IEnumerator Later(string method, float time)
		{
			yield return new WaitForSeconds(time);
			if (this) Message(method);
		}
		internal static void Run(MonoBehaviour o, IEnumerator e)
		{
			// Any yield other than WaitForSeconds just resumes on the next Advance, so a nested
			// IEnumerator is not run, unlike Unity, which runs it as a child coroutine.
			if (e.MoveNext()) due.Add((o, Time.time + ((e.Current as WaitForSeconds)?.seconds ?? 0), e));
		}
	}

	public static class Time
	{
		public static float time, timeScale = 1;
		public static void Advance(float seconds)
		{
			time += seconds * timeScale;
			foreach (var b in MonoBehaviour.starting.ToList())
				if (b && b.gameObject.activeSelf) { MonoBehaviour.starting.Remove(b); b.Message("Start"); }
			foreach (var r in MonoBehaviour.due.ToList())
				if (r.at <= time && MonoBehaviour.due.Remove(r)) MonoBehaviour.Run(r.o, r.e);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { return prefs.GetValueOrDefault(key) as int? ?? 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key, string defaultValue) { return prefs.GetValueOrDefault(key) as string ?? defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application
	{
		public static string bundleIdentifier;
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public struct Color
	{
		public float r, g, b;
		public static Color grey = new Color { r = .5f, g = .5f, b = .5f };
	}

	public class Texture : Object { }
	public class Material { public Texture mainTexture; }
	public class Renderer : Component { public Material material = new Material(); }
	public class BoxCollider : Component { }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class DisallowMultipleComponent : Attribute { }

	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active;
		public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { ILocalUser localUser { get; } }
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
