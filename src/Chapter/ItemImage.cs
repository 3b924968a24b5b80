using UnityEngine;

public class ItemImage : MonoBehaviour {

	public void Start () 
	{
		int i = 2;
		Color c = GetComponent<SpriteRenderer>().color;
		c.a = i;
		GetComponent<SpriteRenderer>().color = c;
	}

	public void Update () 
	{
		GetComponent<SpriteRenderer>().color -= new Color(0,0,0,0.02f);
		if(GetComponent<SpriteRenderer>().color.a <= 0)Destroy(this.gameObject);
	}
}
