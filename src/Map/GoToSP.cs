using UnityEngine;

public class GoToSP : MonoBehaviour {

	public void OnMouseUpAsButton () {
		StartCoroutine(Game.screen.Invoke().FadeAndLoad("SP"));
	}
}
