/*
 * Once the Animation stops, fades to scene 0, sets this ending's bit in the saved mask, removes
 * SoundSP and disables itself so this runs once.
 */
using UnityEngine;

public class Ending : MonoBehaviour {

	public int id;

	public Ending()
	{
		id = 1;
	}

	public void Update () 
	{
		if (!GetComponent<Animation>().isPlaying)
		{
			StartCoroutine(Game.screen().FadeAndLoad(0));
			Game.save().LoadEnding();
			// id 1 sets value 1 and id 3 sets value 4.
			Game.ending |= 1 << (id-1);
			Game.save().SaveEnding();
			if(GameObject.Find ("SoundSP")) Destroy (GameObject.Find ("SoundSP"));
			enabled = false;
		}
	}
}
