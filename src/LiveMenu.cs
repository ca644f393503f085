/*
 * Drives a main menu scene: it normalizes saved preferences on start, switches between the main
 * buttons, a store view and a level-selection panel, steps through a three-panel story, and starts
 * asynchronous scene loads whose progress scales a loading bar. Persistent state lives in
 * PlayerPrefs as exact strings, "true"/"false" for level keys and "True"/"False" for audio keys,
 * and the comparisons throughout depend on that casing. The static isLevelSelect carries the
 * level-selection state across scene loads within a run. Update handles Escape and the loading
 * bar, OnGUI draws an immediate-mode button and starts a blink cycle for the newest unlocked
 * level, and the other public methods each perform one menu action.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

[Serializable]

public class LiveMenu : MonoBehaviour {
	public Store store;
	/// <summary>
	/// Set by the levelLoad methods and StoryFunc; while it is non-null, Update scales LoadingBarFG
	/// by its progress every frame.
	/// </summary>
	public AsyncOperation Loading;
	public AudioClip buttonClick;
	public GameObject loadingImg;
	public GameObject menuBtns;
	public GameObject storeGrafix;
	public GameObject storeCam;
	public GameObject playerCam;
	public GameObject LoadingBarFG;
	public GameObject oneImg;
	public GameObject TwoImg;
	public GameObject ThreeImg;
	public GameObject nextbtn;
	public GameObject previousbtn;
	public GameObject letsAttackAnim;
	/// <summary>
	/// Index of the current story panel, from 0 to 2; next and previous change it first and then
	/// choose animations by the new value.
	/// </summary>
	public int storyImgCount;
	/// <summary>
	/// Static, so one value is shared by all instances and kept when scenes change; Start reopens
	/// selectionIMG when it is already true.
	/// </summary>
	[NonSerialized]
	public static bool isLevelSelect;
	public GameObject SettingButton;
	public GameObject MoreButton;
	public GameObject ShareButton;
	public bool ishover; // menu buttons hovering or not
	public GameObject selectionIMG;
	/// <summary>
	/// Flipped by Escape; while true, OnGUI shows quitDialog and hides Menu, and no() clears it.
	/// </summary>
	public bool isQuit;
	public bool isShow;
	public GameObject practice;
	public GameObject generalButton;
	public GUISkin mySkin;
	public GameObject quitDialog;
	public  bool viewCompleted;
	public GameObject Menu;

	// Use this for initialization
	public   virtual   void Start() {
		// Time scale and listener volume are global and persist across scene loads, so they are
		// reset to normal speed and full volume here.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		storyImgCount = 0;
		ishover = true;
		isQuit = false;
		// Each LEVELn key is rewritten to hold exactly "true" or "false": any other value,
		// including a missing key, becomes "false", which is what the chains in OnGUI expect.
		if (PlayerPrefs.GetString("LEVEL2") == "true")
			PlayerPrefs.SetString("LEVEL2", "true");
		else
			PlayerPrefs.SetString("LEVEL2", "false");
		if (PlayerPrefs.GetString("LEVEL3") == "true")
			PlayerPrefs.SetString("LEVEL3", "true");
		else
			PlayerPrefs.SetString("LEVEL3", "false");
		if (PlayerPrefs.GetString("LEVEL4") == "true")
			PlayerPrefs.SetString("LEVEL4", "true");
		else
			PlayerPrefs.SetString("LEVEL4", "false");
		if (PlayerPrefs.GetString("LEVEL5") == "true")
			PlayerPrefs.SetString("LEVEL5", "true");
		else
			PlayerPrefs.SetString("LEVEL5", "false");
		if (PlayerPrefs.GetString("LEVEL6") == "true")
			PlayerPrefs.SetString("LEVEL6", "true");
		else
			PlayerPrefs.SetString("LEVEL6", "false");
		if (PlayerPrefs.GetString("LEVEL7") == "true")
			PlayerPrefs.SetString("LEVEL7", "true");
		else
			PlayerPrefs.SetString("LEVEL7", "false");
		if (PlayerPrefs.GetString("LEVEL8") == "true")
			PlayerPrefs.SetString("LEVEL8", "true");
		else
			PlayerPrefs.SetString("LEVEL8", "false");

		// For the audio flags only "False" stays off; any other value, including a missing key,
		// becomes "True", so audio defaults to on.
		if (PlayerPrefs.GetString("MusicOn") == "False") {
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();

		}
		else {
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();

		}
		if (PlayerPrefs.GetString("SoundOn") == "False") {
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();

		}
		else {
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();

		}
		// The arrow count has a floor of 24: a stored value below it, or a missing key, which
		// GetInt reads as 0, is raised to 24 and saved.
		if (PlayerPrefs.GetInt("noOfArrowss") < 24) {
			StatsControl.noOfArrows = 24;
			PlayerPrefs.SetInt("noOfArrowss", StatsControl.noOfArrows);
			PlayerPrefs.Save();


		}
		else {
			StatsControl.noOfArrows = PlayerPrefs.GetInt("noOfArrowss");

		}
		// The other counts are copied as stored, so a missing key gives 0; note the health kit key
		// spelling "noOfHealthKit".
		StatsControl.noOfSwords = PlayerPrefs.GetInt("noOfSwords");
		StatsControl.noOfHealthkit = PlayerPrefs.GetInt("noOfHealthKit");
		StatsControl.noOfCoins = PlayerPrefs.GetInt("totalCoins");

		// Gem flags and GameController.gemCounter are cleared every time this menu starts, so gem
		// progress does not carry over between visits.
		PlayerPrefs.SetString("gem1", "false");
		PlayerPrefs.SetString("gem2", "false");
		PlayerPrefs.SetString("gem3", "false");
		PlayerPrefs.SetString("gem4", "false");
		PlayerPrefs.Save();
		GameController.gemCounter = 0;

		if (isLevelSelect == true)
			selectionIMG.SetActive(true);


	}
	/// <summary>
	/// Moves from the store view to level selection, with a louder click (0.2) than the other
	/// buttons (0.1); audio is the legacy shortcut to this object's AudioSource.
	/// </summary>
	public virtual void StoreBtnFunc() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.2f);
		}
		isLevelSelect = true;
		selectionIMG.SetActive(true);
		storeGrafix.SetActive(false);
		storeCam.SetActive(false);
		playerCam.SetActive(true);
		Time.timeScale = 1;
	}

	// Update is called once per frame
	public   virtual   void Update() {
		// Escape in level selection returns to the store via back(); otherwise it toggles isQuit,
		// except while selectionIMG is active, and shows Menu again once isQuit is false.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (isLevelSelect)
				back();
			else {
				if (!selectionIMG.activeSelf) 	isQuit = !isQuit;
                
				if (!isQuit) {
					Menu.SetActive(true);

					if (PlayerPrefs.GetString("SoundOn") == "True") {

					}
				}
			}
		}
		// The bar's x scale follows load progress with a small stretch: progress 0.5 gives 0.51.
		if (Loading!= null)
			LoadingBarFG.transform.localScale = new Vector2((Loading.progress * 1.02f), 1);

	}

	public   virtual   void OnGUI() {
		
		if (!isQuit) {
			if (! isLevelSelect) {
				// The button is placed relative to the screen: on 1920x1080 it sits at x 1132.8, y
				// 669.6 with size 288 by 108. Clicking it does the same as play().
				if (GUI.Button(new Rect(Screen.width * 0.59f, Screen.height * 0.62f, Screen.width * 0.15f, Screen.height * 0.1f), string.Empty, mySkin.customStyles[0])) {
					menuBtns.SetActive(false);
					storeGrafix.SetActive(true);
					storeCam.SetActive(true);
					playerCam.SetActive(false);
				}
			
			}
			
			// These visibility calls run on every GUI event, so generalButton and quitDialog
			// always match isQuit.
			generalButton.SetActive(true);
			quitDialog.SetActive(false);
		}
		else {
			
			generalButton.SetActive(false);
			quitDialog.SetActive(true);
			Menu.SetActive(false);
			if (PlayerPrefs.GetString("SoundOn") == "True") {

			}
            
			if (PlayerPrefs.GetString("SoundOn") == "False") {
                
			}
            
			if (PlayerPrefs.GetString("MusicOn") == "True") {

			}
            
			if (PlayerPrefs.GetString("MusicOn") == "False") {
                
			}
            
		}

		
		
		
		// Starts the blink cycle for the highest unlocked level: practice when LEVEL2 is "false",
		// otherwise level N when LEVELN is "true" and the next is "false". Example: LEVEL2 to
		// LEVEL4 "true" and LEVEL5 "false" match only the LEVEL4 branch. The first call clears
		// ishover, and only Start sets it again, so at most one cycle starts.
		if (PlayerPrefs.GetString("LEVEL2") == "false") {
			if (ishover) {
				practiceNormalFunc();
			}
            
			
		}
		else if (PlayerPrefs.GetString("LEVEL2") == "true" && PlayerPrefs.GetString("LEVEL3") == "false") {
			if (ishover) {
                
				level2normal();
			}
            
		}
		if (PlayerPrefs.GetString("LEVEL3") == "false") {
            
		}
		else if (PlayerPrefs.GetString("LEVEL3") == "true" && PlayerPrefs.GetString("LEVEL4") == "false") {
			if (ishover) {
                
				level3normal();
			}
            
		}
		if (PlayerPrefs.GetString("LEVEL4") == "false") {
            
		}
		else if (PlayerPrefs.GetString("LEVEL4") == "true" && PlayerPrefs.GetString("LEVEL5") == "false") {
			if (ishover) {
                
				level4normal();
			}
            
		}
		if (PlayerPrefs.GetString("LEVEL5") == "false") {
            
		}
		else if (PlayerPrefs.GetString("LEVEL5") == "true" && PlayerPrefs.GetString("LEVEL6") == "false") {
			if (ishover) {
                
				level5normal();
			}
            
		}
		if (PlayerPrefs.GetString("LEVEL6") == "false") {
            
		}
		else if (PlayerPrefs.GetString("LEVEL6") == "true" && PlayerPrefs.GetString("LEVEL7") == "false") {
			if (ishover) {
                
				level6normal();
			}
            
		}
		if (PlayerPrefs.GetString("LEVEL7") == "false") {
            
		}
		else if (PlayerPrefs.GetString("LEVEL7") == "true") {
			// With LEVEL8 "true" no cycle starts.
			if (PlayerPrefs.GetString("LEVEL8") == "false") {
				if (ishover) {
                    
					level7normal();
				}
                
			}
			else if (PlayerPrefs.GetString("LEVEL8") == "true") {
                
			}
		}
        
		
		
		
		
		
	}

	/// <summary>
	/// Same view switch as the OnGUI button: the main buttons give way to the store graphics and
	/// store camera.
	/// </summary>
	public   virtual   void play() {
		menuBtns.SetActive(false);
		storeGrafix.SetActive(true);
		storeCam.SetActive(true);
		playerCam.SetActive(false);
	}

	/// <summary>
	/// Moving to 1 plays the first panel's exit clip and the second's entry clip from the start;
	/// moving to 2 does the same for panels two and three, hides next and shows letsAttackAnim.
	/// Higher counts play nothing.
	/// </summary>
	public   virtual   void next() {
		storyImgCount++;
		if (storyImgCount == 1) {
            
			oneImg.animation["11Anim2"].normalizedTime = 0;
			oneImg.animation["11Anim2"].speed = 1;
			oneImg.animation.Play("11Anim2");
            
			TwoImg.animation["11Anim1"].normalizedTime = 0;
			TwoImg.animation["11Anim1"].speed = 1;
			TwoImg.animation.Play("11Anim1");
			previousbtn.SetActive(true);
			nextbtn.SetActive(true);
			letsAttackAnim.SetActive(false);
		}
		else if (storyImgCount == 2) {
            
			TwoImg.animation["11Anim2"].normalizedTime = 0;
			TwoImg.animation["11Anim2"].speed = 1;
			TwoImg.animation.Play("11Anim2");
            
			ThreeImg.animation["11Anim1"].normalizedTime = 0;
			ThreeImg.animation["11Anim1"].speed = 1;
			ThreeImg.animation.Play("11Anim1");
			nextbtn.SetActive(false);
			letsAttackAnim.SetActive(true);
		}
	}
	/// <summary>
	/// Plays the same legacy clips backward from their end (normalizedTime 1, speed -1), undoing
	/// the transition next made into the panel being left; for example, 2 to 1 reverses ThreeImg's
	/// 11Anim1 and TwoImg's 11Anim2.
	/// </summary>
	public   virtual   void previous() {
		storyImgCount--;
		if (storyImgCount == 0) {
			oneImg.animation["11Anim2"].normalizedTime = 1;
			oneImg.animation["11Anim2"].speed = -1;
			oneImg.animation.Play("11Anim2");
            
			TwoImg.animation["11Anim1"].normalizedTime = 1;
			TwoImg.animation["11Anim1"].speed = -1;
			TwoImg.animation.Play("11Anim1");
			previousbtn.SetActive(false);
			letsAttackAnim.SetActive(false);
            
		}
		else if (storyImgCount == 1) {
			ThreeImg.animation["11Anim1"].normalizedTime = 1;
			ThreeImg.animation["11Anim1"].speed = -1;
			ThreeImg.animation.Play("11Anim1");
            
			TwoImg.animation["11Anim2"].normalizedTime = 1;
			TwoImg.animation["11Anim2"].speed = -1;
			TwoImg.animation.Play("11Anim2");
			previousbtn.SetActive(true);
			nextbtn.SetActive(true);
			letsAttackAnim.SetActive(false);
		}
	}

	public   virtual   void levelLoad() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
	}

	/// <summary>
	/// Flips MusicOn and saves it; the click plays only when MusicOn was "True" before the flip.
	/// </summary>
	public   virtual   void sound() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			if (PlayerPrefs.GetString("MusicOn") == "True") {
				audio.PlayOneShot(buttonClick, 0.1f);
			}
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();

		}
		else {
			if (PlayerPrefs.GetString("MusicOn") == "True") {
				audio.PlayOneShot(buttonClick, 0.1f);
			}
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();

		}
	}


	public   virtual   void showVideo() {
        
	}
	/// <summary>
	/// Flips SoundOn and saves it; whether the click plays depends on MusicOn, not on SoundOn.
	/// </summary>
	public   virtual   void music() {
		if (PlayerPrefs.GetString("SoundOn") == "True") {
			if (PlayerPrefs.GetString("MusicOn") == "True") {
				audio.PlayOneShot(buttonClick, 0.1f);
			}
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();

		}
		else {
			if (PlayerPrefs.GetString("MusicOn") == "True") {
				audio.PlayOneShot(buttonClick, 0.1f);
			}
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();

		}
	}
	public   virtual   void yes() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		// Application.Quit does nothing in the editor.
		Application.Quit();

	}
	public   virtual   void no() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		// Leaves quit mode; OnGUI restores generalButton and hides quitDialog on its next event.
		isQuit = false;
		Menu.SetActive(true);
		MoreButton.SetActive(true);
		ShareButton.SetActive(true);
		if (PlayerPrefs.GetString("SoundOn") == "True") {

		}
        
		if (PlayerPrefs.GetString("SoundOn") == "False") {
            
		}
        
		if (PlayerPrefs.GetString("MusicOn") == "True") {

		}
        
		if (PlayerPrefs.GetString("MusicOn") == "False") {
            
		}
	}

	public   virtual   void goToPractice() {
		// Loads build index 9 synchronously, without the loading bar.
		Application.LoadLevel(9);
	}
	public   virtual   void practiceNormalFunc() {
		// Together with practiceHoverFunc this forms an endless 0.3 second ping-pong; Invoke finds
		// methods by name and follows Time.timeScale, so renaming either method or pausing time
		// stops the cycle.
		Invoke("practiceHoverFunc",0.3f);
		ishover = false;
        
	}
	public   virtual   void practiceHoverFunc() {
		Invoke("practiceNormalFunc",0.3f);
        
	}



	/// <summary>
	/// Each levelNnormal and levelhoverN pair repeats the same 0.3 second ping-pong as the practice
	/// pair, linked only by the names passed to Invoke.
	/// </summary>
	public virtual   void level1normal() {
		Invoke("levelhover1",0.3f);
		ishover = false;
        
	}
	public   virtual   void level2normal() {
		Invoke("levelhover2",0.3f);
		ishover = false;
        
	}
	public virtual   void level3normal() {
		Invoke("levelhover3",0.3f);
		ishover = false;
        
	}
	public virtual   void level4normal() {
		Invoke("levelhover4",0.3f);
		ishover = false;
        
	}
	public virtual   void level5normal() {
		Invoke("levelhover5",0.3f);
		ishover = false;
        
	}
	public virtual   void level6normal() {
		Invoke("levelhover6",0.3f);
		ishover = false;
        
	}
	public virtual   void level7normal() {
		Invoke("levelhover7",0.3f);
		ishover = false;
        
	}

	/// <summary>
	/// Each hover method schedules its normal partner, keeping the cycle going; ishover stays false
	/// throughout.
	/// </summary>
	public virtual   void levelhover1() { Invoke("level1normal",0.3f); }
	public virtual   void levelhover2() { Invoke("level2normal",0.3f); }
	public virtual   void levelhover3() { Invoke("level3normal",0.3f); }
	public virtual   void levelhover4() { Invoke("level4normal",0.3f); }
	public virtual   void levelhover5() { Invoke("level5normal",0.3f); }
	public virtual   void levelhover6() { Invoke("level6normal",0.3f); }
	public virtual   void levelhover7() { Invoke("level7normal",0.3f); }



	public virtual   void moregames() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}

		// Both this and Share open the same external store link.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	public virtual   void Share() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
        
        
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

    
	public   virtual   void back() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		// Returns to the store view; menuBtns stays hidden, so the main buttons do not come back
		// here.
		isLevelSelect = false;
		selectionIMG.SetActive(false);
		storeGrafix.SetActive(true);
		storeCam.SetActive(true);
		playerCam.SetActive(false);
		menuBtns.SetActive(false);
	}
	public   virtual   void StoryFunc() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		// The "pehliBar" key is set to "han" by levelLoad1; until then the story panels and next
		// button are shown, afterwards build index 1 loads directly with the loading image.
		if (PlayerPrefs.GetString("pehliBar") != "han") {
			oneImg.SetActive(true);
			TwoImg.SetActive(true);
			ThreeImg.SetActive(true);
			nextbtn.SetActive(true);
			Time.timeScale = 1;
		}
		else {
			loadingImg.SetActive(true); 
			Loading = Application.LoadLevelAsync(1);
		}
	}



	public   virtual   void levelLoad1() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		loadingImg.SetActive(true);
		// Saved before the load starts, so the next StoryFunc skips the story panels.
		PlayerPrefs.SetString("pehliBar", "han");
		PlayerPrefs.Save();
		Loading = Application.LoadLevelAsync(1);
	}
	public   virtual   void levelLoad2() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		loadingImg.SetActive(true);
        
		// Each levelLoad method shows loadingImg and assigns Loading so Update can track progress;
		// they differ only in build index: 2, 4, 5, 7, 10 and 11 here and below.
		Loading = Application.LoadLevelAsync(2);
	}
	public   virtual   void levelLoad3() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		loadingImg.SetActive(true);
		// Store.weaponCount is static and is reset only before this load.
		Store.weaponCount = 0;
		Loading = Application.LoadLevelAsync(4);
	}
	public   virtual   void levelLoad4() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		loadingImg.SetActive(true);
        
		Loading = Application.LoadLevelAsync(5);
	}
	public   virtual   void levelLoad5() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		loadingImg.SetActive(true);
     
		Loading = Application.LoadLevelAsync(7);
	}
	public   virtual   void levelLoad6() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		loadingImg.SetActive(true);
       
		Loading = Application.LoadLevelAsync(10);
	}
	public   virtual   void levelLoad7() {
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		loadingImg.SetActive(true);
        
		Loading = Application.LoadLevelAsync(11);
	}
	// for loading bar when loading the level
	public   virtual   IEnumerator Load() {
		// Shows the large handheld activity indicator on mobile devices; the method only runs when
		// started as a coroutine, and it yields one zero-second wait.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
        
        
		yield return new WaitForSeconds(0.0f);
	}
    
	public   virtual   void Main() {
        
	}
}
