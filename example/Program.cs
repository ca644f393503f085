// The engine's part, which Unity plays in the game: builds the menu scene, runs its frames, and
// turns typed commands into button presses, key releases, taps and waits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Hosts one LiveMenu as Unity would: the constructor builds its objects and resets the stubs'
/// records, Run turns a command into frames, and Report describes the result.
/// </summary>
public class MenuScene {
	/// <summary>
	/// Game seconds per frame at timeScale 1, so "wait 1" runs 10 frames.
	/// </summary>
	public const float frameTime = 0.1f;
	public LiveMenu menu = new LiveMenu();
	public List<GameObject> objects = new List<GameObject>();

	public MenuScene() {
		// These objects start inactive; every other GameObject field starts active.
		string[] hidden = { "storeGrafix", "storeCam", "selectionIMG", "loadingImg", "oneImg", "TwoImg", "ThreeImg", "nextbtn", "previousbtn", "letsAttackAnim", "quitDialog" };
		// The stubs keep their records in static fields, so each new scene clears them;
		// PlayerPrefs.values and Time.time carry over from earlier scenes.
		MonoBehaviour.pending.Clear();
		MonoBehaviour.invoked.Clear();
		AudioSource.played.Clear();
		Application.loading = null;
		Application.loadedLevel = null;
		Application.openedURL = null;
		Application.quitRequested = false;
		Handheld.indicatorStyle = null;
		Handheld.indicatorStarted = false;
		// Each public GameObject field of LiveMenu gets a new object named after the field, which
		// is also kept in objects for Report.
		foreach (FieldInfo field in typeof(LiveMenu).GetFields().Where(field => field.FieldType == typeof(GameObject))) {
			GameObject gameObject = new GameObject(field.Name);
			gameObject.SetActive(!hidden.Contains(field.Name));
			field.SetValue(menu, gameObject);
			objects.Add(gameObject);
		}
		foreach (GameObject image in new[] { menu.oneImg, menu.TwoImg, menu.ThreeImg }) {
			// The stub's Animation indexer is a plain dictionary lookup, so these states must
			// exist before any code reads them by name.
			image.animation.states["11Anim1"] = new AnimationState();
			image.animation.states["11Anim2"] = new AnimationState();
		}
		menu.buttonClick = new AudioClip { name = "buttonClick" };
		menu.mySkin = new GUISkin { customStyles = new[] { new GUIStyle() } };
		menu.Start();
	}

	/// <summary>
	/// A tap or Escape set by Run is seen by Update and OnGUI for one frame only. It is cleared
	/// after the clock, due Invokes and coroutines, and loading have advanced.
	/// </summary>
	public virtual void Frame() {
		menu.Update();
		menu.OnGUI();
		Time.time += frameTime * Time.timeScale;
		MonoBehaviour.RunDue();
		Application.LoadFrame();
		Input.tap = null;
		Input.keyUp = KeyCode.None;
	}

	public virtual bool Run(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Only a lone word that names a public, parameterless instance method declared on LiveMenu
		// itself matches; inherited MonoBehaviour methods do not.
		MethodInfo method = words.Length == 1 ? typeof(LiveMenu).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) : null;
		// Each command runs one frame except wait, which runs round(seconds / 0.1) frames and at
		// least one, so "wait 0.01" still runs one; an unknown command runs none.
		int frames = 1;
		if (method != null) {
			// An IEnumerator result is started as a coroutine, and its first step runs now; any
			// other result is dropped.
			if (method.Invoke(menu, null) is IEnumerator routine)
				menu.StartCoroutine(routine);
		}
		else if (command == "escape")
			Input.keyUp = KeyCode.Escape;
		else if (words.Length == 3 && words[0] == "tap" && float.TryParse(words[1], CultureInfo.InvariantCulture, out float x) && float.TryParse(words[2], CultureInfo.InvariantCulture, out float y))
			Input.tap = new Vector2(x, y);
		else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], CultureInfo.InvariantCulture, out float seconds))
			frames = Math.Max(1, (int)Math.Round(seconds / frameTime));
		else
			return false;
		for (int i = 0; i < frames; i++)
			Frame();
		return true;
	}

	/// <summary>
	/// Sounds and invoked names are cleared after each report, so they show only what happened
	/// since the last one; load, URL and quit records stay until a new scene.
	/// </summary>
	public virtual string Report() {
		List<string> lines = new List<string> {
			"active: " + string.Join(", ", objects.Where(gameObject => gameObject.activeSelf).Select(gameObject => gameObject.name)),
			$"isQuit {menu.isQuit}, isLevelSelect {LiveMenu.isLevelSelect}, storyImgCount {menu.storyImgCount}, ishover {menu.ishover}"
		};
		foreach (GameObject image in new[] { menu.oneImg, menu.TwoImg, menu.ThreeImg }.Where(image => image.animation.playing != null))
			lines.Add(FormattableString.Invariant($"{image.name} plays {image.animation.playing} from {image.animation[image.animation.playing].normalizedTime} at speed {image.animation[image.animation.playing].speed}"));
		if (AudioSource.played.Count > 0)
			lines.Add("sounds: " + string.Join(", ", AudioSource.played));
		if (MonoBehaviour.invoked.Count > 0)
			lines.Add("invoked: " + string.Join(", ", MonoBehaviour.invoked));
		if (Application.loading != null)
			lines.Add(FormattableString.Invariant($"loading scene {Application.loading.index}: progress {Application.loading.progress}, LoadingBarFG x {menu.LoadingBarFG.transform.localScale.x}"));
		if (Application.loadedLevel != null)
			lines.Add($"loaded scene {Application.loadedLevel}");
		if (Application.openedURL != null)
			lines.Add("opened " + Application.openedURL);
		if (Application.quitRequested)
			lines.Add("quit requested");
		if (Handheld.indicatorStyle != null)
			lines.Add($"activity indicator {Handheld.indicatorStyle}, started {Handheld.indicatorStarted}");
		lines.Add("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(pair => pair.Key + "=" + pair.Value)));
		AudioSource.played.Clear();
		MonoBehaviour.invoked.Clear();
		return string.Join(Environment.NewLine, lines);
	}

	public static void Main() {
		MenuScene scene = new MenuScene();
		Console.WriteLine(scene.Report());
		string command;
		// The quit flag is checked before each read, so the loop stops right after a command that
		// quits.
		while (!Application.quitRequested && (command = Console.ReadLine()) != null) {
			Console.WriteLine("> " + command);
			if (!scene.Run(command.Trim()))
				Console.WriteLine("unknown command: " + command);
			Console.WriteLine(scene.Report());
		}
	}
}
