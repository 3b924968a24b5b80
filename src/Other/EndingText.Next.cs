/*
 * Acts on article[ID]: empty does nothing, @n starts FadeIn(n), # plays ani, other text prints,
 * with ':' lines losing two leading characters.
 */
using UnityEngine;

public partial class EndingText : MonoBehaviour {

	public void Next()
	{
		string text = article[ID];
		if(text == string.Empty) return;
		if(text[0] == '@') StartCoroutine(FadeIn(int.Parse(text.Substring(1))));
		else if(text == "#") ani.Play();
		else
		{
			fullText = text[0] == ':' ? text.Substring(2) : text;
			textBlock.text = string.Empty;
			tPrint = true;
			StartCoroutine(Print());
		}
	}
}
