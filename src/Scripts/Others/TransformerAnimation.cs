/*
 * A click resumes the Transformer clip from the time Stop saved, unless it is already playing. End
 * spawns CG 0 through the chapter and destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class TransformerAnimation : MonoBehaviour
{
	private float t;
	private Animation anim;

	public virtual void Awake(){
		anim=GetComponent<Animation>();
	}

	public virtual void OnMouseDown()
	{
		if (anim.isPlaying) {return;}
		anim["Transformer"].time=t;
		anim.Play();
	}

	public virtual void Stop()
	{
		t=anim["Transformer"].time;
		anim.Stop();
	}

	public virtual void End(){
		Game.chapter().SpawnCG(0);
		Destroy(gameObject);
	}
}
