/*
 * Checks the game's scenes end to end. Each test calls Play.Start, which gives a fresh temporary
 * preferences file, resets time scale, difficulty, tutorial counters and volumes, and opens a new
 * output log. It then sends commands such as tap NAME, wait SECONDS, drag NAME AMOUNT, back and
 * focus BOOL through Play.Do. Checks read scene objects by name, static state such as Game.Dna and
 * Time.timeScale, and the lines logged to Play.output. The tests share static state, which works
 * because Play.cs turns off parallel test runs; one test instead runs the Player twice as its own
 * process over one preferences file.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, run from the Player's scenes as a user would.
/// </summary>
public class JobTests
{
	[Fact]
	public void Menu_PlayFadesIntoTheGame_SettingsOpens_BackQuits()
	{
		Play.Start("Menu");
		Play.Do("tap PlayBtn", "wait 1");
		// The log holds lines such as "sound NAME volume V" and "scene NAME", and the checks
		// search all of it as text.
		Assert.Contains("sound DownSnd volume 1", Play.output.ToString());
		// One second after the tap the Menu sprite is still at full alpha and no scene change is
		// logged; the change to Game comes only within the next second.
		Assert.Equal(1, Play.Get<SpriteRenderer>("Menu").color.a);
		Assert.DoesNotContain("scene Game", Play.output.ToString());
		Play.Do("wait 1");
		Assert.Contains("scene Game", Play.output.ToString());

		// Each Play.Start replaces the log, so the earlier "scene Game" line cannot satisfy the
		// next check.
		Play.Start("Menu");
		Play.Do("tap SettingsBtn", "wait 2");
		Assert.Contains("scene Settings", Play.output.ToString());

		Play.Start("Menu");
		// Host.quit is the flag that Application.Quit sets, so the back key on the menu must reach
		// Application.Quit.
		Play.Do("back");
		Assert.True(Host.quit);
	}

	[Fact]
	public void Settings_MuteDragAndDifficulty_BackToMenu()
	{
		Play.Start("Settings");
		Play.Do("tap SoundBtn");
		Assert.Equal(0, MSound.volume);
		Assert.Equal(0.5f, Play.Get<SpriteRenderer>("SoundBtn").color.a);
		// This is checked straight after the tap with no wait, so the button's scale must already
		// be 1.
		Assert.Equal(1, Play.Find("SoundBtn").transform.localScale.x);
		Assert.Equal(0, Play.Get<MSlider>("SoundSlider").value);
		// The tap's own UpSnd is logged at volume 0, so the mute takes effect before that sound
		// plays.
		Assert.Contains("sound UpSnd volume 0", Play.output.ToString());
		Play.Do("tap SoundBtn");
		Assert.Equal(1, MSound.volume);
		Assert.Equal(1, Play.Get<MSlider>("SoundSlider").value);
		Assert.Contains("sound UpSnd volume 1", Play.output.ToString());

		Play.Do("tap MusicBtn");
		Assert.Equal(0, MMusic.volume);
		Assert.Equal(0.5f, Play.Get<SpriteRenderer>("MusicBtn").color.a);
		// Dragging the slider up from a muted volume also restores the button's full alpha, so the
		// mute look follows the volume, not only taps.
		Play.Do("drag MusicSlider 30");
		Assert.Equal(0.6f, MMusic.volume, 3);
		Assert.Equal(1, Play.Get<SpriteRenderer>("MusicBtn").color.a);
		// A long enough drag to the left brings the sound to 0 and gives the button the same half
		// alpha as a tap.
		Play.Do("drag SoundSlider -150");
		Assert.Equal(0, MSound.volume);
		Assert.Equal(0.5f, Play.Get<SpriteRenderer>("SoundBtn").color.a);

		// Play.Start set StaticData.difficult to EASY, so this check sees that reset, not a saved
		// choice.
		Assert.Equal(Level.EASY, StaticData.difficult);
		Play.Do("tap HardBtn");
		Assert.Equal(Level.HARD, StaticData.difficult);
		Assert.Equal(Color.white, Play.Get<SpriteRenderer>("HardBtn").material.color);
		Assert.Equal(Color.gray, Play.Get<SpriteRenderer>("EasyBtn").material.color);
		Assert.Equal(Color.gray, Play.Get<SpriteRenderer>("NormalBtn").material.color);
		Play.Do("tap NormalBtn");
		Assert.Equal(Level.MEDIUM, StaticData.difficult);

		Play.Do("tap BackBtn", "wait 3");
		Assert.Contains("scene Menu", Play.output.ToString());
		Play.Start("Settings");
		Play.Do("back", "wait 3");
		Assert.Contains("scene Menu", Play.output.ToString());
	}

	[Fact]
	public void Settings_VolumesAreThereAfterARestart()
	{
		string prefs = Path.GetTempFileName();
		// The first process mutes the sound and drags the music slider. The second only prints the
		// scene with "look". Nothing in memory carries over between them, only the prefs file.
		Play.Run(prefs, "Settings", "tap SoundBtn\ndrag MusicSlider -75\n");
		string look = Play.Run(prefs, "Settings", "look\n");
		Assert.Contains("SoundBtn sprite=SoundBtn color=1,1,1,0.5", look);
		// Cutting the printout at each slider's name limits the search to that entry onward. The
		// trailing newline keeps " value=0" from matching inside " value=0.25".
		Assert.Contains(" value=0\n", look.Substring(look.IndexOf("SoundSlider ")));
		Assert.Contains(" value=0.25\n", look.Substring(look.IndexOf("MusicSlider ")));
	}

	[Fact]
	public void Game_DaysRun_BonusesBlinkPayAndExpire()
	{
		Play.Start("Game");
		Play.Do("wait 4.1");
		Assert.Equal("2", Play.Text("DaysLabel"));
		GameObject bonus = Play.Find("BonusPopup(Clone)");
		int area = bonus.GetComponent<BonusPopup>().baseID;
		Assert.Equal("SpawnArea" + area, bonus.transform.parent.gameObject.name);
		// Blinks itself advances the game 0.8 seconds, so the bonus must last at least that long
		// for the tap that follows.
		Assert.True(Play.Blinks(Game.instance.Panels[area]));

		Play.Do("tap BonusPopup(Clone)");
		// The bonus pays a random amount, so only a range is checked.
		Assert.InRange(Game.Dna, 2, 5);
		foreach (MLabel label in Game.instance.DNALabels) Assert.Equal(Game.Dna.ToString(), label.text);
		// The reference is not cleared by Destroy; it compares equal to null because the stub's ==
		// treats a destroyed Object as null.
		Assert.True(bonus == null);
		Assert.False(Play.Blinks(Game.instance.Panels[area]));

		Play.Do("wait 4");
		GameObject next = Play.Find("BonusPopup(Clone)");
		Assert.True(next != null);
		// The second bonus is never tapped and is gone within 5 seconds, so bonuses expire on
		// their own.
		Play.Do("wait 5");
		Assert.True(next == null);
	}

	[Fact]
	public void VirusMenu_ShowsUpgrades_EvolvesWhatIsPaidFor()
	{
		Play.Start("Game");
		Play.Do("tap VirusBtn");
		Assert.True(Play.Shown("SystemMenu"));
		Assert.False(Play.Shown("SymptomsMenu"));
		Assert.False(Play.Shown("MainScreen"));
		Assert.Equal(0, Time.timeScale);

		Play.Do("tap VirusSystemBtn0");
		Assert.Equal("Muscular system", Play.Text("UpgradeType"));
		Assert.Equal("7 BIO points", Play.Text("LabelCost"));
		Assert.StartsWith("LEVEL 1.\nMyositis.", Play.Text("Description"));
		Assert.False(Host.Touchable(Play.Find("Evolve")));

		Game.Dna = 10;
		// With Dna at 10, the system is selected again before Evolve, and the cost of 7 leaves the
		// 3 checked next.
		Play.Do("tap VirusSystemBtn0", "tap Evolve");
		Assert.Equal(3, Game.Dna);
		Assert.Equal(1, Game.instance.abilityList[0].abilityLevel);
		Assert.Equal(0.01f, Game.instance.SystemDyingValue[0]);
		Assert.False(Host.Touchable(Play.Find("Evolve")));

		Play.Do("tap SymptomsBtn");
		Assert.True(Play.Shown("SymptomsMenu"));
		Assert.False(Play.Shown("SystemMenu"));
		Game.Dna = 12;
		Play.Do("tap VirusSystemBtn9");
		Assert.Equal("Difficulty of diagnosing", Play.Text("UpgradeType"));
		Assert.Equal("9 BIO points", Play.Text("LabelCost"));
		// This buys the harder diagnosis that the last check of the test depends on.
		Play.Do("tap Evolve");

		Play.Do("tap VirusBackBtn");
		Assert.False(Play.Shown("VirusMenu"));
		Assert.True(Play.Shown("MainScreen"));
		Assert.Equal(1, Time.timeScale);
		Play.Do("tap VirusBtn", "back");
		Assert.False(Play.Shown("VirusMenu"));
		Assert.Equal(1, Time.timeScale);

		// The harder diagnosis keeps a system at 0.35 health from starting the cure.
		Game.instance.SystemHealth[1] = 0.35f;
		// The Cure test sees a system weakened to 0.2 raise the "Cure progress" news within 5.1
		// seconds. Here the same span passes with no popup, which is also too early for the
		// 30-second news.
		Play.Do("wait 5.1");
		Assert.False(Play.Shown("NewsPopup"));
	}

	[Fact]
	public void Panels_OpenTheirBase_ASecondTapClosesIt()
	{
		Play.Start("Game");
		Play.Do("tap Panel2");
		Assert.True(Play.Shown("Base2"));
		Assert.Equal("b_abilities_on", Play.Get<SpriteRenderer>("Panel2").sprite.name);
		// Opening Base5 closes Base2, so only one base is shown at a time.
		Play.Do("tap Panel5");
		Assert.False(Play.Shown("Base2"));
		Assert.True(Play.Shown("Base5"));
		Play.Do("tap Panel5");
		Assert.False(Play.Shown("Base5"));
	}

	[Fact]
	public void Pause_ByButtonBackKeyAndFocus_MenuButtonSavesAndLeaves()
	{
		Play.Start("Game");
		Play.Do("tap PauseBtn");
		Assert.True(Play.Shown("Pause"));
		// The day label is read before and after 5 seconds of waiting; equal values show that the
		// pause stops the day counter.
		string day = Play.Text("DaysLabel");
		Play.Do("wait 5");
		Assert.Equal(day, Play.Text("DaysLabel"));
		Play.Do("tap PlayBtn");
		Assert.False(Play.Shown("Pause"));
		Assert.Equal(1, Time.timeScale);

		Play.Do("back");
		Assert.True(Play.Shown("Pause"));
		Assert.Equal(0, Time.timeScale);
		Play.Do("back");
		Assert.False(Play.Shown("Pause"));
		Assert.Equal(1, Time.timeScale);

		Play.Do("focus true");
		Assert.False(Play.Shown("Pause"));
		Play.Do("focus false");
		Assert.True(Play.Shown("Pause"));
		Assert.False(StaticData.selecting);
		Assert.Equal(0, Time.timeScale);
		// After resuming with PlayBtn, the back key pauses again.
		Play.Do("tap PlayBtn", "back");
		Assert.True(Play.Shown("Pause"));
		Play.Do("tap MenuBtn", "wait 2");
		Assert.Contains("scene Menu", Play.output.ToString());
		// Play.Start set TutorialPass only in memory. The line reaches the file only through
		// PlayerPrefs.Save, which writes each key as KEY<tab>VALUE, so leaving by MenuBtn must
		// save.
		Assert.Contains("TutorialPass\tTrue", File.ReadAllText(PlayerPrefs.path));
	}

	[Fact]
	public void Help_OpensAndCloses_BackKeyRunsTheNewestAction()
	{
		Play.Start("Game");
		Play.Do("tap HelpBtn");
		Assert.True(Play.Shown("HelpPopup"));
		Assert.Equal(0, Time.timeScale);
		Play.Do("tap closeHelp");
		Assert.False(Play.Shown("HelpPopup"));
		Assert.Equal(1, Time.timeScale);

		// The help's back action is the newest; the game's own pause lies under it.
		Play.Do("tap HelpBtn", "back");
		Assert.False(Play.Shown("HelpPopup"));
		Assert.False(Play.Shown("Pause"));
		Assert.Equal(1, Time.timeScale);
		// With the help's action used up, the back key falls through to the game's pause.
		Play.Do("back");
		Assert.True(Play.Shown("Pause"));
	}

	[Fact]
	public void News_EveryThirtySeconds_StopsTimeUntilClosed()
	{
		Play.Start("Game");
		Play.Do("wait 29.9");
		Assert.False(Play.Shown("NewsPopup"));
		// Waiting 29.9 seconds and then 0.2 more brackets the news at 30 seconds.
		Play.Do("wait 0.2");
		Assert.True(Play.Shown("NewsPopup"));
		Assert.Equal(0, Time.timeScale);
		List<string> texts = new List<string>();
		// The popup shows either a tip or a patient news item; the header decides which list the
		// label's text must come from.
		bool tip = Play.Text("NewsHeader") == "Game tip";
		foreach (StaticData.Advice advice in tip ? StaticData.Advices : StaticData.Newses) texts.Add(advice.textAdvice);
		Assert.Contains(Play.Text("LabelNews"), texts);
		if (!tip) Assert.Equal("Patient's activity", Play.Text("NewsHeader"));

		string day = Play.Text("DaysLabel");
		Play.Do("wait 5");
		Assert.Equal(day, Play.Text("DaysLabel"));
		Play.Do("tap CloseNews");
		Assert.False(Play.Shown("NewsPopup"));
		Assert.Equal(1, Time.timeScale);
		Play.Do("wait 30");
		Assert.True(Play.Shown("NewsPopup"));
	}

	[Fact]
	public void Cure_FillsAndTheGameIsLost_AllSystemsOvercomeWin()
	{
		Play.Start("Game");
		Play.Do("wait 1");
		Game.instance.SystemHealth[0] = 0.2f;
		Play.Do("wait 4.1");
		Assert.True(Play.Shown("NewsPopup"));
		Assert.Equal("Cure progress", Play.Text("NewsHeader"));
		// Closing the news, waiting and pressing back checks that the back key still pauses after
		// a news popup.
		Play.Do("tap CloseNews", "wait 3", "back");
		Assert.True(Play.Shown("Pause"));
		Play.Do("back");
		// The cure bar's x scale is above 0.002 once the cure has started.
		Assert.True(Play.Find("CureBar").transform.localScale.x > 0.002f);
		// With the cure set just under 1, the 3-second wait carries it to the "Defeat" news.
		Game.instance.cure = 0.999f;
		Play.Do("wait 3");
		Assert.Equal("Defeat", Play.Text("NewsHeader"));
		Play.Do("tap CloseNews", "wait 2");
		Assert.Contains("scene Menu", Play.output.ToString());

		Play.Start("Game");
		Play.Do("wait 1");
		// Eight systems, indices 0 to 7, are pushed past 1, which brings "Victory" instead.
		for (int i = 0; i < 8; i++) Game.instance.SystemDyingValue[i] = 1.5f;
		Play.Do("wait 4.1");
		Assert.Equal("Victory", Play.Text("NewsHeader"));
		// Color has no Equals of its own, so the check compares field by field and 0.235 must
		// match the float exactly.
		Assert.Equal(new Color(1.0f, 0.235f, 0.235f), Play.Get<SpriteRenderer>("Icon").color);
		Play.Do("tap CloseNews", "wait 2");
		Assert.Contains("scene Menu", Play.output.ToString());
	}

	[Fact]
	public void Tutorial_GuidesTheFirstGame_ThenIsSavedAsPassed()
	{
		// Passing false leaves TutorialPass unset, so this run is a first game with the tutorial.
		Play.Start("Menu", false);
		Play.Do("tap PlayBtn", "wait 2", "wait 8.5");
		GameObject finger = Play.Find("fing");
		Assert.True(finger.activeSelf);
		string panel = finger.transform.parent.gameObject.name;
		Assert.StartsWith("Panel", panel);

		Play.Do("tap " + panel);
		// The loop ends when StaticData.count_show_DNA, set to 7 by Play.Start, falls to 0, or
		// after 400 half-second steps (200 seconds).
		for (int i = 0; i < 400 && StaticData.count_show_DNA > 0; i++)
		{
			Play.Do("wait 0.5");
			if (Play.Shown("NewsPopup")) Play.Do("tap CloseNews");
			// GameObject.Find, unlike Play.Find, skips inactive objects, so a hidden bonus is
			// never tapped. Each bonus found must carry the finger.
			GameObject bonus = GameObject.Find("BonusPopup(Clone)");
			if (bonus == null) continue;
			Assert.Equal(bonus.transform, finger.transform.parent);
			Play.Do("tap BonusPopup(Clone)");
		}
		// Dna ends at 7, the same number as the tutorial bonus count that Play.Start set.
		Assert.Equal(7, Game.Dna);

		Play.Do("wait 3.1");
		Assert.Equal("VirusBtn", finger.transform.parent.gameObject.name);
		Play.Do("tap VirusBtn");
		string system = finger.transform.parent.gameObject.name;
		Assert.StartsWith("VirusSystemBtn", system);
		Play.Do("tap " + system);
		Assert.Equal("Evolve", finger.transform.parent.gameObject.name);
		Play.Do("tap Evolve");
		Assert.Equal("VirusBackBtn", finger.transform.parent.gameObject.name);
		Play.Do("tap VirusBackBtn");
		Assert.False(finger.activeSelf);
		Assert.DoesNotContain("Exception", Play.output.ToString());

		Play.Do("tap PauseBtn", "tap MenuBtn", "wait 2", "tap PlayBtn", "wait 2");
		// The log is cut at the last "scene Game" line so that the first game's "start tutorial"
		// is not counted.
		string second = Play.output.ToString().Substring(Play.output.ToString().LastIndexOf("scene Game"));
		Play.Do("wait 9");
		Assert.DoesNotContain("start tutorial", second);
		// Play.Find is used here because the finger is inactive and GameObject.Find would return
		// null.
		Assert.False(Play.Find("fing").activeSelf);
	}

	[Fact]
	public void Levels_ArrowsAndSwipesTurnTheCarousel()
	{
		Play.Start("Levels");
		Play.Do("wait 0.1");
		// FindAll keeps the order of Host.objects, so items[0] is the first item clone created.
		List<GameObject> items = Host.objects.FindAll(go => go.name == "Item(Clone)");
		Assert.Equal(4, items.Count);
		Assert.Equal(-0.2f, items[0].transform.position.y, 3);
		Assert.Equal(1, items[0].GetComponent<SpriteRenderer>().color.a);

		// The front item goes one place on: to the right, smaller and fainter.
		Play.Do("tap RightArrow", "wait 0.3");
		// Turning right moves item 0 off the front and brings item 3 to the front.
		Assert.Equal(2, items[0].transform.position.x, 3);
		Assert.Equal(0, items[0].transform.position.y, 3);
		Assert.Equal(0.65f, items[0].transform.localScale.x, 3);
		Assert.Equal(0.75f, items[0].GetComponent<SpriteRenderer>().color.a, 3);
		Assert.Equal(-0.2f, items[3].transform.position.y, 3);

		// A leftward drag of 120 undoes the arrow's turn: item 0 is back in front at x 0, y -0.2
		// and scale 1.
		Play.Do("drag DragScroller -120", "wait 0.3");
		Assert.Equal(0, items[0].transform.position.x, 3);
		Assert.Equal(-0.2f, items[0].transform.position.y, 3);
		Assert.Equal(1, items[0].transform.localScale.x, 3);

		// A press the other way while the carousel turns is dropped, and the next turn still
		// takes the front item one place on.
		Play.Do("tap RightArrow", "tap LeftArrow", "wait 0.3", "tap RightArrow", "wait 0.3");
		// Trace: the dropped LeftArrow means two right turns in all, 0 to 3 to 2. Item 2 is now in
		// front at y -0.2, and item 0, two places on, is at y 0.2.
		Assert.Equal(0.2f, items[0].transform.position.y, 3);
		Assert.Equal(-0.2f, items[2].transform.position.y, 3);
	}

	[Fact]
	public void Finish_ResumeLoadsLevels_BackLoadsMenu()
	{
		Play.Start("Finish");
		Play.Do("wait 0.1");
		// The Finish scene stops time by itself within 0.1 seconds.
		Assert.Equal(0, Time.timeScale);
		Play.Do("tap resumeBtn");
		Assert.Contains("scene Levels", Play.output.ToString());
		Assert.Equal(1, Time.timeScale);

		Play.Start("Finish");
		Play.Do("back");
		Assert.Contains("scene Menu", Play.output.ToString());
	}

	[Fact]
	public void TutorialOld_TapsWalkTheStepsWithTimeStopped()
	{
		Play.Start("TutorialOld");
		Play.Do("wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Play.Shown("MenuBtn"));
		Play.Do("tap TutorialOld");
		Assert.True(Play.Shown("TutorialObject7"));
		Assert.StartsWith("Look at the human body.", Play.Text("textBox"));
		// The first tap showed the first step; six more taps reach the last step, and time is
		// still stopped.
		for (int i = 0; i < 6; i++) Play.Do("tap TutorialOld");
		Assert.StartsWith("Congratulations!", Play.Text("textBox"));
		Assert.Equal(0, Time.timeScale);

		// The eighth tap ends the tutorial, restores time and shows the menu buttons.
		Play.Do("tap TutorialOld");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Shown("MenuBtn"));
		Assert.True(Play.Shown("PlayBtn"));
		Assert.False(Play.Shown("TutorialOld"));
	}

	[Fact]
	public void Difficulty_ChosenInSettings_ReachesTheGame()
	{
		Play.Start("Settings");
		// The difficulty choice is not reset by leaving Settings; it carries through the menu into
		// the game.
		Play.Do("tap HardBtn", "tap BackBtn", "wait 3", "tap PlayBtn", "wait 2");
		Assert.Contains("scene Game", Play.output.ToString());
		// On EASY the News test sees no popup in 29.9 seconds. On HARD the "Cure progress" news is
		// up by 20.5 seconds, with no system weakened by hand.
		Play.Do("wait 19");
		Assert.Equal("8", Play.Text("DaysLabel"));
		Assert.False(Play.Shown("NewsPopup"));
		Play.Do("wait 1.5");
		Assert.Equal("9", Play.Text("DaysLabel"));
		Assert.Equal("Cure progress", Play.Text("NewsHeader"));
	}

	[Fact]
	public void PauseButton_ThenBackKey_LeavesTheBackKeyPausing()
	{
		Play.Start("Game");
		// Pausing by the button and closing the pause with the back key.
		Play.Do("tap PauseBtn", "back");
		Assert.False(Play.Shown("Pause"));
		// The back key still opens the pause afterwards.
		Play.Do("back");
		Assert.True(Play.Shown("Pause"));
		Assert.Equal(0, Time.timeScale);
	}
}
