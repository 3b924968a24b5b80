/*
 * Drives a dialogue box and its history panel. Next finishes the line being printed when tPrint is
 * set, and otherwise calls Talk. Wait blocks Next for a time, and holding Left Control repeats
 * Next every 0.1 s. AddHistory appends each line to a capped history text and copies it to static
 * histxt, so Start can restore it after a scene change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public partial class MainUI : MonoBehaviour {
	public	bool		say = true;
	public	GameObject	dia;
	public	string[]	st;
	public	GameObject	his;

	private	string		fullText;
	private	int			subID;
	[NonSerialized]
	public	static	string	histxt;

	private	bool		tPrint;
	private	bool		tSkip;

	public	void	Start () {
		if (his)
			his.GetComponentInChildren<Text>().text = histxt;
	}
	
	public	void	Update () {
		// Starts one Skip per press, and that Skip stops once the key is released.
		if (Input.GetKeyDown(KeyCode.LeftControl))
			StartCoroutine(Skip());
	}

	public	IEnumerator	Skip() {
		while (Input.GetKey(KeyCode.LeftControl)) {
			Next();
			yield return new WaitForSeconds(.1f);
		}
	}

	public	void	Next() {
		if (!say)
			return;
		if (tPrint)
			ShowAll();
		else
			Talk();
	}

	public	void	Talk(string T) {
		// IndexOf yields -1 when "#"+T is missing from st.
		Game.ID = Array.IndexOf(st, "#" + T);
		Talk();
	}
	public	IEnumerator	Wait(float s) {
		say = false;
		yield return new WaitForSeconds(s);
		say = true;
		Talk();
	}

	public	void	ShowAll() {
		Text	text = dia.GetComponentInChildren<Text>();

		// An opened color tag gets a closing one so the rich text stays balanced.
		if (fullText.IndexOf("<color") >= 0)
			text.text = fullText + "</color>";
		else
			text.text = fullText;
		StopPrint();
	}

	public	void	StopPrint() {
		tPrint = false;
		subID = 0;
	}

	public	void	BackToTitle() {
		StartCoroutine(Game.screen().FadeAndLoad("Title"));
	}
	public	void	Save() {
		transform.Find("Saved").GetComponent<Animation>().Play();
		Game.save().Save();
	}
	public	void	OpenHistory() {
		his.SetActive(true);

		RectTransform pos = his.GetComponentInChildren<Text>().transform.parent.GetComponent<RectTransform>();
		pos.anchoredPosition = new Vector2(pos.anchoredPosition.x, 0);
	}
	public	void	CloseHistory() {
		his.SetActive(false);
	}
	public	void	HistoryDrag() {
		RectTransform pos = his.GetComponentInChildren<Text>().transform.parent.GetComponent<RectTransform>();
		
		if (Input.touchCount == 1) {
			float	dy = Input.GetTouch(0).deltaPosition.y;
			pos.anchoredPosition = new Vector2(pos.anchoredPosition.x, pos.anchoredPosition.y + dy);
		}

		if (Input.GetAxis("Mouse Y") != 0) {
			float	dy = Input.GetAxis("Mouse Y") * 50;
			pos.anchoredPosition = new Vector2(pos.anchoredPosition.x, pos.anchoredPosition.y + dy);
		}

		// Keeps the scroll offset within -1000..0, and mouse input moves it 50 units per axis
		// unit.
		pos.anchoredPosition = new Vector2(pos.anchoredPosition.x, Mathf.Clamp(pos.anchoredPosition.y, -1000, 0));
	}
	public	void	AddHistory(string str) {
		if (!his)
			return;
		Text	text = his.GetComponentInChildren<Text>();
		string[]	strs = text.text.Split('\n');

		text.text = "";
		// Split gives one piece per line, and above 14 pieces the oldest is dropped, so 15 pieces
		// become 14 plus the new line.
		if (strs.Length <= 14) {
			foreach(string t in strs) {
				text.text += t + "\n";
			}
		} else {
			for (int i = 1; i < strs.Length; i++) {
				text.text += strs[i] + "\n";
			}
		}
		if (str.IndexOf("<color") >= 0)
			text.text += str + "</color>";
		else
			text.text += str;
		histxt = text.text;
	}
}
