/*
 * Static state shared by all scenes: progress indices, the dead-end flag and a bitmask of reached
 * endings. Each accessor delegate searches for its tagged object on every call instead of caching
 * it. Only chara returns null when its tag is missing.
 */
using UnityEngine;

public static class Game
{
	public static int ID;
	public static int ch;

	public static bool deadEnd;
	public static int ending;

	public static float sec = 1.2f;

	public static System.Func<ScreenUI> screen = delegate
	{
		return GameObject.FindWithTag ("Screen").GetComponent<ScreenUI> ();
	};

	public static System.Func<Chapter> chapter = delegate
	{
		return GameObject.FindWithTag ("Manager").GetComponent<Chapter> ();
	};

	public static System.Func<Character> chara = delegate
	{
		return GameObject.FindWithTag ("Chara") ? GameObject.FindWithTag ("Chara").GetComponent<Character> () : null;
	};

	public static System.Func<MainUI> ui = delegate
	{
		return GameObject.FindWithTag ("UI").GetComponent<MainUI> ();
	};

	public static System.Func<SaveManager> save = delegate
	{
		return GameObject.FindWithTag ("Screen").GetComponent<SaveManager> ();
	};

	/// <summary>
	/// Clears progress and the static fields of the chapter classes for a new game.
	/// </summary>
	public static void Restart()
	{
		ID = 0;
		ch = 0;
		deadEnd = false;
		CH1.first = false;
		CH1.T = string.Empty;
		CH2.T = string.Empty;
		CH3.bg = 0;
		CH3.T = string.Empty;
		CH1.collapse = false;
		CH2.collapse = false;
	}
}
