// Stand-in for Unity's engine services (PlayerPrefs in memory, Time, Input set by the host, Debug to
// standard output, Application, SceneManager, AsyncOperation, the coroutine waits, Resources): scenes and
// assets are not in this repository, so loading a scene only makes its name the active scene, and
// Resources.Load gives a blank placeholder prefab named after its path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<int> buttonsDown = new HashSet<int>();

		public static int touchCount { get; set; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }

		/// <summary>The host holds a key down or lets it go.</summary>
		public static void SetKey(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }

		/// <summary>The host presses a mouse button this frame or lets it go.</summary>
		public static void SetMouseButtonDown(int button, bool down) { if (down) buttonsDown.Add(button); else buttonsDown.Remove(button); }

		internal static void Reset()
		{
			keys.Clear();
			buttonsDown.Clear();
			touchCount = 0;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		/// <summary>Set by Quit, for the host to read.</summary>
		public static bool quitRequested { get; private set; }

		/// <summary>The last address given to OpenURL, for the host to read.</summary>
		public static string openedURL { get; private set; }

		/// <summary>The stand-in has no editor, so it is always playing.</summary>
		public static bool isPlaying { get { return true; } }

		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }

		public static void Quit() { quitRequested = true; }

		public static void OpenURL(string url) { openedURL = url; }

		internal static void Reset()
		{
			quitRequested = false;
			openedURL = null;
		}
	}

	public class AsyncOperation
	{
		readonly string sceneName;

		internal AsyncOperation(string sceneName) { this.sceneName = sceneName; }

		public float progress { get; private set; }
		public bool allowSceneActivation { get; set; } = true;

		/// <summary>Loading rises to 0.9 over frames, then waits for allowSceneActivation.</summary>
		internal void Advance()
		{
			if (progress < 0.9f)
				progress = Math.Min(0.9f, progress + 0.25f);
			else if (allowSceneActivation)
			{
				SceneManagement.SceneManager.LoadScene(sceneName);
				progress = 1;
				Host.loads.Remove(this);
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame
	{
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> placeholders = new Dictionary<string, GameObject>();

		public static Object Load(string path)
		{
			if (!placeholders.TryGetValue(path, out GameObject prefab))
				placeholders[path] = prefab = new GameObject(path, false, false);
			return prefab;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static Scene active;

		public static Scene GetActiveScene() { return active; }

		public static void LoadScene(string sceneName) { active.name = sceneName; }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation load = new AsyncOperation(sceneName);
			Host.loads.Add(load);
			return load;
		}
	}
}
