/*
 * The gameplay tests drive the game through Game.Run command lines, including "wait" seconds and
 * "tap x y" at a world position, plus direct engine steps and presses. They read results back from
 * MainCode_Gameplay's static counters, the scene's labels and effect clones, the printed lines and
 * the save XML. ToSong walks from the start to a chosen song. Notes gathers the live note clones
 * each time it is called. Play stands in for a player who taps each note once it comes within 0.5
 * of its target.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The gameplay scene, from the splash screen on through the example's commands.
public class GameplayTests : Run
{
	/// <summary>
	/// The easy save of the male song set, which ToSong plays because it never switches sets.
	/// </summary>
	static readonly string Save = Path.Combine(Folder, "Male_Level_Easy.xml");

	static void ToSong(string difficulty, int card)
	{
		ToDifficulty();
		// The card is the zero-based position in the song list.
		Commands("Function_ChooseDifficult " + difficulty, "Function_OpenSceen LevelSelection", "Function_ButtonPlay " + card);
	}

	static List<MainCode_Note> Notes()
	{
		return Engine.Objects().Where(g => g.name == "Note(Clone)").Select(g => g.GetComponent<MainCode_Note>()).ToList();
	}

	// On easy, a note takes the spawn interval as its growth speed.
	static MainCode_Note FirstNote()
	{
		// Steps one frame at a time until a note exists; it would never return if no note spawned.
		while (Notes().Count == 0)
			Frames(1);
		return Notes()[0];
	}

	static float Distance(MainCode_Note note)
	{
		// Both positions are Vector3 turned into Vector2, so z plays no part in the distance.
		return Vector2.Distance(note.transform.position, note._desPositon.position);
	}

	static void Tap(Vector3 at)
	{
		// Invariant formatting keeps a dot as the decimal mark, whatever the culture.
		Commands(FormattableString.Invariant($"tap {at.x} {at.y}"));
	}

	// Runs the song for that long, tapping each note close to its target but the first ones missed.
	static void Play(float seconds, int missed)
	{
		// The set makes each note count once, since a note is added only on the first frame it is
		// within 0.5. The counter skips that many notes in that order: with missed = 2, the first
		// two such notes are passed over and every later one is tapped.
		var seen = new HashSet<MainCode_Note>();
		// Sixty frames per second of song, so Play(25, …) runs 1500 frames.
		for (int frame = 0; frame < seconds * 60; frame++)
		{
			foreach (var note in Notes().Where(n => Distance(n) < 0.5f && seen.Add(n)))
				if (missed-- <= 0)
					Tap(note.transform.position);
			Engine.Step();
		}
	}

	[Fact]
	public void Notes_fall_in_the_lanes_and_are_judged_when_tapped_or_missed()
	{
		ToSong("easy", 0);
		Assert.Contains("play Training 01", Output);
		Assert.Equal("Training 01", Find<Text>("Text_NameSong").text);
		Assert.Equal("0:16", Find<Text>("Text_TimeSong").text);
		Assert.Equal("3", Find<Text>("Text_Time").text);
		// 4.3 s is past the three-second countdown and the first spawn, with one note on screen.
		Commands("wait 4.3");
		var note = Assert.Single(Notes());
		Assert.Empty(Find<Text>("Text_Time").text);
		Assert.Contains(note.transform.position.x, new[] { -2.15f, -0.7f, 0.7f, 2.15f });
		Assert.InRange(note.transform.position.y, -3, 3.9f);
		Assert.InRange(note.transform.localScale.x, 0.31f, 0.81f);
		// The note is still far from its target, so this tap is judged Bad and starts no combo.
		Assert.True(Distance(note) > 1.2f);
		Tap(note.transform.position);
		Assert.Equal(1, MainCode_Gameplay._numBad);
		Assert.Null(GameObject.Find("Image_Combo"));
		while (!Notes().Any(n => Distance(n) < 0.5f))
			Frames(1);
		Tap(Notes()[0].transform.position);
		Assert.Equal(1, MainCode_Gameplay._numPerfect);
		Assert.Equal("Score: " + MainCode_Gameplay._Score, Find<Text>("Text_Score").text);
		Assert.Equal("1", GameObject.Find("Image_Combo").GetComponentInChildren<Text>().text);
		// Left alone, later notes reach their targets untapped; the first miss leaves the slider
		// at 14 and clears the combo again.
		while (MainCode_Gameplay._numMiss == 0)
			Frames(1);
		Assert.Equal(14, Find<Slider>("Slider_Dead").value);
		Assert.Null(GameObject.Find("Image_Combo"));
	}

	[Fact]
	public void Pressing_a_lane_lights_its_string_and_enlarges_its_button_until_the_release()
	{
		ToSong("easy", 0);
		Engine.Press(0.5f, 0);
		Frames(1);
		Assert.Equal("String_Red", Find<SpriteRenderer>("StringGuitar_3").sprite.name);
		Assert.Equal("String_Blue", Find<SpriteRenderer>("StringGuitar_2").sprite.name);
		Assert.Equal(new Vector3(0.82f, 0.7f, 1), GameObject.Find("Button_3").transform.localScale);
		Engine.Release();
		Frames(1);
		Assert.Equal("String_Blue", Find<SpriteRenderer>("StringGuitar_3").sprite.name);
		Assert.Equal(new Vector3(0.62f, 0.5f, 1), GameObject.Find("Button_3").transform.localScale);
	}

	[Theory]
	[InlineData(0.7f, "Perfect")]
	[InlineData(0.1f, "Perfect")]
	[InlineData(0.9f, "Great")]
	[InlineData(1.1f, "Good")]
	[InlineData(1.4f, "Bad")]
	public void A_tap_is_judged_by_the_notes_distance_to_its_target(float distance, string judgement)
	{
		ToSong("easy", 0);
		Commands("wait 4.1");
		var note = Notes()[0];
		// The note is placed straight above its target at the given distance: 0.7 and 0.1 stay
		// Perfect, 0.9 is Great, 1.1 is Good and 1.4 is Bad. The one tap's score is 1000, 600, 400
		// or 100.
		note.transform.position = note._desPositon.position + new Vector3(0, distance, 0);
		Tap(note.transform.position);
		Assert.Equal(1, Count("Fx_" + judgement + "(Clone)"));
		Assert.Equal(judgement == "Perfect" ? 1000 : judgement == "Great" ? 600 : judgement == "Good" ? 400 : 100, MainCode_Gameplay._Score);
		Assert.Equal(0, MainCode_Gameplay._numMiss);
	}

	[Fact]
	public void Missing_the_difficultys_budget_of_notes_loses_and_saves_nothing()
	{
		ToSong("nomar", 0);
		// No taps at all on normal: the 24th missed note ends the song, Lose plays once and the
		// saved score stays at 0.
		Commands("wait 20");
		Assert.NotNull(GameObject.Find("Screen_GameOver"));
		Assert.Equal(24, MainCode_Gameplay._numMissNote);
		Assert.Single(Output.Split('\n'), l => l.Trim() == "play Lose");
		Assert.Null(GameObject.Find("Screen_Complete"));
		Assert.Contains("<Score>0</Score>", File.ReadAllText(Path.Combine(Folder, "Male_Level_Nomar.xml")));
	}

	[Fact]
	public void Finishing_the_song_wins_shows_the_results_and_saves_the_score_and_stars()
	{
		ToSong("easy", 0);
		// Every note is tapped, so the run ends in a win with no misses.
		Play(17.5f, 0);
		while (GameObject.Find("Screen_Complete") == null)
			Frames(1);
		Assert.Contains("play Win", Output);
		Assert.Contains("ad interstitial", Output);
		Assert.Empty(Notes());
		// The result labels appear in steps: the Perfect count after 1.2 s, then the max combo and
		// third star after 6 s more.
		Commands("wait 1.2");
		Assert.Equal(0, MainCode_Gameplay._numMiss);
		Assert.Equal(MainCode_Gameplay._numPerfect.ToString(), Find<Text>("Text_Perfect").text);
		Assert.Null(GameObject.Find("Text_Great"));
		Commands("wait 6");
		Assert.Equal("Max Combo: " + MainCode_Gameplay._numPerfect, Find<Text>("Text_MaxCombo").text);
		Assert.NotNull(GameObject.Find("Star_3"));
		var score = MainCode_Gameplay._Score;
		Assert.Contains("<Score>" + score + "</Score>", File.ReadAllText(Save));
		Commands("Function_OpenScene LevelSelection");
		// Back in the list, the first card shows the saved score and stars, and the second card
		// now opens.
		var cards = Cards();
		Assert.Equal("Score: " + score, Part<Text>(cards[0], "Text_Score").text);
		Assert.Equal(Color.white, Part<Image>(cards[0], "Star_3").color);
		Assert.Equal("Play", Part<Image>(cards[1], "Button_Play").sprite.name);
	}

	[Theory]
	[InlineData(4, 3)]
	[InlineData(5, 2)]
	[InlineData(9, 1)]
	public void The_stars_follow_the_misses(int missed, int stars)
	{
		ToSong("easy", 0);
		// The misses are the first notes that come within reach: 4 misses still earn 3 stars, 5
		// give 2 and 9 give 1.
		Play(25, missed);
		Assert.Equal(stars, new[] { "Star_1", "Star_2", "Star_3" }.Count(s => GameObject.Find(s) != null));
		Assert.Contains("<Star>" + stars + "</Star>", File.ReadAllText(Save));
	}

	[Fact]
	public void Training_songs_on_easy_come_slower_than_other_songs()
	{
		// The first start copies the save so it can be edited, and ToSong's own start leaves the
		// edit in place. One star on every song opens card 2, Rock Beat.
		Game.Start(Folder);
		File.WriteAllText(Save, File.ReadAllText(Save).Replace("<Star>0</Star>", "<Star>1</Star>"));
		ToSong("easy", 0);
		Assert.Equal(1, FirstNote()._speedGrowUp, 3);
		Commands("Function_OpenScene LevelSelection", "Function_ButtonPlay 2");
		Assert.Equal("Rock Beat", MainCode_Gameplay._nameSong);
		Assert.Equal(0.75f, FirstNote()._speedGrowUp, 3);
	}

	[Fact]
	public void Pause_stops_time_and_the_music_and_resumes_replays_or_leaves()
	{
		ToSong("easy", 0);
		Commands("wait 4.3", "Function_Pause");
		var note = Notes()[0];
		var at = note.transform.position;
		var music = Find<AudioSource>("A_Music(Clone)");
		// Pausing shows its screen and stops the music.
		Assert.NotNull(GameObject.Find("Screen_Pause"));
		Assert.False(music.isPlaying);
		Commands("wait 2");
		// Two seconds of paused waiting leave the note where it was.
		Assert.Equal(at, note.transform.position);
		Assert.Equal("0:12", Find<Text>("Text_TimeSong").text);
		// A second Pause resumes; 0.1 s later the note has moved again.
		Commands("Function_Pause", "wait 0.1");
		Assert.True(music.isPlaying);
		Assert.Null(GameObject.Find("Screen_Pause"));
		Assert.NotEqual(at, note.transform.position);
		// Opening Gameplay from the pause restarts the song: the countdown shows 3 and the notes
		// grow at the same speed.
		Commands("Function_Pause", "Function_OpenScene Gameplay", "wait 0.5");
		Assert.Equal("3", Find<Text>("Text_Time").text);
		Assert.Equal(note._speedGrowUp, FirstNote()._speedGrowUp);
		// Leaving to Menu from the pause gives back normal time.
		Commands("Function_Pause", "Function_OpenScene Menu");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}
}
