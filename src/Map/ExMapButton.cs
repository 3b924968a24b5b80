/*
 * Map button: an open button resets Game.ID and loads scene id, while a closed one shows a
 * two-line message through MainUI instead.
 */
using UnityEngine;

public class ExMapButton : MonoBehaviour {

	public MainUI ui;
	public bool open;
	public int id;

	public void Awake()
	{
		// In chapter 5, only the button with id 9 stays open.
		if(Game.ch == 5)
		{
			open = false;
			if(id == 9)open = true;
		}
	}
	
	public void OnMouseUpAsButton () {
		if(open)
		{
			Game.ID = 0;
			StartCoroutine(Game.screen().FadeAndLoad(id));
		}
		else 
		{
			Game.ID = 0;
			ui.gameObject.SetActive(true);
			if (Game.ch == 4) ui.st = new string[]{"肉塊找到，兇手找到，布丁......","/H"};
			else  ui.st = new string[]{"先回房間整理情報吧。","/H"};
			ui.Talk();
		}
	}
}
