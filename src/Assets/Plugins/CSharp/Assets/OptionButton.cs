/*
 * Labels one choice; a click plays the panel back, runs CheckCommand and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class OptionButton : MonoBehaviour {
	private	string	command;

	/// <summary>
	/// This flag is shared by all option buttons, so one click disables them all until SetText is
	/// called.
	/// </summary>
	public	static	bool	enable = true;

	public	void	SetText(string t) {
		GetComponentInChildren<Text>().text = t;

		enable = true;
	}
	public	void	SetCommand(object t) {
		command = (string)t;
	}
	public	void	OnMouseUpAsButton() {
		if (!enable)
			return;
		SendMessageUpwards("PlayBack");
		CheckCommand();
		GetComponent<AudioSource>().Play();

		enable = false;
	}
}
