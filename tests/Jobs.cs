/*
 * Drives whole play-throughs. Each fact loads a scene by name, steps its dialog and clicks its
 * objects through Host, then asserts on the scene name, the Game and chapter statics, and
 * PlayerPrefs. Because the constructor resets everything first, a fact can set the chapter or a
 * flag before loading and start mid-game.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of GAME.md, each through the scenes that play/ builds.
public class Jobs
{
	/// <summary>
	/// xUnit builds a new instance for every fact, so each one starts from a full reset.
	/// </summary>
	public Jobs() { Host.Reset(); }

	static SpriteRenderer Sprite(string name) { return GameObject.Find(name).GetComponentInChildren<SpriteRenderer>(); }

	// The collapse stops halfway until clicked again, then its CG takes the click that goes on.
	static void Collapse()
	{
		// The first click leaves the object in place (checked below). Only the second click lets
		// the CG appear and take the third.
		Host.NextUntil(() => GameObject.Find("Collapse"));
		Host.Click("Collapse");
		Assert.True(GameObject.Find("Collapse"));
		Host.Click("Collapse");
		Host.Click("CG");
	}

	[Fact]
	public void Title_starts_a_new_game_shows_load_with_a_save_and_routes_by_the_endings()
	{
		Host.Load("Title");
		// With no save and no Over pref, the title shows neither Load nor True.
		Assert.False(GameObject.Find("Load"));
		Assert.False(GameObject.Find("True"));
		GameObject.Find("Start").SendMessage("GameStart");
		Scenes.Run(2);
		Assert.Equal("Zero", Host.Scene);

		// The save holds the map name and the chapter, and loading it restores both.
		PlayerPrefs.SetString("Save", "{\"mapName\":\"Map\",\"chapter\":2}");
		Host.Load("Title");
		GameObject.Find("Load").SendMessage("GameLoad");
		Scenes.Run(2);
		Assert.Equal(("Map", 2), (Host.Scene, Game.ch));

		// An Ending value of 8 sends the title on to TrueTitle until Over is set. After that the
		// title stays and shows True.
		PlayerPrefs.SetInt("Ending", 8);
		Host.Load("Title");
		Assert.Equal("TrueTitle", Host.Scene);
		PlayerPrefs.SetInt("Over", 1);
		Host.Load("Title");
		Assert.Equal("Title", Host.Scene);
		Assert.True(GameObject.Find("True"));
	}

	[Fact]
	public void Prologue_restarts_the_game_and_its_animation_leads_to_chapter_one()
	{
		// The chapter and the flag are set first, so loading the prologue can be seen to restart
		// them.
		Game.ch = 5;
		Game.deadEnd = true;
		Host.Load("Zero");
		Assert.False(Game.deadEnd);
		Host.Click("Prologue");
		Assert.Equal("冰箱裡的布丁不見了。", GameObject.Find("Prologue").GetComponentInChildren<TextMesh>().text);
		Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
		// Running 5 is enough for the animation to reach the first kitchen at chapter 1.
		Scenes.Run(5);
		Assert.Equal(("1Kitchen", 1), (Host.Scene, Game.ch));
	}

	[Fact]
	public void Dialog_types_lines_a_click_shows_all_ctrl_skips_and_the_history_opens_drags_and_closes()
	{
		Host.Load("1Kitchen");
		// Host.Next runs the frames, so the first line is fully typed. A bare UI.Next starts the
		// next line with only its first character, and a second UI.Next during typing shows the
		// whole line.
		Host.Next();
		Assert.Equal("首先是老媽", Host.Said);
		Host.UI.Next();
		Assert.Equal("她", Host.Said);
		Host.UI.Next();
		Assert.Equal("她就在冰箱旁邊，她的嫌疑最大", Host.Said);

		// Holding Ctrl while the scenes run skips through the lines to the two-option choice.
		Input.held.Add(KeyCode.LeftControl);
		Input.down.Add(KeyCode.LeftControl);
		Scenes.Run(3);
		Input.held.Clear();
		Assert.Equal(2, Host.Options.Length);

		Host.UI.OpenHistory();
		Text history = Host.UI.his.GetComponentInChildren<Text>();
		Assert.EndsWith("媽，冰箱的布丁是你吃的吧。\n媽：不是。\n有看到是誰進來廚房嗎?\n媽：我中午在廚房很忙，誰走進來怎麼會知道。", history.text);
		Input.axes["Mouse Y"] = -30;
		Host.UI.HistoryDrag();
		Assert.Equal(-1000, history.transform.parent.GetComponent<RectTransform>().anchoredPosition.y);
		// The axes are cleared so later frames see no drag.
		Input.axes.Clear();
		Host.UI.CloseHistory();
		Assert.False(Host.UI.his.activeSelf);

		Host.UI.BackToTitle();
		Scenes.Run(2);
		Assert.Equal("Title", Host.Scene);
	}

	[Fact]
	public void Choice_jumps_to_its_label_and_a_leave_choice_resumes_at_its_tag_on_return()
	{
		Game.ch = 1;
		Host.Load("1Kitchen");
		Host.NextUntil(() => Host.Options.Length == 2);
		Host.Choose(1);
		// Choosing 1 leaves for the map and stores the tag 1-2, where the chapter picks up on
		// return.
		Assert.Equal(("Map", "1-2"), (Host.Scene, CH1.T));

		Host.Click("Chapter1");
		Assert.Equal("離開尋找新嫌犯", Host.Options[0].GetComponentInChildren<Text>().text);
		string said = Host.Said;
		// While options are shown, Next does not move the dialog on.
		Host.Next();
		Assert.Equal(said, Host.Said);
		Host.Choose(2);
		Assert.Equal("布丁，誓死找出吃掉我布丁的兇手!", Host.Said);
		Assert.Empty(Host.Options);
	}

	[Fact]
	public void Map_shows_each_chapter_by_progress_and_a_locked_one_does_not_open()
	{
		Game.ch = 2;
		Host.Load("Map");
		// At chapter 2, chapter 1 is complete, chapter 2 is open and chapter 3 is locked, so
		// clicking Chapter3 stays on the map.
		Assert.Equal(new[] { MapState.Complete, MapState.Incomplete, MapState.Lock },
			new[] { 1, 2, 3 }.Select(i => GameObject.Find("Chapter" + i).GetComponent<MapButton>().mode));
		Host.Click("Chapter3");
		Assert.Equal("Map", Host.Scene);
		Host.Click("Chapter2");
		Assert.Equal("2LivingRoom", Host.Scene);
	}

	[Fact]
	public void Chapter1_clue_then_collapse_into_the_cg_ends_the_chapter_and_a_revisit_ends_at_once()
	{
		Game.ch = 1;
		CH1.first = true;
		Host.Load("1Kitchen");
		// Talk jumps straight to the label, so the test skips the lines before the clue.
		Host.UI.Talk("1-7");
		Host.NextUntil(() => GameObject.Find("Bowl"));
		Host.Click("Bowl");
		Assert.Equal("這個外賣的碗裡，裝的不就是紅燒牛肉嗎?", Host.Said);
		// Once the bowl clue is found, the fridge is no longer in the scene.
		Assert.False(GameObject.Find("Fridge"));

		Collapse();
		Assert.True(CH1.collapse);
		// After the collapse, the character's sprite is its trans sprite.
		Assert.Equal(Game.chara().trans, Game.chara().GetComponentInChildren<SpriteRenderer>().sprite);
		Assert.Equal("媽：身為一個貴婦，怎麼能去做家事呢?", Host.Said);
		Host.NextUntil(() => Host.Scene == "Map");
		Assert.Equal(2, Game.ch);

		Host.Load("1Kitchen");
		// On a second visit, the first Next already gives the closing line.
		Host.Next();
		Assert.Equal("媽：貴婦就要有貴婦的優雅。", Host.Said);
	}

	[Fact]
	public void Chapter2_clues_of_two_groups_then_the_collapse_end_the_chapter()
	{
		Game.ch = 2;
		Host.Load("2LivingRoom");
		// Two Talk jumps reach one clue from each group, and the collapse only comes after both.
		Host.UI.Talk("1-6");
		Host.NextUntil(() => GameObject.Find("Trousers"));
		Host.Click("Trousers");
		Host.UI.Talk("1-10");
		Host.NextUntil(() => GameObject.Find("Complaints"));
		Host.Click("Complaints");
		Assert.Equal("好多張投訴單喔。", Host.Said);
		Collapse();
		Assert.True(CH2.collapse);
		Host.NextUntil(() => Host.Scene == "Map");
		Assert.Equal(3, Game.ch);
	}

	[Fact]
	public void Chapter3_changes_and_fades_the_backgrounds_with_a_sound_at_the_fourth()
	{
		Game.ch = 3;
		Host.Load("3Room");
		AudioSource sound = GameObject.Find("Manager").GetComponent<AudioSource>();
		Host.UI.Talk("1-4");
		// The sound is still silent at background 2 and starts at background 3, the fourth
		// counting from 0.
		Host.NextUntil(() => CH3.bg == 2);
		Assert.False(sound.isPlaying);
		Host.NextUntil(() => CH3.bg == 3);
		Assert.True(sound.isPlaying);
		// Only one Room object is left, so the faded backgrounds do not pile up.
		Assert.Single(Engine.objects, o => o.name == "Room");
		Host.NextUntil(() => Host.Scene == "ExMap");
		Assert.Equal(4, Game.ch);
	}

	[Fact]
	public void Chapter4_asking_marks_the_dead_end_and_darkens_the_scene_else_not()
	{
		Game.ch = 4;
		Host.Load("4Kitchen");
		AudioSource sound = GameObject.Find("Manager").GetComponent<AudioSource>();
		Host.NextUntil(() => Host.Options.Length == 2);
		// Option 1 is the asking choice. It sets the dead end, and once the sound stops the
		// background fades out and the character turns black.
		Host.Choose(1);
		Assert.True(Game.deadEnd);
		Host.NextUntil(() => !sound.isPlaying);
		Scenes.Run(3);
		Assert.True(Sprite("Background").color.a <= 0);
		Assert.Equal(Game.chara().black, Game.chara().GetComponentInChildren<SpriteRenderer>().sprite);
		Host.NextUntil(() => Host.Scene == "ExMap");
		Assert.Equal(5, Game.ch);

		// The flag is cleared so the second run can show that option 2 in the living room leaves
		// it false.
		Game.deadEnd = false;
		Host.Load("4LivingRoom");
		Host.NextUntil(() => Host.Options.Length == 2);
		Host.Choose(2);
		Host.NextUntil(() => Host.Scene == "ExMap");
		Assert.False(Game.deadEnd);
	}

	[Fact]
	public void ExMap_says_its_message_hides_it_and_at_chapter5_opens_only_the_room()
	{
		Game.ch = 4;
		Host.Load("ExMap");
		Assert.Equal("肉塊找到，兇手找到，布丁......", Host.Said);
		Host.Next();
		// The first Next hides the UI on the chapter 4 map, and clicking Room shows it again
		// without leaving.
		Assert.False(Host.UI.gameObject.activeSelf);
		Host.Click("Room");
		Assert.Equal(("ExMap", true), (Host.Scene, Host.UI.gameObject.activeSelf));

		Game.ch = 5;
		Host.Load("ExMap");
		Assert.Equal("先回房間整理情報吧。", Host.Said);
		// At chapter 5 the kitchen does not open, while Room and DogHouse do.
		Host.Click("Kitchen");
		Assert.Equal("ExMap", Host.Scene);
		Host.Click("Room");
		Host.Next();
		Assert.Equal(("5Room", "這隻狗怎在我房間?"), (Host.Scene, Host.Said));

		Host.Load("ExMap");
		Host.Click("DogHouse");
		Host.Next();
		Assert.Equal(("DogHouse", "這什麼噁心的東西?"), (Host.Scene, Host.Said));
	}

	[Fact]
	public void Chapter5_the_box_and_the_right_shard_lead_on_with_the_dog()
	{
		Game.ch = 5;
		Host.Load("5Room");
		Host.NextUntil(() => GameObject.Find("PuddingBox"));
		Host.Click("PuddingBox");
		string said = Host.Said;
		// Until the box is clicked a second time, Next leaves the line unchanged.
		Host.Next();
		Assert.Equal(said, Host.Said);
		Host.Click("PuddingBox");
		Assert.Equal("布丁的盒子!", Host.Said);
		Assert.False(GameObject.Find("PuddingBox"));

		Host.NextUntil(() => GameObject.Find("Shard1"));
		// After Shard1, the test waits for Shard1 to be shown again before clicking Shard2, which
		// leads on to the choice.
		Host.Click("Shard1");
		Host.NextUntil(() => GameObject.Find("Shard1"));
		Host.Click("Shard2");
		Host.NextUntil(() => Host.Options.Length == 2);
		Host.Choose(2);
		Host.NextUntil(() => Host.Scene == "ExMap");
		Assert.Equal(6, Game.ch);
	}

	[Fact]
	public void Chapter6_feeding_ends_in_2_with_the_sound_kept_else_the_dead_end_branches_to_3_or_4()
	{
		Host.Load("DogHouse");
		Host.NextUntil(() => Host.Options.Length == 2);
		// The map sprite is still at full red when the choice comes.
		Assert.True(Sprite("Map").color.r >= 1);
		Host.Choose(1);
		Host.NextUntil(() => Host.Said == "臭狗走，好心帶你散步。");
		Host.UI.Next();
		Scenes.Run(1.5f);
		// Feeding ends in End2, and SoundSP is still playing there.
		Assert.Equal("End2", Host.Scene);
		Assert.True(GameObject.Find("SoundSP").GetComponent<AudioSource>().isPlaying);

		foreach (var (dead, end) in new[] { (true, "End3"), (false, "End4") }) {
			Game.deadEnd = dead;
			// ID goes back to 0 so the reloaded DogHouse starts its script from the top. With the
			// dead-end flag the run ends in End3, without it in End4.
			Game.ID = 0;
			Host.Load("DogHouse");
			Host.NextUntil(() => Host.Options.Length == 2);
			Host.Choose(2);
			Host.NextUntil(() => Host.Scene == end);
		}
	}

	[Fact]
	public void Ending_adds_its_bit_when_its_animation_ends_and_ending3_talks_first()
	{
		Host.Load("5Room");
		Host.UI.Talk("End1");
		Host.NextUntil(() => Host.Scene == "End1");
		Scenes.Run(4);
		// End1 sets Ending to 1. End3 then makes it 5, so End3's bit is 4, added to the 1 already
		// there.
		Assert.Equal(("Title", 1), (Host.Scene, PlayerPrefs.GetInt("Ending")));

		Host.Load("End3");
		Scenes.Run(6);
		Host.Click("EndingText");
		Assert.Equal("死兔崽子，果然知情了。", GameObject.Find("EndingText").GetComponentInChildren<Text>().text);
		// Eight more clicks keep End3 going. Only the tenth click in all returns to the title.
		for (int i = 0; i < 8; i++)
			Host.Click("EndingText");
		Assert.Equal("End3", Host.Scene);
		Host.Click("EndingText");
		Assert.Equal(("Title", 5), (Host.Scene, PlayerPrefs.GetInt("Ending")));
	}

	[Fact]
	public void True_scene_sets_over_and_its_story_ends_in_the_staff_roll_then_the_title()
	{
		Host.Load("SP");
		// Loading SP alone sets Over to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Over"));
		// Each loop presses the mouse and runs 4, at most 100 times, until the staff roll appears.
		for (int i = 0; i < 100 && !GameObject.Find("Staff"); i++) {
			Input.mouseDown = true;
			Scenes.Run(4);
		}
		Assert.Equal("SP", Host.Scene);
		Assert.True(GameObject.Find("Staff"));
		// After Staff appears, the roll is still on at 35 and is back at the title by 45.
		Scenes.Run(35);
		Assert.Equal("SP", Host.Scene);
		Scenes.Run(10);
		Assert.Equal("Title", Host.Scene);
	}

	[Fact]
	public void Save_then_load_restores_the_scene_and_the_progress_and_shift_q_wipes_all()
	{
		Game.ch = 2;
		Game.deadEnd = true;
		// Flags from several chapters are set so the load can be shown to restore all of them
		// along with the dialog ID.
		CH1.T = "1-C";
		CH3.bg = 2;
		Host.Load("2LivingRoom");
		Host.Next();
		Host.Next();
		int id = Game.ID;
		Host.UI.Save();
		Assert.True(GameObject.Find("Saved").GetComponent<Animation>().isPlaying);

		// Restart clears the state, so the values asserted after loading can only come from the
		// save.
		Game.Restart();
		Host.Load("Title");
		GameObject.Find("Load").SendMessage("GameLoad");
		Scenes.Run(2);
		Assert.Equal(("2LivingRoom", id, 2, true, "1-C", 2), (Host.Scene, Game.ID, Game.ch, Game.deadEnd, CH1.T, CH3.bg));

		// Shift and Q return to the title and empty the save string.
		Host.Key(KeyCode.LeftShift, KeyCode.Q);
		Assert.Equal(("Title", ""), (Host.Scene, PlayerPrefs.GetString("Save")));
	}

	[Fact]
	public void Cheats_open_the_ex_map_by_e_and_x_by_the_upright_device_held_2s_or_by_the_debug_object()
	{
		Host.Load("Title");
		// E held with X pressed jumps to the extra map at chapter 4.
		Host.Key(KeyCode.E, KeyCode.X);
		Assert.Equal(("ExMap", 4), (Host.Scene, Game.ch));

		Host.Load("Title");
		// An upright device with GoldenFinger released after 1 does nothing. Held down for 4, it
		// opens the extra map.
		Input.acceleration = new Vector3(0, 1, 0);
		GameObject.Find("GoldenFinger").SendMessage("OnMouseDown");
		Scenes.Run(1);
		GameObject.Find("GoldenFinger").SendMessage("OnMouseUp");
		Scenes.Run(3);
		Assert.Equal("Title", Host.Scene);
		GameObject.Find("GoldenFinger").SendMessage("OnMouseDown");
		Scenes.Run(4);
		Assert.Equal("ExMap", Host.Scene);

		Host.Load("Title");
		Host.Click("Debug");
		Assert.Equal("ExMap", Host.Scene);
	}

	[Fact]
	public void Small_parts_button_effect_screen_fade_item_image_dont_destroy_and_the_note()
	{
		Host.Load("Title");
		Transform start = GameObject.Find("Start").transform;
		start.SendMessage("OnMouseDown");
		// A press scales the button to 0.9, and a release sets it back to 1.
		Assert.Equal(.9f, start.localScale.x);
		start.SendMessage("OnMouseUp");
		Assert.Equal(1, start.localScale.x);
		Image black = GameObject.Find("Black").GetComponent<Image>();
		Assert.Equal(0, black.color.a);
		start.SendMessage("GameStart");
		Scenes.Run(1);
		// GameStart brings the black cover from clear to opaque within 1.
		Assert.Equal(1, black.color.a);

		Host.Load("1Kitchen");
		// SelectObject with 0 spawns the bowl, and the spawned image is gone after running 4.
		GameObject.Find("Options").SendMessage("SelectObject", "0");
		Assert.True(GameObject.Find("Bowl"));
		Game.chapter().SpawnImage(0);
		Assert.True(GameObject.Find("Image"));
		Scenes.Run(4);
		Assert.False(GameObject.Find("Image"));

		Host.Load("DogHouse");
		// SoundSP is there after End2 and is gone once the map is loaded.
		Host.Load("End2");
		Assert.True(GameObject.Find("SoundSP"));
		Host.Load("Map");
		Assert.False(GameObject.Find("SoundSP"));
	}
}
