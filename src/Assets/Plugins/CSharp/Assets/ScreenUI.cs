/*
 * Fades a full-screen black image: each frame its alpha drops by speed and is clamped to 0..1, so
 * a positive speed clears the screen and a negative speed darkens it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ScreenUI : MonoBehaviour {
	public	Image	black;

	private	float	speed = .03f;

	public	void	Start () {
		ForceFadeOut(false);
	}

	public	void	Update () {
		// The fade steps per frame, not per second, so at .03 a full fade takes about 34 frames.
		black.color -= new Color(0, 0, 0, speed);
		Color	color = black.color;
		color.a = Mathf.Clamp01(black.color.a);
		black.color = color;
	}

	public	void	FadeOut(bool b) {
		speed = Mathf.Abs(speed) * (b ? -1 : 1);
	}
	public	void	ForceFadeOut(bool b) {
		Color	color = black.color;
		color.a = b ? 0 : 1;
		black.color = color;
		speed = Mathf.Abs(speed) * (b ? -1 : 1);
	}

	public	IEnumerator	FadeAndLoad(string map) {
		FadeOut(true);
		yield return new WaitForSeconds(1.1f);
		Application.LoadLevel(map);
	}
	public	IEnumerator	FadeAndLoad(int map) {
		FadeOut(true);
		yield return new WaitForSeconds(1.1f);
		Application.LoadLevel(map);
	}

	public	void	ToggleFade() {
		speed *= -1;
	}
}
