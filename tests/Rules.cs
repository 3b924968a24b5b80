/*
 * Feeds MainUI a hand-written script in place of a chapter's lines and steps it with Next and
 * Talk, checking what each kind of entry does. Labels are passed over and the wait holds. A plain
 * line dims the character to 0.2, while a colon line adds the speaker's name and lights it to 1.
 * Slash entries reach the chapter and spawn the image and the bowl.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules that the jobs rest on, beyond what the job tests walk through.
public class Rules
{
	public Rules() { Host.Reset(); }

	[Fact]
	public void Story_script_skips_labels_waits_calls_the_chapter_spawns_and_gives_each_line_its_speaker()
	{
		CH1.first = true;
		Game.ch = 3;
		Host.Load("1Kitchen");
		MainUI ui = Host.UI;
		SpriteRenderer chara = Game.chara().GetComponentInChildren<SpriteRenderer>();
		ui.st = new[] { "#a", "/W1", "yo", ":hi", "/@Coll", "/I0", "/*0", "#b", "/~1" };
		Game.ID = 0;
		ui.Next();
		Scenes.Run(.5f);
		ui.Next();
		Assert.Equal(2, Game.ID);
		Scenes.Run(1);
		Assert.Equal(("yo", .2f), (Host.Said, chara.color.r));
		ui.Next();
		Scenes.Run(1);
		Assert.Equal(("媽：hi", 1f), (Host.Said, chara.color.r));
		Assert.EndsWith("yo\n媽：hi", ui.his.GetComponentInChildren<Text>().text);

		ui.Next();
		Assert.True(CH1.collapse);
		Assert.True(GameObject.Find("Image"));
		Assert.True(GameObject.Find("Bowl"));
		ui.Next();
		Assert.Equal(6, Game.ID);
		ui.Talk("b");
		Scenes.Run(2);
		Assert.Equal(("Map", 3), (Host.Scene, Game.ch));
	}
}
