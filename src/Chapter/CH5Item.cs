/*
 * On click, starts the dialogue at label T through MainUI and removes the parent object.
 */
using UnityEngine;

public class CH5Item : MonoBehaviour {

	public string T;

	public void OnMouseUpAsButton () 
	{
		Game.ui().Talk(T);
		Destroy(transform.parent.gameObject);
	}
}
