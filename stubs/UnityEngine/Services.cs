// Stand-in for the Unity engine's services and components (PlayerPrefs, Application, Screen,
// Resources, Rigidbody2D, Animator, audio, Handheld, Debug): only the members that the game's
// scripts call. What a device would show or play is printed as one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {

	/// <summary>Kept in the file that UNITY_PLAYERPREFS names (PlayerPrefs.json here by default).</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.json"; } }

		static Dictionary<string, string> Values {
			get {
				if (loadedFrom != FilePath) {
					loadedFrom = FilePath;
					values = File.Exists(loadedFrom)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		static void Set(string key, string value) {
			Values[key] = value;
			File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
		}
		static string Get(string key) { return Values.TryGetValue(key, out string v) ? v : null; }

		public static int GetInt(string key) { int.TryParse(Get(key), out int v); return v; }
		public static float GetFloat(string key) {
			float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float v);
			return v;
		}
		public static string GetString(string key) { return Get(key) ?? ""; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() {
			Values.Clear();
			File.WriteAllText(FilePath, "{}");
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Application {
		public static string version = "1.0";
		/// <summary>The level is loaded at the end of the frame, when Engine.LoadScene builds it.</summary>
		public static void LoadLevel(string name) {
			Console.WriteLine("[level] load " + name);
			Engine.pendingLevel = name;
		}
		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
		public static void Quit() {
			Console.WriteLine("[app] quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Handheld {
		public static void Vibrate() { Console.WriteLine("[vibrate]"); }
	}

	public static class Debug {
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
	}

	public static class Resources {
		/// <summary>Reads Resources/path.* beside the build output; only text assets.</summary>
		public static T Load<T>(string path) where T : Object {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
			if (files.Length == 0) return null;
			return new TextAsset { name = path, text = File.ReadAllText(files[0]) } as T;
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("[sound] " + clip.name); }
		public void Play() { Console.WriteLine("[music] play " + (clip == null ? name : clip.name)); }
		public void Stop() { Console.WriteLine("[music] stop"); }
	}

	public class Animator : Component {
		public string lastTrigger;
		public void SetTrigger(string name) { lastTrigger = name; }
	}

	/// <summary>AddForce changes the velocity as one physics step of 0.02 s would (mass 1); the velocity moves the object each frame.</summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public void AddForce(Vector2 force) { velocity = velocity + force * 0.02f; }
		void Update() { transform.position = transform.position + (Vector3)(velocity * Time.deltaTime); }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
