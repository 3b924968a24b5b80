/*
 * At start, resets Game.ID and shows a message whose text depends on whether this is chapter 4; in
 * any other chapter it also swaps btn to sprite sp.
 */
using UnityEngine;

public class ExMapEvent : MonoBehaviour {

	public MainUI ui;
	public SpriteRenderer btn;
	public Sprite sp;
	
	public void Start () {
		Game.ID = 0;
		ui.gameObject.SetActive(true);
		if (Game.ch == 4) ui.st = new string[]{"肉塊找到，兇手找到，布丁......","/H"};
		else 
		{
			ui.st = new string[]{"先回房間整理情報吧。","/H"};
			Change ();
		}
		ui.Talk();
	}

	public void Change()
	{
		btn.sprite = sp;
	}
}
