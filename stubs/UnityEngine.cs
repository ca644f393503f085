// A plain stand-in for the Unity engine, which cannot run here and is not rebuilt: only the members
// that the game's scripts, the example and the tests call. There are no scenes, windows, speakers
// or devices; what the scripts ask of them is recorded for the host (the example) to show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public class Transform {
		public Vector2 localScale = new Vector2(1, 1);
	}

	public class AnimationState {
		public float normalizedTime, speed = 1;
	}

	public class Animation {
		public string playing;
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] { get { return states[name]; } }
		/// <summary>
		/// Always returns true and only records the name, even for a state missing from states;
		/// Unity's Play returns false when the animation cannot be played.
		/// </summary>
		public virtual bool Play(string name) { playing = name; return true; }
	}

	public class GameObject {
		public string name;
		public bool activeSelf = true;
		public Transform transform = new Transform();
		public Animation animation = new Animation();
		public GameObject(string name) { this.name = name; }
		public virtual void SetActive(bool value) { activeSelf = value; }
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource {
		public static List<string> played = new List<string>();
		/// <summary>
		/// Records the clip name and volume instead of playing any sound.
		/// </summary>
		public virtual void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip.name + " " + volumeScale.ToString(CultureInfo.InvariantCulture)); }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour {
		public static List<string> invoked = new List<string>();
		public static List<(float at, MonoBehaviour target, object work)> pending = new List<(float, MonoBehaviour, object)>();
		public AudioSource audio = new AudioSource();

		public virtual void Invoke(string methodName, float time) { pending.Add((Time.time + time, this, methodName)); }
		public virtual void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext())
				pending.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), this, routine));
		}

		// The engine's part after each frame's scripts: Invokes and coroutines that are due run.
		public static void RunDue() {
			foreach (var item in pending.Where(item => item.at <= Time.time).ToList()) {
				pending.Remove(item);
				if (item.work is string methodName) {
					invoked.Add(methodName);
					// GetMethod finds only public methods, so a non-public target fails here,
					// while Unity's Invoke also calls non-public methods.
					item.target.GetType().GetMethod(methodName).Invoke(item.target, null);
				}
				else
					item.target.StartCoroutine((IEnumerator)item.work);
			}
		}
	}

	public class GUIStyle { }

	public class GUISkin {
		public GUIStyle[] customStyles;
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1920 by 1080, where Unity reports the actual screen size.
		/// </summary>
		public static int width = 1920, height = 1080;
	}

	public static class GUI {
		/// <summary>
		/// Draws nothing and ignores text and style; it is true only in a frame whose tap falls
		/// inside position.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) { return Input.tap is Vector2 tap && position.Contains(tap); }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input {
		public static Vector2? tap;
		public static KeyCode keyUp;
		public static bool GetKeyUp(KeyCode key) { return key == keyUp; }
	}

	public static class Time {
		public static float timeScale = 1, time;
	}

	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";
		public static Dictionary<string, string> values = Read();
		static Dictionary<string, string> Read() {
			Dictionary<string, string> read = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('=', 2)))
					read[pair[0]] = pair[1];
			return read;
		}
		public static string GetString(string key) { return values.TryGetValue(key, out string value) ? value : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return int.TryParse(GetString(key), out int value) ? value : 0; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }
		public static void Save() { File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value)); }
	}

	public class AsyncOperation {
		public int index;
		public float progress;
	}

	public static class Application {
		public static AsyncOperation loading;
		public static int? loadedLevel;
		public static string openedURL;
		public static bool quitRequested;
		public static void LoadLevel(int index) { loadedLevel = index; }
		public static AsyncOperation LoadLevelAsync(int index) { return loading = new AsyncOperation { index = index }; }
		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { openedURL = url; }

		// The engine's part after each frame: the level being loaded comes 0.25 nearer, and counts as loaded at 1.
		public static void LoadFrame() {
			if (loading == null || loading.progress >= 1)
				return;
			loading.progress = Math.Min(1, loading.progress + 0.25f);
			if (loading.progress >= 1)
				loadedLevel = loading.index;
		}
	}

	public enum AndroidActivityIndicatorStyle { Large = 0 }

	public static class Handheld {
		public static AndroidActivityIndicatorStyle? indicatorStyle;
		public static bool indicatorStarted;
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { indicatorStyle = style; }
		public static void StartActivityIndicator() { indicatorStarted = true; }
	}
}

namespace UnityEngine.UI {
}
