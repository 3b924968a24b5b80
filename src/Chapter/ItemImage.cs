/*
 * Fades out and then destroys a sprite: alpha starts at 2 and drops 0.02 per frame, so it stays
 * above 1 for 50 frames and reaches 0 after 100.
 */
using UnityEngine;

public class ItemImage : MonoBehaviour {

	public void Start () 
	{
		Color c = GetComponent<SpriteRenderer>().color;
		c.a = 2;
		GetComponent<SpriteRenderer>().color = c;
	}

	public void Update () 
	{
		GetComponent<SpriteRenderer>().color -= new Color(0,0,0,0.02f);
		if(GetComponent<SpriteRenderer>().color.a <= 0)Destroy(this.gameObject);
	}
}
