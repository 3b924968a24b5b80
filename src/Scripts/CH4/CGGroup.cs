/*
 * Clickable image that starts fully transparent and gets its sprite from Init. The first click
 * plays its fade-in animation backwards, then after 2.5 seconds increments Game.ID, resumes talk,
 * switches the character and destroys itself.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CGGroup : MonoBehaviour
{
	private bool die;

	public virtual void Awake() 
	{
		GetComponent<SpriteRenderer>().color=new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0);
	}
	
	public virtual void Init(Sprite sp) 
	{
		GetComponent<SpriteRenderer>().sprite=sp;
	}

	public virtual void OnMouseDown()
	{
		if (die) {return;}
		// Speed -1 starting from normalizedTime 1 plays CGFadeIn from its end back to its start.
		GetComponent<Animation>()["CGFadeIn"].speed=-1;
		GetComponent<Animation>()["CGFadeIn"].normalizedTime=1;
		GetComponent<Animation>().Play();
		die=true;
		StartCoroutine(Die());
	}

	public virtual IEnumerator Die()
	{
		yield return new WaitForSeconds(2.5f);
		Game.ID++;
		Game.ui().Talk();
		Game.chara().Trans();
		Destroy(gameObject);
	}
}
