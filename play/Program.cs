// The start: a console host that does Unity's part. It loads scene 0 and runs frames; each line typed
// is a click, a key or a button's call (README), after which a few simulated seconds run and what
// changed on screen is printed: texts, the options numbered, the objects that can be clicked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Setting the path drops cached values, so prefs come from this file beside the executable.
PlayerPrefs.path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
// Load(0) indexes Engine.scenes, so registering comes first; loaded is set before it so the title
// scene's name prints too.
Scenes.Register();
Engine.loaded = name => Console.WriteLine($"== {name} ==");
Engine.Load(0);
Dictionary<Component, string> shown = new Dictionary<Component, string>();
string options = "", clickable = "";
// Show looks up every active FunctionLibrary object's name here, so a new button name needs an
// entry or Show throws.
Dictionary<string, string> calls = new Dictionary<string, string> { ["Start"] = "GameStart", ["Load"] = "GameLoad", ["True"] = "PlayTrueScene" };
// With deltaTime .02, four seconds run 200 frames before the first print.
Scenes.Run(4);
Show();

for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";) {
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	switch (w.Length == 0 ? "" : w[0]) {
	case "":
		// Frame clears mouseDown at its end, so scripts see it only in the first frame that the
		// Scenes.Run(4) after the switch runs.
		Input.mouseDown = true;
		GameObject ui = GameObject.FindWithTag("UI");
		if (ui)
			ui.SendMessage("Next");
		else
			Engine.objects.FirstOrDefault(o => o.activeInHierarchy && (o.GetComponent<CH0>() || o.GetComponent<EndingText>()))?.SendMessage("OnMouseDown");
		break;
	case "click":
		Send(GameObject.Find(w[1]), "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton");
		break;
	case "press":
		Send(GameObject.Find(w[1]), "OnMouseDown");
		break;
	case "release":
		Send(GameObject.Find(w[1]), "OnMouseUp", "OnMouseUpAsButton");
		break;
	case "call":
		if (w.Length > 3)
			GameObject.Find(w[1])?.SendMessage(w[2], w[3]);
		else
			GameObject.Find(w[1])?.SendMessage(w[2]);
		break;
	case "key":
		// All named keys are held for one frame and only the last counts as pressed: key LeftShift
		// E holds both and presses E.
		KeyCode[] keys = w.Skip(1).Select(Enum.Parse<KeyCode>).ToArray();
		Input.held.UnionWith(keys);
		Input.down.Add(keys.Last());
		Engine.Frame();
		Input.held.Clear();
		break;
	case "hold":
		KeyCode key = Enum.Parse<KeyCode>(w[1]);
		Input.held.Add(key);
		// Down lasts only the first frame, since each Frame clears it; held lasts the whole hold.
		Input.down.Add(key);
		Scenes.Run(float.Parse(w[2]));
		Input.held.Clear();
		break;
	case "tilt":
		Input.acceleration = new Vector3(0, 1, 0);
		break;
	case "wait":
		Scenes.Run(float.Parse(w[1]));
		break;
	default:
		if (int.TryParse(w[0], out int n) && n >= 1 && n <= Options().Length)
			Send(Options()[n - 1].gameObject, "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton");
		else
			Console.WriteLine("? empty line, NUMBER, click/press/release NAME, call NAME METHOD [ARG], key K1 [K2], hold KEY SECONDS, tilt, wait SECONDS, quit");
		break;
	}
	Scenes.Run(4);
	Show();
}

static void Send(GameObject o, params string[] messages)
{
	foreach (string m in messages)
		o?.SendMessage(m);
}

// Engine.objects keeps creation order, which fixes the option numbers.
static OptionButton[] Options()
{
	return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<OptionButton>()).Where(b => b).ToArray();
}

void Show()
{
	foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && !o.transform.parent?.GetComponent<OptionButton>()))
		foreach (Component c in o.GetComponents<Component>().Where(c => c is Text || c is TextMesh)) {
			string text = c is Text t ? t.text : ((TextMesh)c).text;
			// Empty texts are recorded but not printed, so A, then empty, then A prints A twice.
			if (text != "" && (!shown.TryGetValue(c, out string last) || last != text))
				Console.WriteLine($"[{(o.name == "Text" ? o.transform.parent.gameObject.name : o.name)}] {text}");
			shown[c] = text;
		}
	string now = string.Concat(Options().Select((b, i) => $"  {i + 1}) {b.GetComponentInChildren<Text>().text}\n"));
	if (now != options)
		Console.Write(options = now);
	// Active objects with a script, other than OptionButton or ButtonEffect, that has a public
	// OnMouseDown or OnMouseUpAsButton; GetMethod without flags finds only public methods.
	now = string.Join(" ", Engine.objects.Where(o => o.activeInHierarchy && o.GetComponents<Component>().Any(c => c is MonoBehaviour && !(c is OptionButton || c is ButtonEffect)
		&& (c.GetType().GetMethod("OnMouseDown") != null || c.GetType().GetMethod("OnMouseUpAsButton") != null))).Select(o => o.name));
	now += string.Concat(Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<FunctionLibrary>()).Select(o => $"\nbutton: call {o.name} {calls[o.name]}"));
	if (now != clickable && now != "")
		Console.WriteLine("click: " + now);
	clickable = now;
}
