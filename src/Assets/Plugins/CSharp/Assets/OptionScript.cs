/*
 * Builds choice buttons from story, a flat list in which each "&tag" line heads a block of
 * "label@command" entries that runs until the next "&" line. ShowOption places one button per
 * entry into successive children of group, passes each its label and command, and then plays
 * OptionIn forward. PlayBack plays the same animation in reverse, and DeleteOption removes the
 * buttons.
 */
using UnityEngine;
using System.Collections;

public class OptionScript : MonoBehaviour {
	public	GameObject	optObj;
	public	Transform	group;

	private	string[]	story;

	public	void	Awake() {
		AddStory();
	}
	public	void	DeleteOption() {
		// An empty slot throws on GetChild(0), and the catch skips it; only the first three slots
		// are cleared.
		for (int i = 0; i < 3; i++) {
			try {
				Destroy(group.GetChild(i).GetChild(0).gameObject);
			} catch (System.Exception) {}
		}
	}
	public	void	ShowOption(string tag) {							// 显示选项
		// An unknown tag gives IndexOf -1, so i is 0, and since story[0] starts with "&" no
		// buttons are made.
		int	i = System.Array.IndexOf(story, "&" + tag) + 1;

		// The closing "&" entry ends the last block; group needs one child for each entry in a
		// block.
		for (int j = 0; !story[i + j].StartsWith("&"); j++) {
			string[]	s = story[i + j].Split('@');
			GameObject	opt = (GameObject)Instantiate(optObj);

			opt.transform.parent = group.GetChild(j);
			opt.SendMessage("SetText", s[0]);
			opt.SendMessage("SetCommand", s[1]);
		}
		PlayAnimFromStart();
	}
	public	void	SelectObject(string num) {
		GameObject	note = (GameObject)Instantiate(Resources.Load("Note", typeof(GameObject)));
		note.SendMessage("LoadObjects", System.Int32.Parse(num));
	}

	public	void	PlayBack() {
		string	animName = "OptionIn";
		Animation	optAnim = GetComponent<Animation>();
		optAnim[animName].time = optAnim[animName].length;
		optAnim[animName].speed = -1;
		optAnim.Play();
	}
	public	void	PlayAnimFromStart() {
		Animation	optAnim = GetComponent<Animation>();
		// Resetting the speed undoes the -1 that PlayBack sets.
		optAnim["OptionIn"].speed = 1;
		optAnim.Rewind();
		optAnim.Play();
	}
	public	void	AddStory() {
		story = new string[] {
			"&1-A" ,
			"離開尋找新嫌犯@>1-2","繼續詢問@1-3",
			"&1-B",
			"開口詢問晚餐菜單@1-5",
			"再次詢問是否有人進來@2-1"	,"盯著媽媽@2-2",
			"&1-C",
			"看著媽媽忙碌@2-3",
			"阻止媽媽@1-6",
			"默默離開廚房@>1-C",
			"&1-D",
			"繼續反駁@1-7",	"閉嘴@2-4",
			"&2-A",
			"喝一杯@1-2",	"拒絕@1-3",
			"&2-B",
			"離開客廳@>2-B",
			"死要錢@2-1",
			"看著爸爸@1-4",
			"&2-C",
			"疑惑@1-5", "死要錢@2-2",
			"&2-D" ,
			"離開@>2-D",
			"提出疑問@1-6" ,
			"&2-E",
			"改變目的@1-8",	"追問@2-5",
			"&2-F",
			"繼續討錢@2-6",	"換個方式逼供@1-9",
			"&2-G",
			"拆穿謊言@1-10",	"爸爸是犯人@2-7",
			"&3-A" ,
			"離開尋找新嫌犯@>3-A",	"繼續追問@1-2",
			"&3-B",
			"離開@>3-B",
			"賴著不走@1-3",	"逼問@2-1",
			"&3-C",
			"離開@>3-C",
			"看向牆壁@1-4",	"碎念@2-2",
			"&4-1-A",									
			"問肉塊@2-2",
			"算了@2-3",	
			"&4-2-A",
			"問肉塊@3-2",	
			"算了@3-3",	
			"&5-1",	
			"扯狗走@End1",
			"跟狗走@1-2",	
			"&6-1",
			"塞肉給狗吃@6-A",	
			"算了@6-B",	
			"&",
		};
	}

	public	IEnumerator	Wait(float s) {
		yield return new WaitForSeconds(s);
	}
}
