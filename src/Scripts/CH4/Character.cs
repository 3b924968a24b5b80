/*
 * Character sprite that moves its alpha by speed every frame, clamped to 0–1. Trans and Black each
 * spawn a copy showing the trans or black sprite while this one runs Die. Die untags the object,
 * makes speed negative so it fades out, and destroys it after 2.5 seconds. At 0.03 per frame a
 * full fade takes about 34 frames.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Character : MonoBehaviour
{
	public Sprite trans, black;
	private float speed;
	private SpriteRenderer image;

	public Character() {
		speed=0.03f;
	}

	public virtual void Awake() 
	{
		image=GetComponentInChildren<SpriteRenderer>();
		image.color=new Color(image.color.r, image.color.g, image.color.b, 0);
	}

	public virtual void Update()
	{
		image.color=new Color(image.color.r, image.color.g, image.color.b, image.color.a+speed);
		image.color=new Color(image.color.r, image.color.g, image.color.b, Mathf.Clamp01(image.color.a));
	}

	public virtual void Bright(bool b)
	{
		// Sets a tint of full brightness or 0.2 grey while keeping the current alpha.
		float v=b? 1: 0.2f;
		image.color=new Color(v, v, v, image.color.a);
	}

	public virtual void Trans()
	{
		Character par=((GameObject)Instantiate(gameObject)).GetComponent<Character>();
		par.GetComponentInChildren<SpriteRenderer>().sprite=trans;
		StartCoroutine(Die());
	}

	public virtual void SetTransSprite() {
		image.sprite=trans;
	}

	public virtual void Black()
	{
		Character par=((GameObject)Instantiate(gameObject)).GetComponent<Character>();
		par.GetComponentInChildren<SpriteRenderer>().sprite=black;
		StartCoroutine(Die());
	}

	public virtual IEnumerator Die()
	{
		gameObject.tag="Untagged";
		speed*=-1;	
		yield return new WaitForSeconds(2.5f);
		Destroy(gameObject);
	}
}
