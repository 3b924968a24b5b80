/*
 * Chapter button whose sprite follows progress; clicking an unlocked one resets Game.ID and loads
 * scene id + 2, so id 1 loads scene 3.
 */
using UnityEngine;

public class MapButton : MonoBehaviour {

	public int id;

	public MapState mode;
	
	public Sprite[] states;

	public void Start () {
		// Chapters before the current one become Complete, the current one becomes Incomplete, and
		// later ones keep the inspector value; mode is then used as the index into states.
		if(Game.ch > id)mode = MapState.Complete;
		else if (Game.ch == id)mode = MapState.Incomplete;
		GetComponent<SpriteRenderer>().sprite = states[(int)mode];
	}
	
	public void OnMouseUpAsButton () {
		if(mode == MapState.Lock)return;
		Game.ID = 0;
		StartCoroutine(Game.screen().FadeAndLoad(id+2));
	}
}
