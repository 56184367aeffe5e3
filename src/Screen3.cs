/*
 * Runs the level select screen. It reads the unlocked level count from PlayerPrefs to hide lock
 * overlays, swaps play music for intro music, and polls UI button picks on GUICam each frame. A
 * chosen level button plays a click, starts the screen fade, sets the static path and stores
 * currentLevel. Once the fade reaches InEnd, the Game scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen3 : MonoBehaviour {

	private int openedLevel;
	public AudioClip Butt;
	public ScreenFader screenFader;
	public static int path = 0;
	public static int level;
	public GameObject[] locked;

	public Camera GUICam;

	private void Awake()
	{
		// Without a saved value, 1 is stored and read back, so all lock overlays stay shown.
		if(PlayerPrefs.HasKey("openedLevel")){
			openedLevel = PlayerPrefs.GetInt("openedLevel");
		}else{
			PlayerPrefs.SetInt("openedLevel",1);
			openedLevel = PlayerPrefs.GetInt("openedLevel");
		}

		// The ifs are independent, so each threshold reached hides its overlay: openedLevel 5
		// hides locked[0] to locked[3].
		if(openedLevel >= 2){
			locked[0].SetActive(false);
		}if(openedLevel >= 3){
			locked[1].SetActive(false);
		}if(openedLevel >= 4){
			locked[2].SetActive(false);
		}if(openedLevel >= 5){
			locked[3].SetActive(false);
		}if(openedLevel >= 6){
			locked[4].SetActive(false);
		}if(openedLevel >= 7){
			locked[5].SetActive(false);
		}if(openedLevel >= 8){
			locked[6].SetActive(false);
		}
	}

	// Use this for initialization
	void Start () {

		// GetInt returns 0 when the key is missing, so a first run seeds both Levels and level to
		// 1.
		if(PlayerPrefs.GetInt("Levels") == 0){
			PlayerPrefs.SetInt("Levels",1);
			PlayerPrefs.SetInt("level",1);
		}
		level = PlayerPrefs.GetInt ("level");

		// Music_play is removed and Music_intro is created only if none exists, so returning to
		// this screen keeps a single intro track.
		GameObject music = GameObject.Find("Music_play");
		if(music != null){
			Destroy(music);
		}

		music = GameObject.Find("Music_intro");
		if(music == null){
			music = (GameObject) Instantiate(Resources.Load("Music_intro", typeof(GameObject)));
			music.transform.position = Vector3.zero;
			music.name = "Music_intro";
		}
	}

	void LateUpdate () {

		UI.ButtonPick (GUICam,1);

	}
	
	// Update is called once per frame
	void Update () {

		UI.ButtonPick (GUICam,0);

		// The static level, read in Start, also hides the first two overlays each frame, alongside
		// openedLevel.
		if(level>=2){
			locked [0].SetActive(false);
		}
		if(level>=3){
			locked [1].SetActive(false);
		}

		// Clearing button and butt stops this press from firing again next frame; levels 3 to 8
		// all set path to 100.
		if(UI.button == "level1" && UI.butt == 1){
			GetComponent<AudioSource>().PlayOneShot(Butt);
			UI.button = null;
			UI.butt = 0;
			screenFader.fadeState = ScreenFader.FadeState.In;
			path = 1;
			PlayerPrefs.SetInt("currentLevel", 1);
		} 

		if(UI.button == "level2" && UI.butt == 1){
			GetComponent<AudioSource>().PlayOneShot(Butt);
			UI.button = null;
			UI.butt = 0;
			screenFader.fadeState = ScreenFader.FadeState.In;
			path = 2;
			PlayerPrefs.SetInt("currentLevel", 2);
		} 

		if(UI.button == "level3" && UI.butt == 1){
			GetComponent<AudioSource>().PlayOneShot(Butt);
			UI.button = null;
			UI.butt = 0;
			screenFader.fadeState = ScreenFader.FadeState.In;
			path = 100;
			PlayerPrefs.SetInt("currentLevel", 3);
		} 

		if(UI.button == "level4" && UI.butt == 1){
			GetComponent<AudioSource>().PlayOneShot(Butt);
			UI.button = null;
			UI.butt = 0;
			screenFader.fadeState = ScreenFader.FadeState.In;
			path = 100;
			PlayerPrefs.SetInt("currentLevel", 4);
		} 

		if(UI.button == "level5" && UI.butt == 1){
			GetComponent<AudioSource>().PlayOneShot(Butt);
			UI.button = null;
			UI.butt = 0;
			screenFader.fadeState = ScreenFader.FadeState.In;
			path = 100;
			PlayerPrefs.SetInt("currentLevel", 5);
		} 

		if(UI.button == "level6" && UI.butt == 1){
			GetComponent<AudioSource>().PlayOneShot(Butt);
			UI.button = null;
			UI.butt = 0;
			screenFader.fadeState = ScreenFader.FadeState.In;
			path = 100;
			PlayerPrefs.SetInt("currentLevel", 6);
		} 

		if(UI.button == "level7" && UI.butt == 1){
			GetComponent<AudioSource>().PlayOneShot(Butt);
			UI.button = null;
			UI.butt = 0;
			screenFader.fadeState = ScreenFader.FadeState.In;
			path = 100;
			PlayerPrefs.SetInt("currentLevel", 7);
		} 

		if(UI.button == "level8" && UI.butt == 1){
			GetComponent<AudioSource>().PlayOneShot(Butt);
			UI.button = null;
			UI.butt = 0;
			screenFader.fadeState = ScreenFader.FadeState.In;
			path = 100;
			PlayerPrefs.SetInt("currentLevel", 8);
		} 

		// The scene change waits for the fader to finish the fade started by a level button.
		if (screenFader.fadeState == ScreenFader.FadeState.InEnd) {
			Application.LoadLevel("Game");
		}


	}
}
