/*
 * Runs a level session. Awake reads currentLevel from PlayerPrefs, defaulting to 1, then sets the
 * countdown and destroys prisoner objects the level does not use. Start resets flags, hides menus
 * and replaces intro music with a single "Music_play" object. LateUpdate waits ten frames, then
 * shows by_auto_btn and fades the screen out. Update polls UI input and, while unpaused, ticks the
 * timer each second and checks win or loss. While paused it handles menu buttons, and it loads
 * scenes either directly or when the fader reaches InEnd.
 */
using UnityEngine;

public class Control : MonoBehaviour {
	public AudioClip Butt;
	int start = 0;
	public Camera GUICam;

	public Cam my_camera;
	public TextMesh txtmesh;
	public GameObject busted_menu;
	public GameObject first_start;
	public GameObject win_menu;
	public GameObject end_menu;
	public GameObject pause_menu;
	public bool Pause = false;
	public bool Quit = false;
	public bool Replay = false;
	public bool Next = false;
	public ScreenFader screenFader;
	public GameObject by_auto_btn;
	public GameObject move_btn;
	public GameObject life_bar;

	public Transform start_point;
	public Transform view_point;


	public int currentLevel;
	public int prisoners;
	public TextMesh txttimer;
	public int timer;
	public float ft = 0;
	public GameObject[] goPrisoners;

	// Use this for initialization
	void Awake () {
		if (PlayerPrefs.HasKey ("currentLevel")) {
						currentLevel = PlayerPrefs.GetInt ("currentLevel");
				} else {	
						PlayerPrefs.SetInt ("currentLevel", 1);
						currentLevel = PlayerPrefs.GetInt ("currentLevel");
				}
		// The goal shown equals the level number, matching the win test prisoners >= currentLevel.
		txtmesh.text = "PRISONERS: " + prisoners + "/" + currentLevel;
		//timer
		if (currentLevel == 1) {
						timer = 70;
			Destroy(goPrisoners[1]);
			Destroy(goPrisoners[2]);
			Destroy(goPrisoners[3]);
		Destroy(goPrisoners[4]);
						Destroy(goPrisoners[5]);
				}else if (currentLevel == 2) {
						timer = 60;
			Destroy(goPrisoners[0]);
			Destroy(goPrisoners[2]);
			Destroy(goPrisoners[3]);
						Destroy(goPrisoners[5]);
				}else if (currentLevel == 3) {
						timer = 50;
			Destroy(goPrisoners[1]);
			Destroy(goPrisoners[2]);
						Destroy(goPrisoners[4]);
				}else if (currentLevel == 4) {
			timer = 40;
			Destroy(goPrisoners[1]);
			Destroy(goPrisoners[2]);
		}else if (currentLevel == 5) {
			timer = 40;
			Destroy(goPrisoners[3]);
		}else if (currentLevel == 6) {
						timer = 40;
		}else if (currentLevel == 7) {
			timer = 40;
		}else if (currentLevel == 8) {
			timer = 40;
		}
	


	}	
	void Start () {		
		//for start
				start = 0;
				Quit = false;
				Next = false;
				Replay = false;
				Pause = false;
		end_menu.SetActive(false);
		pause_menu.SetActive(false);
		by_auto_btn.SetActive(false);
		GameObject music = GameObject.Find("Music_intro");
		if (music != null) {
			Destroy(music);
		}
		music = GameObject.Find("Music_play");
		if (music==null) {
			music = Instantiate(Resources.Load("Music_play", typeof(GameObject))) as GameObject;
			music.transform.position = Vector3.zero;
			music.name = "Music_play";
		}

	}
	void LateUpdate () {
		// Mode 1 only refreshes UI.x and UI.y from the mouse. Press and release tracking happens
		// in Update's mode 0 call.
		UI.ButtonPick (GUICam, 1);

		// start counts frames to 10. The block runs once, then start is 11 and neither branch runs
		// again.
		if (start == 10) {				
						GetComponent<AudioSource>().PlayOneShot(Butt);

						by_auto_btn.SetActive(true);
			start++;
			// On Screen3.path 1 the game pauses behind the first_start panel until its button is
			// released.
			if (Screen3.path == 1) {
				Pause = true;
				Time.timeScale = 0;
				first_start.SetActive(true);
			}
			screenFader.fadeState = ScreenFader.FadeState.Out;
		} else if (start < 10) {
						start++;
				}

	}	
	// Update is called once per frame
	void Update () {
		UI.ButtonPick (GUICam, 0);

		if (Pause == false) {
						// About one frame in 250 plays the dog sound.
						if (Random.Range (0, 250) == 45) {
								GameObject.Find ("soundDogFight").GetComponent<AudioSource>().Play ();
						}
						ft += Time.deltaTime;
						// Each tick resets ft to 0 and drops the remainder. Timer 70 becomes 69 on
						// the first tick and shows "1:09", with the zero padding seconds below 10.
						if (ft > 1) {
								ft = 0;
								timer = timer - 1;
								int seconds = timer % 60;
								if (seconds < 10) {
										txttimer.text = "TIME:   " + timer / 60 + ":0" + seconds;
								}else{
						txttimer.text = "TIME:   " + timer/ 60 + ":" + seconds;
						}

								// Win raises currentLevel and stores it only under openedLevel, unless
								// a higher level is open already. The currentLevel key is not written here.
								if (prisoners >= currentLevel) { //WIN
										Pause = true;
										Time.timeScale = 0;
										currentLevel++;
										PlayerPrefs.SetInt ("openedLevel", Mathf.Max (currentLevel, PlayerPrefs.GetInt ("openedLevel")));
										Debug.Log ("WINWIN");
										win_menu.SetActive (true);
								}
								// The loss shows one tick after the display reached 0:00.
								if (timer < 0) {
										txttimer.text = "TIME:   00:00";
										Pause = true;
										Time.timeScale = 0;
										end_menu.SetActive (true);
								}
						}
		// move_btn is visible only while unpaused.
		if (move_btn.activeSelf == false) {
			move_btn.SetActive(true);
		}
		foreach(Touch touch in Input.touches){
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled){
				RaycastHit hit;
				Ray ray = GUICam.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, -100.0f));
				Physics.Raycast(ray, out hit);
			}
		}
				//pause
						if(UI.button == "pause_btn" && UI.butt == 1) {
								GetComponent<AudioSource>().PlayOneShot(Butt);
				UI.button = null;
				UI.butt =0;
				Pause = true;
				Time.timeScale = 0;
								
				pause_menu.SetActive (true);
				Debug.Log ("BTN PAUSE");
						}

		}else {
			if(move_btn.activeSelf == true) {
				move_btn.SetActive(false);
			}
			//next play
			if(UI.button == "next_play_btn" && UI.butt == 1) { GetComponent<AudioSource>().PlayOneShot(Butt);
				UI.button = null;
				UI.butt =0;

				Next = true;
				Time.timeScale = 1;
				screenFader.fadeState = ScreenFader.FadeState.In;
				Debug.Log ("BTN NEXTPLAY");
				Application.LoadLevel("Screen3");	
			}
			//busted
			if(UI.button == "Busted_menu" && UI.butt == 1) { GetComponent<AudioSource>().PlayOneShot(Butt);
				UI.button = null;
				UI.butt =0;
				Pause = false;
				Time.timeScale = 1;
				busted_menu.SetActive (false);
				Debug.Log ("BTN BUSTED");
			}
			//first start
			if(UI.button == "First_start" && UI.butt == 1) { GetComponent<AudioSource>().PlayOneShot(Butt);
				UI.button = null;
				UI.butt =0;
				Pause = false;
				Time.timeScale = 1;
				first_start.SetActive (false);
				Debug.Log ("BTN FIRSTSTRT");
			}
			//play
			if(UI.button == "play_btn" && UI.butt == 1) { GetComponent<AudioSource>().PlayOneShot(Butt);
				UI.button = null;
				UI.butt =0;
				Pause = false;
				Time.timeScale = 1;
				pause_menu.SetActive (false);
				end_menu.SetActive (false);
				Debug.Log ("BTN PLAY");
			}
			//restart
			if(UI.button == "replay_btn" && UI.butt == 1) { GetComponent<AudioSource>().PlayOneShot(Butt);
				UI.button = null;
				UI.butt =0;
				
				Replay = true;
				Time.timeScale = 1;
				screenFader.fadeState = ScreenFader.FadeState.In;
				Debug.Log ("BTN REPLAY");
				Application.LoadLevel("Game");					
			}
			//exit
			if(UI.button == "exit_btn" && UI.butt == 1) { GetComponent<AudioSource>().PlayOneShot(Butt);
				UI.button = null;
				UI.butt =0;
				Quit = true;
				Time.timeScale = 1;
				screenFader.fadeState = ScreenFader.FadeState.In;
				Debug.Log ("BTN EXIT");
				Application.LoadLevel("Screen1");											
			}

		}
		// Once the fade-in finishes, the first set flag picks the scene in the order Replay, Quit,
		// Next. Next advances Screen3.path from 1 to 2 to 100 before reloading Game.
		if (screenFader.fadeState == ScreenFader.FadeState.InEnd) {
			if(Replay == true) {
				Replay = false;
				Debug.Log ("BTN LEVEL");
				Application.LoadLevel("Game");					
			}else if (Quit == true){
				Quit = false;
				Debug.Log ("BTN SCREEN");
				Application.LoadLevel("Screen3");	
			}else if (Next == true){
				Next = false;
				if (Screen3.path == 1) {
						Screen3.path = 2;
				} else if (Screen3.path == 2) {
						Screen3.path = 100;
				} 
				Debug.Log ("BTN LEVEL");
				Application.LoadLevel("Game");					
			}
			
		}
	}
	
			
}
