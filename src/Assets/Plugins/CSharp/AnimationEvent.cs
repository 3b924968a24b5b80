/*
 * Plays the object's clip on click, resuming from the time Stop saved; End increments Game.ID and
 * calls Talk, while Over destroys the object.
 */
using UnityEngine;

public class AnimationEvent : MonoBehaviour {
	private	float		t;
	private	Animation	anim;

	public	void	Awake() {
		anim = GetComponent<Animation>();
	}
	public	void	OnMouseDown() {
		if (anim.isPlaying)
			return;
		anim[anim.clip.name].time = t;
		anim.Play();
	}
	public	void	Stop() {
		t = anim[anim.clip.name].time;
		anim.Stop();
	}
	public	void	End() {
		Game.ID ++;
		Game.ui().Talk();
	}
	public	void	Over() {
		Destroy(gameObject);
	}
}
