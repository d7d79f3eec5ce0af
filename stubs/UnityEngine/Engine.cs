// Stand-in for the Unity engine (not rebuilt): values, assets, sound, animation, input, time and the
// application, with Unity's meaning and no renderer or device behind them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum KeyCode { Escape }

	public class Texture2D : Object { }

	public class Sprite : Object
	{
		public Texture2D texture = new Texture2D();
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioSource : Behaviour
	{
		public void Play() { }

		public void Stop() { }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Animator : Behaviour
	{
		string m_state;

		public void Play(string stateName)
		{
			if (m_state == stateName) return;
			m_state = stateName;
			string message;
			if (Host.s_clipEndEvents.TryGetValue(stateName, out message)) Host.s_animationEvents.Add(new KeyValuePair<Animator, string>(this, message));
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(TextAsset))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
				return File.Exists(file) ? (T)(Object)new TextAsset { name = path, text = File.ReadAllText(file) } : null;
			}
			if (typeof(T) == typeof(Sprite)) return (T)(Object)new Sprite { name = path };
			return (T)(Object)new GameObject(Path.GetFileName(path), true);
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");
		public static bool isQuit;

		public static void Quit() { isQuit = true; }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Host.LoadScene(levelName);
			return new AsyncOperation { isDone = true };
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
	}

	public static class Mathf
	{
		public static int Min(int a, int b) { return Math.Min(a, b); }

		public static float Max(float a, float b) { return Math.Max(a, b); }

		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }

		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.s_keys.Contains(key); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_values;
		static string s_path;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_path != FilePath)
				{
					s_path = FilePath;
					s_values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
							s_values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return s_values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.ContainsKey(key) ? int.Parse(Values[key]) : defaultValue; }

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static string GetString(string key, string defaultValue = "") { return Values.ContainsKey(key) ? Values[key] : defaultValue; }

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}
}
