using UnityEngine;

public class MapBtnDogHouse : MonoBehaviour {

	public void OnMouseUpAsButton () {
		StartCoroutine(Game.screen.Invoke().FadeAndLoad("DogHouse"));
	}
}
