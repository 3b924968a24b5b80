/*
 * Copies static game state into sav and stores it as JSON under the PlayerPrefs key "Save", and
 * Load reverses the copy. PreLoad only fills sav, LoadEx resets the statics without reading a
 * save, and Shift+Q deletes every PlayerPrefs key and reloads scene 0.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour {
	public	SaveGame	sav = new SaveGame();

	public	void	Update () {
		if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.Q))
			DeleteAndReload();
	}
	public	void	Save() {										// 储存进度
		// mapName is written here but Load does not copy it back; callers read sav.mapName to pick
		// the scene.
		sav.mapName = Application.loadedLevelName;
		sav.ID = Game.ID;

		sav.chapter = Game.ch;
		sav.deadEnd = Game.deadEnd;

		sav.firstCH1 = CH1.first;
		sav.tag1 = CH1.T;
		sav.tag2 = CH2.T;
		sav.tag3 = CH3.T;
		sav.coll1 = CH1.collapse;
		sav.coll2 = CH2.collapse;
		sav.roomBG = CH3.bg;

		PlayerPrefs.SetString("Save", JsonUtility.ToJson(sav));
		PlayerPrefs.Save();
	}
	public	void	SaveEnding() {									// 储存结局
		// The ending is stored under its own key, outside the JSON save.
		PlayerPrefs.SetInt("Ending", Game.ending);
	}

	public	void	Load() {										// 载入进度
		JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString("Save"), sav);
		
		Game.ID = sav.ID;
		Game.ch = sav.chapter;
		Game.deadEnd = sav.deadEnd;
		
		CH1.first = sav.firstCH1;
		CH1.T = sav.tag1;
		CH1.collapse = sav.coll1;
		CH2.T = sav.tag2;
		CH2.collapse = sav.coll2;
		CH3.T = sav.tag3;
		CH3.bg = sav.roomBG;
	}
	public	void	LoadEnding() {									// 载入结局
		Game.ending = PlayerPrefs.GetInt("Ending");
	}

	public	void	PreLoad() {
		JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString("Save"), sav);
	}

	public	void	DeleteAndReload() {
		PlayerPrefs.DeleteAll();
		Application.LoadLevel(0);
	}
	public	void	LoadEx() {
		Game.ID = 0;
		Game.ch = 4;
		Game.deadEnd = false;
		
		CH1.first = true;
		CH1.T = "";
		CH2.T = "";
		CH3.T = "";
		CH3.bg = 0;
	}
}
