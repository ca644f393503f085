/*
 * Runs MenuScene commands and checks what the stubs record: active GameObjects, PlayerPrefs values
 * and the saved file, sounds, invoked names, loads and opened URLs. Open seeds PlayerPrefs before
 * each scene's Start runs. All records are static and shared, so the constructor clears the saved
 * values and the level-select flag for every test, and parallel runs are turned off. Within one
 * test, values saved by one scene reach the next.
 */
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {
	public MenuTests() {
		PlayerPrefs.values.Clear();
		LiveMenu.isLevelSelect = false;
	}

	/// <summary>
	/// Values are stored before the scene exists so that Start reads them; only the text up to a
	/// second '=' becomes the value.
	/// </summary>
	static MenuScene Open(params string[] saved) {
		foreach (string pair in saved)
			PlayerPrefs.values[pair.Split('=')[0]] = pair.Split('=')[1];
		return new MenuScene();
	}

	/// <summary>
	/// Names come in creation order, which Intersect keeps, so the expected arrays follow that
	/// order.
	/// </summary>
	static string[] Active(MenuScene scene) {
		return scene.objects.Where(gameObject => gameObject.activeSelf).Select(gameObject => gameObject.name).ToArray();
	}

	/// <summary>
	/// With nothing else saved, Start writes "false" to LEVEL2 to LEVEL8 and to all four gem keys,
	/// even gem2, "True" to SoundOn and 24 arrows. It also loads the other saved stats into
	/// StatsControl, zeroes gemCounter and saves the file.
	/// </summary>
	[Fact]
	public void StartNormalisesSavedProgress() {
		GameController.gemCounter = 3;
		Open("noOfSwords=2", "noOfHealthKit=3", "totalCoins=50", "gem2=true", "MusicOn=False");
		Assert.All(new[] { "LEVEL2", "LEVEL3", "LEVEL4", "LEVEL5", "LEVEL6", "LEVEL7", "LEVEL8" }, key => Assert.Equal("false", PlayerPrefs.GetString(key)));
		Assert.Equal(("False", "True"), (PlayerPrefs.GetString("MusicOn"), PlayerPrefs.GetString("SoundOn")));
		Assert.Equal((24, 2, 3, 50), (StatsControl.noOfArrows, StatsControl.noOfSwords, StatsControl.noOfHealthkit, StatsControl.noOfCoins));
		Assert.Contains("noOfArrowss=24", File.ReadAllLines(PlayerPrefs.path));
		Assert.All(new[] { "gem1", "gem2", "gem3", "gem4" }, key => Assert.Equal("false", PlayerPrefs.GetString(key)));
		Assert.Equal(0, GameController.gemCounter);
	}

	/// <summary>
	/// Only the exact text "true" keeps a level, so "TRUE" turns "false". Saved arrows of 10 rise
	/// to 24 while 30 stays, and selectionIMG starts shown only if isLevelSelect already is.
	/// </summary>
	[Fact]
	public void StartKeepsOnlyExactTrueLevelsAndArrowsFromTwentyFour() {
		Open("LEVEL2=true", "LEVEL3=TRUE", "noOfArrowss=10");
		Assert.Equal(("true", "false", 24), (PlayerPrefs.GetString("LEVEL2"), PlayerPrefs.GetString("LEVEL3"), PlayerPrefs.GetInt("noOfArrowss")));
		MenuScene scene = Open("noOfArrowss=30");
		Assert.Equal((30, 30), (StatsControl.noOfArrows, PlayerPrefs.GetInt("noOfArrowss")));
		Assert.False(scene.menu.selectionIMG.activeSelf);
		LiveMenu.isLevelSelect = true;
		Assert.True(Open().menu.selectionIMG.activeSelf);
	}

	/// <summary>
	/// On the 1920 by 1080 stub screen, a tap at 1134, 671 must act the same as calling play.
	/// </summary>
	[Fact]
	public void PlayButtonAndPlayOpenTheStore() {
		foreach (string command in new[] { "tap 1134 671", "play" }) {
			MenuScene scene = Open();
			scene.Run(command);
			Assert.Contains("storeGrafix", Active(scene));
			Assert.Contains("storeCam", Active(scene));
			Assert.DoesNotContain("menuBtns", Active(scene));
			Assert.DoesNotContain("playerCam", Active(scene));
		}
	}

	/// <summary>
	/// Taps at 1132, 671 and 1200, 778 miss. The tap at 1200, 700 comes under the quit dialog and
	/// then under level select, so the store stays shut.
	/// </summary>
	[Fact]
	public void PlayButtonIgnoresTapsOutsideAndUnderDialogs() {
		MenuScene scene = Open();
		scene.Run("tap 1132 671");
		scene.Run("tap 1200 778");
		scene.Run("escape");
		scene.Run("tap 1200 700");
		scene.Run("escape");
		scene.Run("StoreBtnFunc");
		scene.Run("tap 1200 700");
		Assert.False(scene.menu.storeGrafix.activeSelf);
		Assert.True(scene.menu.menuBtns.activeSelf);
	}

	/// <summary>
	/// With no Report call, played holds every sound since the scene was built, so the store click
	/// at 0.2 must be the only one.
	/// </summary>
	[Fact]
	public void StoreButtonOpensLevelSelect() {
		MenuScene scene = Open();
		scene.Run("play");
		scene.Run("StoreBtnFunc");
		Assert.Equal(new[] { "playerCam", "selectionIMG" }, Active(scene).Intersect(new[] { "storeGrafix", "storeCam", "playerCam", "selectionIMG" }));
		Assert.True(LiveMenu.isLevelSelect);
		Assert.Equal(new[] { "buttonClick 0.2" }, AudioSource.played);
	}

	[Fact]
	public void BackAndEscapeLeaveLevelSelectForTheStore() {
		foreach (string command in new[] { "back", "escape" }) {
			MenuScene scene = Open();
			scene.Run("StoreBtnFunc");
			scene.Run(command);
			Assert.Equal(new[] { "storeGrafix", "storeCam" }, Active(scene).Intersect(new[] { "menuBtns", "storeGrafix", "storeCam", "playerCam", "selectionIMG" }));
			Assert.False(LiveMenu.isLevelSelect);
			Assert.False(scene.menu.isQuit);
		}
	}

	/// <summary>
	/// The no command must restore MoreButton and ShareButton, which are hidden just before it;
	/// only yes requests a quit.
	/// </summary>
	[Fact]
	public void EscapeTogglesTheQuitDialog() {
		MenuScene scene = Open();
		scene.Run("escape");
		Assert.Equal(new[] { "quitDialog" }, Active(scene).Intersect(new[] { "quitDialog", "generalButton", "Menu" }));
		scene.Run("escape");
		Assert.Equal(new[] { "generalButton", "Menu" }, Active(scene).Intersect(new[] { "quitDialog", "generalButton", "Menu" }));
		scene.Run("escape");
		scene.menu.MoreButton.SetActive(false);
		scene.menu.ShareButton.SetActive(false);
		scene.Run("no");
		Assert.Equal(new[] { "MoreButton", "ShareButton", "generalButton", "Menu" }, Active(scene).Intersect(new[] { "MoreButton", "ShareButton", "generalButton", "quitDialog", "Menu" }));
		Assert.False(Application.quitRequested);
		scene.Run("yes");
		Assert.True(Application.quitRequested);
	}

	/// <summary>
	/// next plays 11Anim2 on the current slide and 11Anim1 on the following one, from time 0 at
	/// speed 1; previous plays the same pair in reverse, from 1 at speed -1.
	/// </summary>
	[Fact]
	public void StorySlidesStepForwardAndBack() {
		MenuScene scene = Open();
		scene.Run("StoryFunc");
		Assert.Equal(new[] { "oneImg", "TwoImg", "ThreeImg", "nextbtn" }, Active(scene).Intersect(new[] { "oneImg", "TwoImg", "ThreeImg", "nextbtn", "previousbtn" }));
		scene.Run("next");
		Assert.Equal(("11Anim2", 0f, 1f), Clip(scene.menu.oneImg));
		Assert.Equal(("11Anim1", 0f, 1f), Clip(scene.menu.TwoImg));
		Assert.True(scene.menu.previousbtn.activeSelf);
		scene.Run("next");
		Assert.Equal(("11Anim2", 0f, 1f), Clip(scene.menu.TwoImg));
		Assert.Equal(("11Anim1", 0f, 1f), Clip(scene.menu.ThreeImg));
		Assert.Equal((false, true), (scene.menu.nextbtn.activeSelf, scene.menu.letsAttackAnim.activeSelf));
		scene.Run("previous");
		Assert.Equal(("11Anim2", 1f, -1f), Clip(scene.menu.TwoImg));
		Assert.Equal(("11Anim1", 1f, -1f), Clip(scene.menu.ThreeImg));
		Assert.Equal((true, true, false), (scene.menu.previousbtn.activeSelf, scene.menu.nextbtn.activeSelf, scene.menu.letsAttackAnim.activeSelf));
		scene.Run("previous");
		Assert.Equal(("11Anim2", 1f, -1f), Clip(scene.menu.oneImg));
		Assert.Equal(("11Anim1", 1f, -1f), Clip(scene.menu.TwoImg));
		Assert.Equal((0, false), (scene.menu.storyImgCount, scene.menu.previousbtn.activeSelf));
	}

	static (string, float, float) Clip(GameObject image) {
		AnimationState state = image.animation[image.animation.playing];
		return (image.animation.playing, state.normalizedTime, state.speed);
	}

	/// <summary>
	/// levelLoad2 and wait 0.1 run two frames, so progress is 0.5, yet the bar shows 0.25 × 1.02,
	/// one frame behind; ten more frames finish the load with the bar at 1.02.
	/// </summary>
	[Fact]
	public void LevelLoadShowsTheLoadingBarUntilLoaded() {
		MenuScene scene = Open();
		scene.Run("levelLoad2");
		Assert.True(scene.menu.loadingImg.activeSelf);
		scene.Run("wait 0.1");
		Assert.Equal(0.25f * 1.02f, scene.menu.LoadingBarFG.transform.localScale.x);
		Assert.Null(Application.loadedLevel);
		scene.Run("wait 1");
		Assert.Equal((2, 1.02f), (Application.loadedLevel, scene.menu.LoadingBarFG.transform.localScale.x));
	}

	/// <summary>
	/// Levels 1 to 7 map to build indices 1, 2, 4, 5, 7, 10 and 11. Only level 3 empties
	/// weaponCount, and practice loads scene 9 with no AsyncOperation.
	/// </summary>
	[Fact]
	public void EachLevelButtonLoadsItsBuildIndex() {
		int[] indices = { 1, 2, 4, 5, 7, 10, 11 };
		for (int level = 1; level <= 7; level++) {
			Store.weaponCount = 5;
			Open().Run("levelLoad" + level);
			Assert.Equal(indices[level - 1], Application.loading.index);
			Assert.Equal(level == 3 ? 0 : 5, Store.weaponCount);
		}
		Open().Run("goToPractice");
		Assert.Equal((9, null), (Application.loadedLevel, Application.loading));
	}

	/// <summary>
	/// The values saved by levelLoad1 reach the next scene, where StoryFunc skips the slides and
	/// loads index 1.
	/// </summary>
	[Fact]
	public void StoryIsSkippedAfterTheFirstLevelLoad() {
		MenuScene scene = Open();
		scene.Run("StoryFunc");
		Assert.Null(Application.loading);
		scene.Run("levelLoad1");
		scene = Open();
		scene.Run("StoryFunc");
		Assert.Equal((1, true, false), (Application.loading.index, scene.menu.loadingImg.activeSelf, scene.menu.oneImg.activeSelf));
	}

	/// <summary>
	/// Across the five commands only two clicks at 0.1 are recorded, and toggling each key twice
	/// returns both to "True".
	/// </summary>
	[Fact]
	public void SoundAndMusicToggleTheirSavedKeys() {
		MenuScene scene = Open();
		scene.Run("sound");
		scene.Run("music");
		Assert.Equal(new[] { "buttonClick 0.1" }, AudioSource.played);
		Assert.Contains("MusicOn=False", File.ReadAllLines(PlayerPrefs.path));
		Assert.Contains("SoundOn=False", File.ReadAllLines(PlayerPrefs.path));
		scene.Run("music");
		scene.Run("sound");
		scene.Run("levelLoad");
		Assert.Equal(new[] { "buttonClick 0.1", "buttonClick 0.1" }, AudioSource.played);
		Assert.Equal(("True", "True"), (PlayerPrefs.GetString("MusicOn"), PlayerPrefs.GetString("SoundOn")));
	}

	/// <summary>
	/// With MusicOn saved as False, none of these buttons records a click.
	/// </summary>
	[Fact]
	public void ButtonsStaySilentWhileMusicIsOff() {
		MenuScene scene = Open("MusicOn=False");
		foreach (string command in new[] { "StoreBtnFunc", "back", "levelLoad", "levelLoad4", "no" })
			scene.Run(command);
		Assert.Empty(AudioSource.played);
	}

	/// <summary>
	/// Within one second, the highlight of the highest unlocked entry is invoked on and then off:
	/// practice when nothing is unlocked, level 4 when LEVEL2 to LEVEL4 are unlocked.
	/// </summary>
	[Fact]
	public void HighestUnlockedLevelLoopsItsHighlight() {
		MenuScene scene = Open();
		scene.Run("wait 1");
		Assert.Equal(new[] { "practiceHoverFunc", "practiceNormalFunc" }, MonoBehaviour.invoked.Take(2));
		Assert.False(scene.menu.ishover);
		scene = Open("LEVEL2=true", "LEVEL3=true", "LEVEL4=true");
		scene.Run("wait 1");
		Assert.Equal(new[] { "levelhover4", "level4normal" }, MonoBehaviour.invoked.Take(2));
	}

	/// <summary>
	/// Both commands open the same URL, with one click at 0.1.
	/// </summary>
	[Fact]
	public void MoreGamesAndShareOpenTheStorePage() {
		foreach (string command in new[] { "moregames", "Share" }) {
			Open().Run(command);
			Assert.Equal("https://play.google.com/store/apps/developer?id=Sample+Studio", Application.openedURL);
			Assert.Equal(new[] { "buttonClick 0.1" }, AudioSource.played);
		}
	}

	/// <summary>
	/// The routine is stepped by hand: the first step sets the large indicator style, starts it and
	/// yields a zero-second wait, and the second step ends the routine.
	/// </summary>
	[Fact]
	public void LoadStartsTheLargeActivityIndicator() {
		IEnumerator routine = Open().menu.Load();
		Assert.True(routine.MoveNext());
		Assert.Equal((AndroidActivityIndicatorStyle.Large, true, 0f), (Handheld.indicatorStyle, Handheld.indicatorStarted, ((WaitForSeconds)routine.Current).seconds));
		Assert.False(routine.MoveNext());
	}
}
