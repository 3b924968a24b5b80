/*
 * Holding E and pressing X, or holding a click for two seconds while acceleration y is at least
 * 0.9, runs LoadEx and loads ExMap.
 */
using UnityEngine;

public class GoldenFinger : MonoBehaviour {

	public	void	Update () {
		if (Input.GetKey(KeyCode.E) && Input.GetKeyDown(KeyCode.X))
			Count();
	}

	public	void	OnMouseDown() {
		if (Input.acceleration.y >= .9f)
			Invoke("Count", 2);
	}
	public	void	Count() {
		Game.save().LoadEx();
		StartCoroutine(Game.screen().FadeAndLoad("ExMap"));
	}
	public	void	DebugMode() {
		Count();
	}
	public	void	OnMouseUp() {
		CancelInvoke();
	}
}
