// Stand-in for the Unity engine, which is not on these machines: only the members that src/ and
// example/ call. Opening a page, quitting and loading a scene print one line instead.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Only null tests false here; in Unity a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;
		/// <summary>
		/// Components on inactive objects are included here, while Unity's FindObjectsOfType leaves
		/// them out by default.
		/// </summary>
		public static T[] FindObjectsOfType<T>() => GameObject.all.SelectMany(g => g.components).OfType<T>().ToArray();
		public static Object FindObjectOfType(Type type) => FindObjectsOfType<Object>().FirstOrDefault(type.IsInstanceOfType);
	}
	public class GameObject : Object
	{
		// The loaded scene's objects; a fresh launch clears it.
		public static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag;
		public bool activeSelf = true;
		public GameObject(string name) { this.name = name; all.Add(this); }
		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public static GameObject FindWithTag(string tag) => all.Find(g => g.tag == tag);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this, name = name };
			components.Add(c);
			return c;
		}
	}
	public class Component : Object
	{
		public GameObject gameObject;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}
	public class MonoBehaviour : Component { }
	public class AudioSource : Component { }
	public class Sprite : Object { }
	public class WaitForSeconds { public WaitForSeconds(float seconds) { } }
	public enum KeyCode { Escape }
	public enum ScreenOrientation { LandscapeLeft }
	public static class Screen { public static ScreenOrientation orientation; }
	public static class Time { public static float timeScale = 1, unscaledDeltaTime; }
	public static class AudioListener { public static float volume = 1; }
	public static class Mathf { public static int FloorToInt(float f) => (int)Math.Floor(f); }
	// Kept in memory only: a launch starts with nothing saved.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) => prefs.GetValueOrDefault(key) as int? ?? 0;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}
	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("open page " + url);
		public static void Quit() => Console.WriteLine("quit");
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
	}
}
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) => Console.WriteLine("load scene " + name);
	}
}
namespace UnityEngine.UI
{
	public class Image : Component
	{
		float fill = 1;
		public Sprite sprite;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
	}
	public class Text : Component { public string text = ""; }
	public class Button : Component { public bool interactable = true; }
}
