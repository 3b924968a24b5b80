/*
 * On click, fades out and loads the SP scene.
 */
using UnityEngine;

public class GoToSP : MonoBehaviour {

	public void OnMouseUpAsButton () {
		StartCoroutine(Game.screen().FadeAndLoad("SP"));
	}
}
