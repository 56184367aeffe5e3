/*
 * Car selection screen. Start replaces any "Music_play" object with a single "Music_intro". Update
 * shows back and next only when i_car can move, allows Play only for car 0 and shows the lock
 * otherwise, and handles the shared UI button state. FixedUpdate keeps only the chosen car active.
 * After Play starts the fade-in, Screen3 loads once the fader reaches InEnd.
 */
using UnityEngine;

public class Screen2 : MonoBehaviour {

    public AudioClip Butt;
    public ScreenFader screenFader;
    
    public Camera GUICam;

    public GameObject[] car;
    public int i_car;
    public GameObject next;
    public GameObject back;
    float rot;
    public GameObject play;
    public GameObject car_lock;

    void Start()
    {
        rot = 90;

        GameObject music = GameObject.Find("Music_play");

        if (music != null)
        {
            Destroy(music);
        }

        // Looking the intro music up by name first means no second instance is created while one
        // exists.
        music = GameObject.Find("Music_intro");

        if (music == null)
        {
            music = (GameObject)Instantiate(Resources.Load("Music_intro", typeof(GameObject)));
            music.transform.position = Vector3.zero;
            music.name = "Music_intro";
        }
        
        
    }

    void LateUpdate()
    {
        UI.ButtonPick(GUICam, 1);
    }

    void FixedUpdate()
    {
        //показ выбранной машины
        for (int i = 0; i < car.Length; i++)
        {
            if (i == i_car)
            {
                if (!car[i].activeSelf)
                {
                    car[i].SetActive(true);
                }
            }
            else
            {
                // Non-selected cars are switched off every step whatever their current state.
                car[i].SetActive(false);
            }
        
        }
    }

	void Update () 
    {
        UI.ButtonPick(GUICam, 0);

        // Hiding back at index 0 and next at the last index is what keeps i_car in range; the
        // press handlers below do not clamp it.
        if (i_car == 0)
        {
            if (back.activeSelf)
                back.SetActive(false);
        }
        else if (!back.activeSelf)
            back.SetActive(true);

        if (i_car == car.Length-1)
        {
            if (next.activeSelf)
                next.SetActive(false);
        }
        else if (!next.activeSelf)
            next.SetActive(true);
        
        // Every car past index 0 is shown locked and cannot start the game.
        if (i_car > 0)
        {
            if (play.activeSelf)
                play.SetActive(false);

            if (!car_lock.activeSelf)
                car_lock.SetActive(true);   
        }
        else
        {
            if (!play.activeSelf)
                play.SetActive(true);

            if (car_lock.activeSelf)
                car_lock.SetActive(false);    
        }
        

        if (UI.button == "Play" && UI.butt == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(Butt);
            UI.button = null;
            UI.butt = 0;
            screenFader.fadeState = ScreenFader.FadeState.In;
        }

        if (UI.button == "next" && UI.butt == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(Butt);
            UI.button = null;
            UI.butt = 0;
            i_car++;
            
        }
        if (UI.button == "back" && UI.butt == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(Butt);
            UI.button = null;
            UI.butt = 0;
            i_car--;
        }
        


        // No press flag gates this, so reaching InEnd from any cause loads Screen3.
        if (screenFader.fadeState == ScreenFader.FadeState.InEnd)
        {
            Application.LoadLevel("Screen3");
        }
	}
}
