/*
 * Runs the dialogue script one entry at a time from st[Game.ID]: a prefix picks the action, and
 * most actions advance Game.ID and call Talk again, while options, objects, chapter ends and
 * endings stop and wait. A plain line goes to Say, which advances Game.ID, records history and
 * starts Print, revealing one more character each frame until done or tPrint is cleared.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Globalization;

public partial class MainUI : MonoBehaviour {
	public	OptionScript	option;

	public	void	Talk() {
		string	s = st[Game.ID];

		say = true;
		if (s.StartsWith("#")) {								// 标签
			Game.ID++;
			Talk();
		} else if (s.StartsWith("/W")) {						// 等待
			Game.ID++;
			StartCoroutine(Wait(float.Parse(s.Substring(2), CultureInfo.InvariantCulture)));
		} else if (s.StartsWith("/@-")) {						// 章节自己接下去
			Game.ID++;
			Game.chapter().SendMessage(s.Substring(3));
		} else if (s.StartsWith("/@")) {						// 章节事件
			Game.ID++;
			Game.chapter().SendMessage(s.Substring(2));
			Talk();
		} else if (s.StartsWith("/&")) {						// 选项
			say = false;
			option.ShowOption(s.Substring(2));
		} else if (s.StartsWith("/*")) {						// 物件
			say = false;
			Game.chapter().SpawnObj(Int32.Parse(s.Substring(2)));
		} else if (s.StartsWith("/I")) {						// 图片
			Game.chapter().SpawnImage(Int32.Parse(s.Substring(2)));
			Game.ID++;
			Talk();
		} else if (s.StartsWith("/~")) {						// 章节完成
			say = false;
			// Game.ch never falls: with ch at 2, /~3 sets it to 4 and loads ExMap.
			Game.ch = Math.Max(Game.ch, Int32.Parse(s.Substring(2)) + 1);
			StartCoroutine(Game.screen().FadeAndLoad(Game.ch <= 3 ? "Map" : "ExMap"));
		} else if (s.StartsWith("/E")) {						// 结局
			say = false;
			StartCoroutine(Game.screen().FadeAndLoad("End" + s.Substring(2)));
		} else if (s == "/H")
			gameObject.SetActive(false);
		else
			Say(s);
	}

	private	void	Say(string s) {
		Character	chara = Game.chara();
		bool		speak = s.StartsWith(":");

		if (speak)
			s = Game.chapter().N + "：" + s.Substring(1);
		if (chara)
			chara.Bright(speak);
		StopCoroutine("Print");
		StopPrint();
		fullText = s;
		tPrint = true;
		AddHistory(s);
		Game.ID++;
		StartCoroutine("Print");
	}

	public	IEnumerator	Print() {
		Text	text = dia.GetComponentInChildren<Text>();

		while (tPrint && subID < fullText.Length) {
			text.text = fullText.Substring(0, ++subID);
			yield return null;
		}
		if (tPrint)
			ShowAll();
	}
}
