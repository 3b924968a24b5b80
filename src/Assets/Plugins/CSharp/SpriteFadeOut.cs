/*
 * Lowers the sprite's alpha by 0.05 each frame and destroys the object at zero, about 20 frames
 * after it starts opaque.
 */
using UnityEngine;

public enum	MapState {Lock, Incomplete, Complete};

public class SpriteFadeOut : MonoBehaviour {
	private float speed;

	public	SpriteFadeOut () {
		speed = 0.05f;
	}
	public	void	Update () {
		GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, speed);
		if (GetComponent<SpriteRenderer>().color.a <= 0)
			Destroy(gameObject);
	}
}
