/*
 * Variant of CH4K that keeps its Black and Dead behaviour and its Start, and replaces only the
 * dialogue script with a different one.
 */
using UnityEngine;

[System.Serializable]
public class CH4L : CH4K
{
	public override void Start()
	{	
		AddCharacter(true);
	}

	public override void AddStory() { story=new string[]{

															"#1-1",					//1
															"/&4-2-A",

															"#3-2",	
															"/@Dead",
															"肉塊吃了我的布丁!",
															":蝦咪霸?玲糾拉~               <color=#3366cc>譯#什麼肉?喝酒啦",
															":拎糾雄健康~~                 <color=#3366cc>譯#喝酒最健康",
															"你有見到一坨會動的肉塊嗎?",
															":賣嘎挖共肉，謀景啦!           <color=#3366cc>譯#別跟我提肉，沒錢啦!",
															":拎鳩拉~乎搭拉~~~             <color=#3366cc>譯#喝酒拉~乾杯~~~",
															"那你沒用了，掰。",
															"/W1",
															"/@Black",
															"/W4",

															":...被看到了?",	
															":這種事情，呵呵...",
															":阿挖謀水謀水，乎搭拉~乎搭拉~    <color=#3366cc>譯#我沒醉沒醉",

															"/~4",
	
	
															"#3-3",												//3:重複對話 (默契)
															":戈安納啦!             <color=#3366cc>譯#又怎樣啦",
															"拎哩ㄟ揪拉              <color=#3366cc>譯#喝你的酒",
															":哩咩拎謀?             <color=#3366cc>譯#你要喝嗎?",
															"/~4"
	};}
}
