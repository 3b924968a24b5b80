/*
 * Closes the options, then either saves a resume tag and fades to Map, or continues the talk with
 * the command.
 */
using UnityEngine;

public partial class OptionButton : MonoBehaviour {
	public	void	CheckCommand() {
		SendMessageUpwards("DeleteOption");
		if (command.StartsWith(">")) {						// 离开，回来时接着这个标签
			Game.chapter().SetTag(command.Substring(1));
			Game.screen().StartCoroutine(Game.screen().FadeAndLoad("Map"));
		} else
			Game.ui().Talk(command);
	}
}
