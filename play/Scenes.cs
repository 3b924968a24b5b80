// The host's part, which the Unity editor's scenes do for the game: the scenes of GAME.md built in
// code (build index, name, objects, prefabs, clips with their events), blank placeholder sprites,
// the resource "Note"; and the frames run in simulated time.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// A scene's position in this list is its build index, so Title is 0, which Program loads
	/// first, and End1 to End4 take consecutive indices after DogHouse. Clearing first keeps a
	/// second call from doubling the list.
	/// </summary>
	public static void Register()
	{
		Engine.scenes.Clear();
		Scene("Title", Title);
		Scene("Zero", Zero);
		Scene("Map", Map);
		Scene("1Kitchen", Kitchen);
		Scene("2LivingRoom", LivingRoom);
		Scene("3Room", Room);
		Scene("ExMap", ExMap);
		Scene("4Kitchen", () => Chapter4<CH4K>("媽", "Mother"));
		Scene("4LivingRoom", () => Chapter4<CH4L>("爸", "Father"));
		Scene("5Room", DogRoom);
		Scene("DogHouse", DogHouse);
		for (int i = 1; i <= 4; i++) {
			int id = i;
			Scene("End" + id, () => End(id));
		}
		Scene("SP", SP);
		Scene("Staff", Staff);
		Scene("TrueTitle", TrueTitle);
		// Built outside any scene; Prefab takes it out of Engine.objects, so scene loads never
		// destroy it and Resources.Load of "Note" returns this object.
		GameObject note = Obj("Note");
		note.AddComponent<Note>();
		Resources.registered["Note"] = Engine.Prefab(note);
	}

	public static void Run(float seconds)
	{
		// Frames are seconds over deltaTime, rounded: Run(4) at .02 gives 200 frames, wait 1 gives
		// 50.
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
			Engine.Frame();
	}

	static void Scene(string name, Action build) { Engine.scenes.Add((name, build)); }

	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool rect = false)
	{
		GameObject o = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		o.tag = tag;
		o.transform.parent = parent ? parent.transform : null;
		return o;
	}
	static T Add<T>(string name, GameObject parent = null) where T : Component, new() { return Obj(name, parent).AddComponent<T>(); }
	static Sprite[] Blank(int n) { return Enumerable.Range(0, n).Select(i => new Sprite { name = "blank" }).ToArray(); }
	static SpriteRenderer Picture(string name)
	{
		SpriteRenderer r = Add<SpriteRenderer>(name);
		r.sprite = Blank(1)[0];
		return r;
	}
	/// <summary>
	/// Each event is (time in seconds, message name, argument or null); Animation sends the message
	/// when play passes that time.
	/// </summary>
	static AnimationClip Clip(string name, float length, params (float, string, object)[] events)
	{
		return new AnimationClip { name = name, length = length, events = events.ToList() };
	}
	static Animation Anim(GameObject o, bool auto, AnimationClip clip)
	{
		Animation a = o.AddComponent<Animation>();
		// The clip is also the default that Play() with no name plays.
		a.clips.Add(a.clip = clip);
		a.playAutomatically = auto;
		return a;
	}

	// Every scene: the screen's fade and the save manager.
	static void Screen()
	{
		GameObject s = Obj("Screen", null, "Screen");
		s.AddComponent<ScreenUI>().black = Add<Image>("Black", s);
		s.AddComponent<SaveManager>();
	}

	/// <summary>
	/// Builds the dialog UI tagged UI, which Program's empty-line command looks up to send Next.
	/// The option list is a separate root object, and its button is a prefab with a Text child, the
	/// child whose text Program prints as the option's label.
	/// </summary>
	static MainUI UI()
	{
		GameObject ui = Obj("UI", null, "UI");
		MainUI m = ui.AddComponent<MainUI>();
		m.dia = Obj("Dialog", ui);
		Add<Text>("Text", m.dia);
		m.his = Obj("HistoryPanel", ui);
		Add<Text>("Text", Obj("History", m.his, rect: true));
		// The history panel starts hidden, so its text is not printed until it is shown.
		m.his.SetActive(false);
		Anim(Obj("Saved", ui), false, Clip("Saved", 1));

		GameObject options = Obj("Options");
		m.option = options.AddComponent<OptionScript>();
		GameObject button = Obj("Option");
		button.AddComponent<OptionButton>();
		button.AddComponent<ButtonEffect>();
		button.AddComponent<AudioSource>();
		Add<Text>("Text", button);
		m.option.optObj = Engine.Prefab(button);
		m.option.group = Obj("Group", options).transform;
		for (int i = 0; i < 3; i++)
			Obj("Slot", m.option.group.gameObject);
		Anim(options, false, Clip("OptionIn", .5f));
		return m;
	}

	/// <summary>
	/// Shared base of the story scenes: fade, UI, and a Manager tagged Manager holding the chapter
	/// script. The item image and CG objects become prefabs once their components are added, so
	/// they leave the scene but stay referenced from the chapter.
	/// </summary>
	static T Story<T>(string n, GameObject chara = null) where T : Chapter, new()
	{
		Screen();
		UI();
		T c = Obj("Manager", null, "Manager").AddComponent<T>();
		c.N = n;
		c.chara = chara;
		c.img = Obj("Image");
		c.img.AddComponent<SpriteRenderer>();
		c.img.AddComponent<ItemImage>();
		Engine.Prefab(c.img);
		c.imgs = Blank(2);
		c.cg = Obj("CG");
		c.cg.AddComponent<SpriteRenderer>();
		c.cg.AddComponent<CGGroup>();
		Anim(c.cg, true, Clip("CGFadeIn", 1));
		Engine.Prefab(c.cg);
		c.cgSprite = Blank(1);
		return c;
	}

	/// <summary>
	/// Tagged Chara, with a Sprite child holding the renderer; the returned object is a prefab, so
	/// it is not in the scene until copied.
	/// </summary>
	static GameObject Chara(string name)
	{
		GameObject o = Obj(name, null, "Chara");
		Character c = o.AddComponent<Character>();
		c.trans = Blank(1)[0];
		c.black = Blank(1)[0];
		Obj("Sprite", o).AddComponent<SpriteRenderer>();
		return Engine.Prefab(o);
	}

	/// <summary>
	/// A prefab group of item buttons; each gets its code T, a blank sprite and the chapter's item
	/// image prefab, so Story must have run first.
	/// </summary>
	static GameObject Clues(Chapter c, params (string name, string T)[] items)
	{
		GameObject g = Obj("Clues");
		foreach (var item in items) {
			ItemButton b = Add<ItemButton>(item.name, g);
			b.T = item.T;
			b.sp = Blank(1)[0];
			b.image = c.img;
		}
		return Engine.Prefab(g);
	}

	static GameObject Collapse()
	{
		GameObject o = Obj("Collapse");
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<TransformerAnimation>();
		// Over its 3 seconds the clip sends Stop at 1 and End at 2.5 to this object.
		Anim(o, false, Clip("Transformer", 3, (1, "Stop", null), (2.5f, "End", null)));
		return Engine.Prefab(o);
	}

	static GameObject Camera()
	{
		GameObject c = Obj("Main Camera", null, "MainCamera");
		c.AddComponent<Camera>();
		c.AddComponent<AudioSource>();
		return c;
	}

	static GameObject Button(string name, bool active = true)
	{
		GameObject b = Obj(name);
		b.AddComponent<FunctionLibrary>();
		b.AddComponent<ButtonEffect>();
		b.SetActive(active);
		return b;
	}

	static void Title()
	{
		Screen();
		TitleLoad t = Add<TitleLoad>("TitleLoad");
		Button("Start");
		// Load and True start inactive; their names, like Start, are the keys of Program's calls
		// table.
		t.load = Button("Load", false);
		t.startrue = Button("True", false);
		GameObject finger = Obj("GoldenFinger");
		finger.AddComponent<GoldenFinger>();
		Add<Debugmode>("Debug").b = finger;
		Camera();
	}

	static void Zero()
	{
		Screen();
		Camera();
		GameObject o = Obj("Prologue");
		o.AddComponent<CH0>().opacity = 1;
		o.AddComponent<AudioSource>();
		Add<TextMesh>("Text", o);
		// The prologue clip does not play by itself; its last two events share time 8, so Stop and
		// Load arrive in the same frame, in that order.
		Anim(o, false, Clip("Prologue", 8, (.2f, "PlaySound", null), (.5f, "SetText", "冰箱裡的布丁不見了。"),
			(4.5f, "SetText", "一定要找出吃掉布丁的兇手!"), (8, "Stop", null), (8, "Load", null)));
	}

	static void Map()
	{
		Screen();
		for (int i = 1; i <= 3; i++) {
			// Map buttons Chapter1 to Chapter3 carry ids 1 to 3 and three state sprites each.
			MapButton b = Add<MapButton>("Chapter" + i);
			b.id = i;
			b.states = Blank(3);
			b.gameObject.AddComponent<SpriteRenderer>();
		}
	}

	static void Kitchen()
	{
		CH1 c = Story<CH1>("媽", Chara("Mother"));
		c.objs = new[] { Clues(c, ("Bowl", "1-8"), ("Fridge", "2-5"), ("Sink", "2-6")), Collapse() };
	}

	static void LivingRoom()
	{
		CH2 c = Story<CH2>("爸", Chara("Father"));
		c.objs = new[] {
			Clues(c, ("Trousers", "1-7"), ("Memo", "2-3"), ("Box", "2-4")),
			Clues(c, ("Complaints", "1-11"), ("Trousers", "2-8"), ("Box", "2-9")),
			Collapse() };
	}

	static void Room()
	{
		// No character here, so the chapter's chara stays null.
		CH3 c = Story<CH3>("哥");
		c.bgImage = Blank(4);
		c.scene = Picture("Room");
		c.gameObject.AddComponent<AudioSource>();
	}

	static void ExMap()
	{
		Screen();
		MainUI ui = UI();
		// The UI is built but inactive, and handed to the event and to every map button.
		ui.gameObject.SetActive(false);
		ExMapEvent e = Add<ExMapEvent>("ExMapEvent");
		e.ui = ui;
		e.sp = Blank(1)[0];
		foreach (var (name, id) in new[] { ("Kitchen", 7), ("LivingRoom", 8), ("Room", 9) }) {
			ExMapButton b = Add<ExMapButton>(name);
			b.ui = ui;
			b.id = id;
			// Only Room, id 9, starts closed; its renderer is the one ExMapEvent gets as btn.
			b.open = id != 9;
			if (id == 9)
				e.btn = b.gameObject.AddComponent<SpriteRenderer>();
		}
		MapHolyLand h = Add<MapHolyLand>("HolyLand");
		h.sp = Blank(1)[0];
		h.gameObject.AddComponent<SpriteRenderer>();
		Add<MapBtnDogHouse>("DogHouse");
	}

	/// <summary>
	/// CH4L fits the CH4K constraint, so it is CH4K or derives from it; both chapter-4 scenes share
	/// this build.
	/// </summary>
	static void Chapter4<T>(string n, string chara) where T : CH4K, new()
	{
		T c = Story<T>(n, Chara(chara));
		c.bg = Picture("Background");
		c.gameObject.AddComponent<AudioSource>().Play();
	}

	static void DogRoom()
	{
		CH5 c = Story<CH5>("狗", Chara("Dog"));
		GameObject box = Obj("PuddingBox");
		box.AddComponent<AnimationEvent>();
		// The box clip sends Stop at 1, End at 2 and Over at 3 seconds to the box's scripts.
		Anim(box, false, Clip("Box", 3, (1, "Stop", null), (2, "End", null), (3, "Over", null)));
		GameObject shards = Obj("Shards");
		Add<CH5Item>("Shard1", shards).T = "1-A";
		Add<CH5Item>("Shard2", shards).T = "1-B";
		c.objs = new[] { Engine.Prefab(box), Engine.Prefab(shards) };
	}

	static void DogHouse()
	{
		CH6 c = Story<CH6>("狗");
		c.map = Picture("Map");
		// The map renderer starts black, with alpha 1.
		c.map.color = new Color(0, 0, 0);
		c.sound = Obj("SoundSP");
		c.sound.AddComponent<AudioSource>();
		c.sound.AddComponent<DontDestroy>();
	}

	// Ending 3 waits on a looping clip while the parents talk; their last line plays the clip that ends it.
	static void End(int id)
	{
		Screen();
		Ending e = Add<Ending>("Ending");
		e.id = id;
		// Every ending but 3 plays its two-second clip as soon as it wakes.
		Animation a = Anim(e.gameObject, id != 3, Clip("End" + id, 2));
		if (id != 3)
			return;
		// Play looks clips up by name, so Wait is added before it is played.
		a.clips.Add(new AnimationClip { name = "Wait", length = 1, loop = true });
		a.Play("Wait");
		EndingText t = Add<EndingText>("EndingText");
		t.textBlock = Add<Text>("Text", t.gameObject);
		t.ani = a;
		t.chara = new[] { Picture("Mother"), Picture("Father") };
		foreach (SpriteRenderer r in t.chara)
			r.color = new Color(1, 1, 1, 0);
		GameObject end3 = Obj("End3");
		end3.AddComponent<End3>();
		for (int i = 0; i < 2; i++) {
			GameObject line = Obj("Line", end3);
			line.AddComponent<TextMesh>();
			line.AddComponent<Renderer>();
		}
		GameObject caption = Obj("Caption");
		caption.AddComponent<TextMesh>();
		caption.AddComponent<Renderer>();
		caption.AddComponent<FixRender>().alpha = 1;
	}

	static void SP()
	{
		Screen();
		CHSP c = Add<CHSP>("SP");
		c.sprite = Picture("Picture");
		c.image = Blank(28);
		for (int i = 0; i < 10; i++)
			Add<Text>("Text", c.gameObject);
	}

	static void Staff()
	{
		Screen();
		// The Staff object is a UI object, with a RectTransform.
		Obj("Staff", rect: true).AddComponent<Staff>();
	}

	static void TrueTitle()
	{
		Screen();
		// This True button shares its name with the title's, so Program's single calls entry
		// serves both.
		Button("True");
		Add<GoToSP>("GoToSP");
	}
}
