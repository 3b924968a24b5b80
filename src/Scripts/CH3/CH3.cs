/*
 * Shows a chapter scene with a background that can be stepped through a sprite list, and holds
 * that chapter's dialogue script as a fixed string array. Two static fields keep state across
 * scene loads: bg is the index of the background on show, and T is a pending tag. SetTag stores
 * the tag and Start passes it to Game.ui().Talk once, then clears it. Background clones the
 * current renderer with the next image one sorting order lower and adds SpriteFadeOut to the old
 * renderer, so scene always points at the newest renderer.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CH3 : Chapter
{
	/// <summary>
	/// Static so a tag set by SetTag outlives the current instance and reaches the next Start;
	/// empty means nothing is pending.
	/// </summary>
	[System.NonSerialized]
	public static string T=string.Empty;
	/// <summary>
	/// Static index into bgImage, so a reloaded scene resumes from the background reached before.
	/// </summary>
	[System.NonSerialized]
	public static int bg;
	public Sprite[] bgImage;
	public SpriteRenderer scene;
	
	public override void Start()
	{	
		// Uses the persisted bg, not index 0, so a restart shows the last background reached.
		scene.sprite=bgImage[bg];
		// The tag is cleared after use so a later Start does not repeat the same Talk.
		if (T!=string.Empty){
			Game.ui().Talk(T);
			T=string.Empty;
		}
	}

	public override void Background(){
		// Advances and wraps the index, e.g. with four images bg goes 3 → 0; the wrap runs before
		// the sound check.
		bg++;
		if (bg==bgImage.Length){bg=0;}
		// Because the wrap runs first, the sound plays only when bgImage has more than three
		// entries.
		if (bg==3){GetComponent<AudioSource>().Play();}
		// The copy starts as a duplicate of the current background object, then gets the new
		// sprite and one lower sorting order so it draws beneath the old one.
		SpriteRenderer par=((GameObject)Instantiate(scene.gameObject)).GetComponent<SpriteRenderer>();
		par.sprite=bgImage[bg];
		par.sortingOrder--;
		scene.gameObject.AddComponent<SpriteFadeOut>();
		// From here on scene refers to the copy, so the next call clones the newest background.
		scene=par;
	}

	public override void AddStory() { story=new string[]{ "#1-1",				//1
															"這裡是哥哥的房間",
															"......",
															"(用力敲門)",
															
															"/@Background",
															":<color=#3366cc>幹、幹嘛?!",
															"你去過廚房吧，把我的布丁還我!",
															":<color=#3366cc>什、什麼廚廚、廚、廚房?!",
															"別再裝了，快把布丁吐出來!",
															":<color=#3366cc>聽、聽不懂你在說什麼啦!",
															":<color=#3366cc>我...我我我、我沒空理你!!!",
															
															"我、的、布、丁、就、是、被、你、吃、掉、的。",
															"聽懂了嗎?",
															":<color=#3366cc>不不、不是我。",
															"我已經從爸爸那邊聽來了。",
															":<color=#3366cc>聽、聽到什、什麼?",
															"你人在廚房，還用畏畏縮縮的樣子回房間。",
															"一定是把布丁吃掉後心虛了。",
															":<color=#3366cc>......",
															"你沒話講了吧?",
															
															":<color=#3366cc>都、都說不是我了!",

															"#3-A",
															
															"/&3-A",
															
															"#1-2",
															"但爸爸說你有去廚房。",
															":<color=#3366cc>只是路過而已!而且我...我去廚、廚房幹嘛?",
															"偷吃布丁啊。",
															":<color=#3366cc>你、你、你不要誣賴我!",
															"不然你經過廚房幹嘛?",
															":<color=#3366cc>我...只是下去上廁所。",
															"二樓就有廁所了，不需要下樓吧?",
															
															":<color=#3366cc>你也知道我要準備考試，經常窩房間。",
															":<color=#3366cc>想說去廁所的話，就多走一段路當做運動...",
															
															"......(深思)",
															":<color=#3366cc>問完了嗎?",
															":<color=#3366cc>沒事的話能離開嗎?",

															"#3-B",
															
															"/&3-B",
															
															"#1-3",
															"(看了一下門口)",
															"/I0",

															"為什麼，我提到布丁，你會有點心虛的感覺?",
															
															":<color=#3366cc>胡,胡說八道!都是你在講!",
															"是嗎?",
															":<color=#3366cc>嗯，你還有事嗎?",
															":<color=#3366cc>我、我要認真讀書了。",
															
															"#3-C",
															
															"/&3-C",
															
															"#1-4",					//2
															"......",
															":<color=#3366cc>你,你怎了?",
															"我聞到甜甜的味道。",
															":<color=#3366cc>說說說什麼蠢話?哪來甜甜的味道?",
															"你看看門旁邊的牆壁有好多螞蟻，都鑽進你房間了。",
															":<color=#3366cc>這...",
															"看這些螞蟻就知道，你房間藏了很多吃的。",
															
															":<color=#3366cc>夠了!夠了!夠了!!!",
															":<color=#3366cc>閉嘴!閉嘴!都閉嘴!!!",
															"你那麼愛吃，一定連我的布丁都不放過。",
															"從實招來，我的布丁是你吃掉的吧?",
															
															":<color=#3366cc>不!不!不!",
															":<color=#3366cc>不!不!噗!",
															":<color=#3366cc>噗噗噗噗噗噗噗噗噗噗噗噗噗噗噗噗噗噗噗噗",
															
															"/@Background",
															"/@Background",
															
															":<color=#3366cc>不要跟我說到布丁!!!!!!!嗚嗚嗚...",
															"你吃掉我的布丁，還不賠我?",
															":<color=#3366cc>嗚嗚嗚...",
															":<color=#3366cc>再也不想看到那布丁了。",
															":<color=#3366cc>像那種...軟軟的東西再也不想看到了!!!",
															"別廢話了，賠我就對了。",
															
															":<color=#3366cc>不是我，不是我，不是我。",
															
															":<color=#3366cc>在廚房看到...嚇到的都沒食慾了...",
															":<color=#3366cc>洋芋片、餅乾什麼...",
															":<color=#3366cc>平常螞蟻出現前都能吃光光的東西...",
															":<color=#3366cc>全都吃不下去了!",
															"你外表看起來不像是沒食慾的樣子。",
															
															":<color=#3366cc>血、血血肉模糊，還...會移動的、",
															":<color=#3366cc>我、我我、我看不出是什麼!!!",
															":<color=#3366cc>一團紅紅的、骯髒的...怪物!",
															":<color=#3366cc>啊嗚嗚嗚嗚嗚......",
															
															"......",
															
															":<color=#3366cc>我我我只是去廚房找零食吃而已。",
															":<color=#3366cc>零食拿完...回頭就看到那東西突然出現...",
															":<color=#3366cc>打開冰箱，找裡面的東西吃...",
															":<color=#3366cc>然然...然後，對對對對上眼了!!!!",
															":<color=#3366cc>跟肉塊肉塊肉塊肉塊肉塊",
															":<color=#3366cc>我我我、我就跑回房間了!!!!",
															":<color=#3366cc>我不知道，我不知道。",
															":<color=#3366cc>好可怕、好可怕、好可怕可怕可怕可怕......",
															":<color=#3366cc>你幹嘛要讓我想起來啊!!!!!",
															":<color=#3366cc>(嘔....)",
															
															"......肉塊?",
															":<color=#3366cc>不要再來找我了。",
															"/@Background",
															"臭肥宅(哥哥)用力丟一個東西過來，就把門關上了。",
															"/I1",
															"臭肥宅(哥哥)到底在說什麼。",
															"先回房間整理情報吧。",
															"/~3",

															"#2-1",
															"案情並不單純!",
															":<color=#3366cc>什麼?", 
															"布丁絕對是你吃掉的!",
															"不然你不可能下樓的!",
															":<color=#3366cc>為,為我的健康著想，上廁所多走一段路而已!",
															"......",
															":<color=#3366cc>問完了嗎?",
															":<color=#3366cc>沒事的話能離開嗎?",
															
															"/&3-B",
															
															"#2-2",
															"布丁布丁布丁布丁......",
															":<color=#3366cc>你可以去找別人了嗎?",
															"布丁布丁布丁布丁，我的布丁...",
															":<color=#3366cc>夠了，從我的門口滾開!",
															
															"/&3-C"} ;}
		/// <summary>
		/// Only stores the tag; the next Start hands it to Talk.
		/// </summary>
		public override void SetTag(string s){	T=s;	}
															
}
