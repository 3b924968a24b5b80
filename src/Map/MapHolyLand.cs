/*
 * Shows sprite sp in place of the default one while in chapter 5.
 */
using UnityEngine;

public class MapHolyLand : MonoBehaviour {

	public Sprite sp;
	public void Start() 
	{
		if (Game.ch == 5)GetComponent<SpriteRenderer>().sprite = sp;
	}
}
