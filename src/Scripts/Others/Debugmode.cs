/*
 * A click sends the DebugMode message to object b.
 */
using UnityEngine;

[System.Serializable]
public class Debugmode : MonoBehaviour
{
	public GameObject b;

	public virtual void OnMouseDown(){
		b.SendMessage("DebugMode");
	}
}
