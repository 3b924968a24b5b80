/*
 * On click, resets Game.ID and fades into the DogHouse scene.
 */
using UnityEngine;

public class MapBtnDogHouse : MonoBehaviour {

	public void OnMouseUpAsButton () {
		Game.ID = 0;
		StartCoroutine(Game.screen().FadeAndLoad("DogHouse"));
	}
}
