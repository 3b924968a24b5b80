/*
 * Click-driven slideshow: each left click seen in Update calls Next, which reads the next story
 * entry. A '-' crossfades the sprite to the next image. 'E' crossfades, adds the Staff scene and
 * removes this component. Any other entry is written into the first empty child Text and faded in.
 * While t_fade or t_tFade is set, Next ignores clicks, and both coroutines share the step field a.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CHSP : MonoBehaviour {
	
	public SpriteRenderer sprite;
	public Sprite[] image;
	string[] story;
	int ID;
	int imgID;

	float a;
	bool t_fade;
	bool t_tFade;

	public CHSP()
	{
		a = 1;
	}

	public void Start () {
		// Writes 1 under the 'Over' key in PlayerPrefs as soon as the scene starts.
		PlayerPrefs.SetInt ("Over", 1);
	}

	public void Update () {
		if(Input.GetMouseButtonDown(0))
			Next();
	}

	public void Next()
	{
		if(t_fade || t_tFade)return;
		string text = story[ID];
		if(text == "-") StartCoroutine(CrossFade());
		else if (text == "E")
		{
			StartCoroutine(CrossFade());
			Application.LoadLevelAdditive("Staff");
			Destroy(this);
		}
		else
		{
			// An entry made only of spaces still counts as text and fills a slot; if no child Text
			// is empty, the entry is dropped but ID still advances.
			Text[] t = GetComponentsInChildren<Text>();
			for(int i = 0;i < t.Length;i++)
			{
				if(t[i].text == string.Empty)
				{
					t[i].text = text;
					StartCoroutine(FadeInText(t[i]));
					break;
				}
			}
		}
		ID++;
	}

	public IEnumerator CrossFade()
	{
		// Alpha falls by 0.0125 per frame, so it takes 80 frames to reach 0 and 80 more to return
		// to 1.
		a = 0.0125f;
		t_fade = true;
		while(t_fade) 
		{
			sprite.color -= new Color (0, 0, 0, a);
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, Mathf.Clamp01(sprite.color.a));
			// Clamp01 makes alpha land exactly on 0 and 1, which is why these exact comparisons
			// are reached.
			if (sprite.color.a == 0) 
			{
				sprite.sprite = image [imgID];
				imgID++;
				// Flipping the sign turns the subtraction above into an increase, so the new image
				// fades back in.
				a *= -1;
				Text[] t = GetComponentsInChildren<Text> ();
				for (int i = 0; i < t.Length; i++)
				{
					t [i].text = string.Empty;
				}
			}
			// Uses the same signed step, so text alpha drops together with the old image.
			FadeOutText();
			if(sprite.color.a == 1) 
			{
				Text[] t = GetComponentsInChildren<Text> ();
				for(int i = 0;i < t.Length;i++)
				{
					// Texts are reset to transparent so the next FadeInText starts from alpha 0.
					t [i].color = new Color (t [i].color.r, t [i].color.g, t [i].color.b, 0);
				}
				t_fade = false;
			}
			yield return null;
		}
	}

	public IEnumerator FadeInText(Text t)
 	{
		// Overwrites the shared step; no crossfade runs at the same time because Next refuses
		// clicks during one.
		a = 0.0125f;
		t_tFade = true;
		while(t_tFade)
		{
			t.color += new Color (0, 0, 0, a);
			t.color = new Color (t.color.r, t.color.g, t.color.b, Mathf.Clamp01(t.color.a));
			if(t.color.a == 1)t_tFade = false;
			yield return null;
		}
	}

	public void FadeOutText()
	{
		Text[] t = GetComponentsInChildren<Text> ();
		for(int i = 0;i < t.Length;i++)
		{
			t[i].color -= new Color (0, 0, 0, a);
			t[i].color = new Color (t[i].color.r, t[i].color.g, t[i].color.b, Mathf.Clamp01(t[i].color.a));
		}
	}

	public void Awake () {
		// Filled in Awake so it exists before the first click. Every '-' and the final 'E' consume
		// one entry of image, so image must have at least that many entries.
		story = new string[] { "-",
			"「媽媽，好了沒？」",
			"「身為一位貴婦外出也要優雅的準備。」",
			"一早，和媽媽一起出門。","-",
			
			"「這件衣服真不錯，貴婦就是要這麼穿。」",
			"媽媽盯著店裡的衣服自言自語。",
			"我和往常一樣在一邊閒逛等她。",
			"-",

			"「叭－！叭－－－！！！」",
			"忽然間，出現了一輛車。",
			"-",
			"眼前變得一片黑。",
			"-",

			"頭很痛...隱約聽到了爸爸和媽媽的吵架聲。",
			"「哪個傢伙不長眼睛啊!沒看到拎北要闖紅燈嗎!」",
			"「我操...!哪個沒水準的害我這貴婦罵粗話!」",
			"「安納，丟系拎北拉!」",
			"「快快帶上車!!別讓閒人看戲!!貴婦可禁不起流言蜚語呢!」",
			"-",
			"「先擺著藏好，這、這種事可不能讓鄰居們知道啊，會丟貴婦的臉的。」",
			"「應該也死了，不用送醫吧...那拎北要出門去洗車了。」",
			"-",
			"-",

			"從什麼時候開始的呢?",
			"媽媽的揮霍無度",
			"爸爸的酗酒逃避",
			"大哥的足不出戶",
			"以及...變得只在乎自己所愛之物的那個人",
			"              ",
			"精神不穩定卻依舊維持表面假象的他們，就像隨時會爆發的炸彈。",
			"-",

			"所以把刀，藏在花後面。",
			"隨身攜帶，以防萬一。",

			"-",
			"「這件衣服真不錯，貴婦就是要這麼穿。」",
			"身旁的人一如既往地陷入自己的世界，被拋在一旁已經是常態。",
			"只能在路旁閒逛，等待她妄想結束的那刻。",
			"-",
			"「叭－！叭－－－！！！」",
			"聽到喇叭聲，轉頭一看。",
			"眼前出現了一輛車...和駕駛座上熟悉的臉孔。",
			"伴隨著淡淡的酒臭，世界變得一片黑。",
			"-",
			"「沒撞死人啊，她就只是個肉塊，哈哈哈哈。」",
			"「那這肉塊該怎麼辦呢?   來配酒吃掉好了。」", 
			"「怎可以吃這種東西?給狗吃還差不多!",
			"麻煩都解決了，是不是?貴婦就該如此聰明，呵。」",
			"「不錯喔。就這樣決定吧。」",
			"....................................",
			"頭...好痛，身體也好痛......",
			"車上聽到他們想毀屍滅跡的事。",
			"會被殺掉會被殺掉會被殺掉",
			"在找到時機求教前只能先繼續裝死了。",
			"-",
			"「讓鄰居們知道，會丟貴婦的臉的。」",
			"「應該也死了，不用送醫吧。」",
			"....................................",
			"都離開了嗎?離開了嗎?",
			"肚子好餓，偷偷出去再躲回來不會被發現吧。",
			"-",
			"好餓好餓好餓好餓好餓好餓",
			"好餓好餓好餓好餓好餓好餓",
			"好餓好餓好餓好餓好餓好餓",
			"-",
			"好餓好餓好餓好餓好餓好餓",
			"好餓好餓好餓好餓好餓好餓",
			"好餓好餓好餓........................",
			"........................ .......................",
			"-",
			"........................ .......................",
			"-",
			"嘖，好不容易找到兇手。",
			"結果，死、了?",
			"爛透了。" ,
			
			"-",
			"-",
			"－居然要讓狗把我吃掉?...",
			"-",
			"「你、你們...才該...呵呵呵.......",
			"呵...呵呵呵呵......",
			"才...該...去...死............」",
			"-",
			"－不會讓你們得逞的",
			"-",
			"－我會拼命，拚死命活下去!",
			"拿出了藏在花後的刀",
			"-",
			"-",
			"－活下來的話，能回到過去嗎?",
			"-",
			"－過去大家牽著手，還有一起吃布丁的日子。",
			"-",
			"-",
			

			"E" };
	}
}
