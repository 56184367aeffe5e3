/*
 * Title screen. Pressing "play_bt" plays the click and clears the shared UI button state. It then
 * starts a fade-in, and scene Screen3 loads once the fader reports InEnd.
 */
using UnityEngine;

public class Screen1 : MonoBehaviour
{
    public AudioClip Butt;
    public ScreenFader screenFader;
    public Camera GUICam;
    bool play;


    void Start()
    {

    }

    void LateUpdate()
    {
        UI.ButtonPick(GUICam, 1);
    }

    void Update()
    {
        UI.ButtonPick(GUICam, 0);
        if (UI.button == "play_bt" && UI.butt == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(Butt);
            UI.button = null;
            UI.butt = 0;
            // play gates the load, so a fader already at InEnd cannot switch scenes before the
            // button is pressed.
            play = true;
            screenFader.fadeState = ScreenFader.FadeState.In;
        }

        if (screenFader.fadeState == ScreenFader.FadeState.InEnd && play)
        {
            Application.LoadLevel("Screen3");
        }
    }
}
