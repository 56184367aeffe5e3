using UnityEngine;

/// <summary>
/// Full-screen overlay: In darkens it to opaque and then reports InEnd, Out clears it. It runs on
/// unscaled time, so it also fades while the game is paused. A scene starts dark and fades out.
/// </summary>
public class ScreenFader : MonoBehaviour {
	public enum FadeState { In, InEnd, Out }
	public FadeState fadeState = FadeState.Out;
	public float fadeSpeed = 1.5f;
	float alpha = 1;

	void Update () {
		if (fadeState == FadeState.In) {
			alpha += fadeSpeed * Time.unscaledDeltaTime;
			if (alpha >= 1) {
				alpha = 1;
				fadeState = FadeState.InEnd;
			}
		} else if (fadeState == FadeState.Out) {
			alpha = Mathf.Clamp (alpha - fadeSpeed * Time.unscaledDeltaTime, 0, 1);
		}
		GetComponent<Renderer>().material.color = new Color (0, 0, 0, alpha);
	}
}
