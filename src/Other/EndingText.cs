/*
 * Click-driven ending text: OnMouseDown calls Next and advances ID only while tPrint is clear. The
 * FadeIn and Print coroutines keep tPrint set until a character sprite has faded in or a line has
 * been typed out.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class EndingText : MonoBehaviour {

	public string[] article;
	int ID;
	string fullText;
	int subID;
	public Text textBlock;
	public SpriteRenderer[] chara;
	public Animation ani;
	bool tPrint;

	public void Awake () {
		article = new string[] { 
		"死兔崽子，果然知情了。",
		"好啦~好啦~又解決一個麻煩了。",
		"少了二個開銷，我覺得肩膀上擔子少很多，哈哈哈哈哈。",
		"這樣我耳根子也清淨許多了，哼哼。", "@0",
		":0貴婦本該就這樣清淨又優雅~","@1",
		":1賀拉，謀代誌阿，拎揪。        <color=#3366cc>譯#好啦，沒事了，喝酒。",
		":0貴婦的優雅，和粗鄙的酒沾不上邊的。","#", string.Empty
		};
	}

	public void OnMouseDown()
	{
		if(!tPrint)
		{
			Next();
			ID++;
		}
	}

	public IEnumerator FadeIn(int i)
	{
		tPrint = true;
		while(tPrint)
		{
			// At 0.015 per frame, a fully transparent sprite needs about 67 frames.
			chara[i].color += new Color(0,0,0,0.015f);
			if(chara[i].color.a >= 1)
				tPrint = false;
			yield return null;
		}
	}

	public IEnumerator Print () {
		// WaitForSeconds(0) still yields one frame, so one character appears per frame; subID
		// counts finished lines until StopPrint sets it back to zero.
		for(int i = 0;i< fullText.Length;i++)
		{
			textBlock.text = textBlock.text + fullText[i];
			yield return new WaitForSeconds(0);
		}
		subID++;
		tPrint = false;
	}

	public void StopPrint()
	{
		tPrint = false;
		subID = 0;
	}
}
