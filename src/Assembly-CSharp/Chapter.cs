/*
 * Base for chapter scripts: Awake calls the overridable AddStory and hands the resulting story
 * array to MainUI. The spawn helpers instantiate prefabs picked by index from the inspector
 * arrays. The empty virtual methods are hooks that subclasses may override.
 */
using UnityEngine;
using System.Collections;

public class Chapter : MonoBehaviour
{
	public GameObject chara;
	public GameObject[] objs;
	public Sprite[] imgs;
	public Sprite[] cgSprite;
	public string[] story;
	public GameObject cg;
	public GameObject img;

	public string N;

	public Chapter()
	{
		N = "媽";
	}

	public virtual void Awake()
	{
		AddStory ();
		Game.ui().st = story;
	}

	public virtual void AddCharacter()
	{
		Instantiate (chara);
	}

	public virtual void AddCharacter(bool black)
	{
		GameObject obj = (GameObject)Instantiate (chara);
		// Calls SetTransSprite on the new Character right after it is created.
		obj.GetComponent<Character>().SetTransSprite();
	}

	public virtual void SpawnObj(int i)
	{
		Instantiate (objs [i]);
	} 

	public virtual void SpawnCG(int i)
	{
		GameObject obj = (GameObject)Instantiate (cg);
		CGGroup cgs = obj.GetComponent<CGGroup>();
		// The index i must be valid for cgSprite, just as it must be for objs and imgs in the
		// other helpers.
		cgs.Init(cgSprite[i]);
	}

	public virtual void SpawnImage(int i)
	{
		GameObject obj = (GameObject)Instantiate (img);
		SpriteRenderer image = obj.GetComponentInChildren<SpriteRenderer> ();
		image.sprite = imgs [i];
	}

	public virtual void AddStory(){}

	public virtual void SetTag(string s){}

	public virtual void Start(){}

	public virtual void End(){}

	public virtual void Coll(){}

	public virtual void Background(){}

	public virtual void Dead(){}

	public virtual IEnumerator Black(){ yield break; }
}
