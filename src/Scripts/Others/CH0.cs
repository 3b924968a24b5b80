/*
 * Title object: Start calls Game.Restart, Update copies opacity into the alpha of the child "Text"
 * each frame, and a click plays its Animation. PlaySound starts the camera's and its own audio and
 * raises its volume by 0.008 per frame until it reaches 0.15, about 19 frames from zero. Load
 * increments Game.ch and loads "1Kitchen".
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class CH0 : MonoBehaviour
{
	public float opacity;

	public virtual void Start() {
		Game.Restart();
	}

	public virtual void Update()
	{
		transform.Find("Text").GetComponent<TextMesh>().color = new Color(transform.Find("Text").GetComponent<TextMesh>().color.r, 
								transform.Find("Text").GetComponent<TextMesh>().color.g, 
								transform.Find("Text").GetComponent<TextMesh>().color.b, 
								opacity);
	}

	public virtual void PlaySound()
	{
		Camera.main.GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().Play();
		// Started by name so FadeInSound can stop itself with StopCoroutine using the same name.
		StartCoroutine("FadeInSound");
	}

	public virtual void Stop()
	{
		GetComponent<Animation>().Stop();
	}
	
	public virtual void OnMouseDown()
	{
		GetComponent<Animation>().Play();
	}

	public virtual void SetText(string t){
		transform.Find("Text").GetComponent<TextMesh>().text=t;
	}

	public virtual void Load(){
		Game.ch++;
		Application.LoadLevel("1Kitchen");
	}

	public virtual IEnumerator FadeInSound()
	{
		AudioSource au=GetComponent<AudioSource>();
		while (true)
		{
			au.volume+=0.008f;
			if (au.volume>=0.15f){
				StopCoroutine("FadeInSound");
			}
			yield return null;
		}
	}
}
