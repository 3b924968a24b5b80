/*
 * Static helpers for the tests. Reset rebuilds the engine, the registered scenes, the input, the
 * saved prefs and the game state. Each action (loading a scene, advancing the dialog, clicking,
 * pressing keys) calls into the game and then runs the scenes forward, so its effects can be
 * asserted right after. All of this state is static and shared, which is why test parallelization
 * is turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as play/ joins it: its scenes, the stand-in's frames, the player's clicks and keys.
static class Host
{
	public static void Reset()
	{
		Engine.Reset();
		Scenes.Register();
		Input.held.Clear();
		Input.acceleration = new Vector3();
		// The prefs path is set before DeleteAll, so the wipe clears the tests' own temp file.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "pudding-tests-prefs.json");
		PlayerPrefs.DeleteAll();
		Game.Restart();
		MainUI.histxt = "";
	}

	public static void Load(string scene)
	{
		Engine.Load(Engine.scenes.FindIndex(s => s.name == scene));
		Scenes.Run(1);
	}

	public static string Scene { get { return Application.loadedLevelName; } }
	public static MainUI UI { get { return Engine.objects.First(o => o.tag == "UI").GetComponent<MainUI>(); } }
	public static string Said { get { return UI.dia.GetComponentInChildren<Text>().text; } }
	/// <summary>
	/// Where(b =&gt; b) uses Unity's bool test on components to drop objects that have no
	/// OptionButton.
	/// </summary>
	public static OptionButton[] Options { get { return Engine.objects.Select(o => o.GetComponent<OptionButton>()).Where(b => b).ToArray(); } }

	public static void Next()
	{
		UI.Next();
		Scenes.Run(4);
	}
	public static void NextUntil(Func<bool> done)
	{
		// After at most 150 steps the assertion fails, so a condition that never comes cannot loop
		// forever. A condition already true costs no step.
		for (int i = 0; i < 150 && !done(); i++)
			Next();
		Assert.True(done());
	}

	public static void Click(string name) { Click(GameObject.Find(name)); }
	public static void Click(GameObject o)
	{
		foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" })
			o.SendMessage(m);
		Scenes.Run(4);
	}
	public static void Choose(int n) { Click(Options[n - 1].gameObject); }

	public static void Key(KeyCode held, KeyCode pressed)
	{
		// Both keys count as held for the one frame, and only the second counts as newly pressed.
		Input.held.UnionWith(new[] { held, pressed });
		Input.down.Add(pressed);
		Engine.Frame();
		Input.held.Clear();
		Scenes.Run(2);
	}
}
