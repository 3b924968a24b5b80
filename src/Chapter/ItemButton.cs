/*
 * On click, starts the dialogue at label T, spawns the image prefab showing sprite sp and removes
 * the parent object.
 */
using UnityEngine;

public class ItemButton : MonoBehaviour {
	
	public string T;
	public Sprite sp;
	public GameObject image;

	public void OnMouseUpAsButton () 
	{
		Game.ui().Talk(T);
		GameObject o = (GameObject)Instantiate(image);
		o.GetComponent<SpriteRenderer>().sprite = sp;
		Destroy(transform.parent.gameObject);
	}
}
