/*
 * Chapter 6 script: when Game.ID is at least 3 it brightens the map sprite at start, and it
 * supplies this chapter's story lines along with the Branch and Play methods.
 */
using UnityEngine;
using System.Collections;

public class CH6 : Chapter {

	public SpriteRenderer map;

	public GameObject sound;

	public override void Start () 
	{
		if (Game.ID >= 3)
		{
			StartCoroutine (Fade ());
		}
	}

	public override void AddStory ()
	{
		story = new string[] {
			"這什麼噁心的東西?",
			"這就是臭肥宅(哥哥)說的嗎?",
			"(踢)",
			"/@Fade",
			"/W1.5",
			"嘖，好不容易找到兇手。",
			"結果，死、了?",
			"爛透了。" ,
			"臭狗，看什麼看?",
			"/&6-1",

			"#6-A", "/@Play",
			"嗯....",
			"你的晚餐也不用吃了。",
			"快把那塊爛肉吃下去。",
			"(塞)",
			"狗:嗚...嗚...。",
			"好啦，布丁的仇我也報了。",
			"結果我還是得自己掏錢買布丁嗎。",
			"臭狗走，好心帶你散步。","/E2",

			"#6-B", "/@-Branch",
			"#6-Dead",  "/E3",
			"#6-2", "/@Play",
			"算了，沒勁...",
			"反正「她」也夠慘了。",
			"結果我還是得自己掏錢買布丁嗎。",
			"臭狗走，好心帶你散步。",
			"肉塊?:...呼...呼...","/E4",
		};
	}

	public virtual void Branch()
	{
		// Chooses the label from Game.deadEnd; both names match the '#6-Dead' and '#6-2' entries
		// in the story.
		Game.ui().Talk(Game.deadEnd?"6-Dead":"6-2");
	}

	public virtual IEnumerator Fade()
	{
		while(true)
		{
			// Adds 0.01 to red, green and blue each frame and leaves alpha unchanged; starting
			// from r = 0.5 this takes about 50 frames.
			map.color += new Color(1,1,1,0) * 0.01f;
			if(map.color.r>=1)yield break;
			yield return null;
		}
	}

	public virtual void Play ()
	{
		// Keeps the sound object when the next scene loads, so its playback continues.
		DontDestroyOnLoad (sound);
		sound.GetComponent<AudioSource>().Play ();
	}
}
