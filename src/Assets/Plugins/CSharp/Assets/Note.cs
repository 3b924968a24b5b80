/*
 * Passes the index to the current chapter's SpawnObj.
 */
using UnityEngine;

public class Note : MonoBehaviour {
	public	void	LoadObjects(int i) {
		Game.chapter().SpawnObj(i);
	}
}
