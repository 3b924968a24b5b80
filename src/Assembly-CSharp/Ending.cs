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
			StartCoroutine(Game.screen.Invoke().FadeAndLoad(0));
			Game.save.Invoke().LoadEnding();
			Game.ending = Game.ending | (1 << ((id-1) & 31));
			Game.save.Invoke().SaveEnding();
			if(GameObject.Find ("SoundSP")) Destroy (GameObject.Find ("SoundSP"));
			enabled = false;
		}
	}
}
