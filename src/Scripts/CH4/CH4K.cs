/*
 * Chapter that adds its character on Start and holds a short script. Black darkens the character
 * through Game.chara(), stops this object's audio and fades bg out. Dead sets Game.deadEnd.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class CH4K : Chapter
{
	public SpriteRenderer bg;

	public override void Start()
	{	
		AddCharacter(true);
	}

	public override void AddStory() { story=new string[]{

															"#1-1",					//1
															"/&4-1-A",

															"#2-2",	
															"/@Dead",
															"肉塊吃了我的布丁!",
															":...貴婦從不說這麼粗魯的詞彙。",
															"你有見到一坨會動的肉塊嗎?",
															":貴婦跟肉塊是沾不上邊的。",
															"沒用的傢伙，掰。",

															"/W1",
															"/@Black",
															"/W4",
															":...被發現了嗎?該怎麼辦呢?",
															":這種事情難不倒貴婦的，呵呵。",
															"/~4",

															"#2-3",												//3:重複對話 (默契)
															":又怎麼了?",
															"沒事，先走了。",
															":走的要有氣質，才配得上貴婦的孩子。",
															"/~4"
	};}

	/// <summary>
	/// Lowers bg alpha by 0.008 per frame until it is no longer above zero; from alpha 1 that takes
	/// 125 frames.
	/// </summary>
	public override IEnumerator Black()
	{
		Game.chara().Black();
		GetComponent<AudioSource>().Stop();
		while (bg.color.a>0)
		{
			Color c=bg.color;
			c.a-=0.008f;
			bg.color=c;
			yield return null;
		}
	}

	public override void Dead()
	{
		Game.deadEnd=true;
	}
}
