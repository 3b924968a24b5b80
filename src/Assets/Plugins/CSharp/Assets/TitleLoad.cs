/*
 * Loads save data in Awake, shows load when a save string exists, and, based on Over and Ending,
 * shows startrue or switches to TrueTitle.
 */
using UnityEngine;

public class TitleLoad : MonoBehaviour {

	public	GameObject	load;
	public	GameObject	startrue;

	public	void	Awake() {
		Game.save().PreLoad();
	}
	public	void	Start () {
		int	ending = PlayerPrefs.GetInt("Ending");
	
		if (PlayerPrefs.GetString("Save") != "")
			load.SetActive(true);
		if (PlayerPrefs.GetInt("Over") == 0 && ending >= 8)
			Application.LoadLevel("TrueTitle");
		else {
			if (ending >= 8)
				startrue.SetActive(true);
			if (ending >= 16)
				Application.LoadLevel("TrueTitle");
		}
	}
}
