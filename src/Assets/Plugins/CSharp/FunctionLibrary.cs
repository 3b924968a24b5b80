/*
 * Button handlers that fade out and load a scene; GameLoad reads the save first so that mapName is
 * set.
 */
using UnityEngine;

public class FunctionLibrary : MonoBehaviour {
	public	void	GameStart() {
		StartCoroutine(Game.screen().FadeAndLoad("Zero"));
	}
	public	void	GameLoad() {
		Game.save().Load();
		StartCoroutine(Game.screen().FadeAndLoad(Game.save().sav.mapName));
	}

	public	void	PlayTrueScene() {
		StartCoroutine(Game.screen().FadeAndLoad("SP"));
	}
}
