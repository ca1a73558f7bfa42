/*
 * The screen tests start the game on the empty save folder and move between scenes with the same
 * command lines the buttons send. They check the loaded scene name, PlayerPrefs values, printed
 * lines such as "url", "share", "play" and "scene", the save XML, and the labels' texts, colours
 * and font sizes. Restart shows what outlasts an engine reset on the same folder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The screens before gameplay, driven through the example's commands and scenes.
public class ScreenTests : Run
{
	[Fact]
	public void Splash_replaces_the_audio_pair_and_copies_the_saves_on_the_first_run_only()
	{
		// Start copies the save for the easy male set, with a score of 0.
		Game.Start(Folder);
		var save = Path.Combine(Folder, "Male_Level_Easy.xml");
		Assert.Contains("<Score>0</Score>", File.ReadAllText(save));
		var music = GameObject.Find("A_Music(Clone)");
		Commands("Function_OpenScreen Menu");
		Assert.Equal("Menu", Application.loadedLevelName);
		// Going back to Splash leaves one music object and one sound object, but the music one is
		// a new object that replaces the old.
		Application.LoadLevel("Splash");
		Frames(2);
		Assert.Equal(1, Count("A_Music(Clone)"));
		Assert.Equal(1, Count("A_Sound(Clone)"));
		Assert.NotSame(music, GameObject.Find("A_Music(Clone)"));
		// After a restart on the same folder, the splash leaves an existing save as written.
		File.WriteAllText(save, "<Data />");
		Restart();
		Assert.Equal("<Data />", File.ReadAllText(save));
	}

	[Fact]
	public void Menu_sets_vibrate_opens_links_shares_sets_up_the_ads_and_opens_the_settings()
	{
		// The ad manager must exist before the menu starts so that the menu can set it up.
		UM_AdManager.instance = new UM_AdManager();
		Game.Start(Folder);
		Commands("Function_OpenScreen Menu", "Function_OpenLink https://example.com/more", "Function_Share https://example.com/game");
		// Opening the menu sets vibrate to yes and initializes the ad manager.
		Assert.Equal("yes", PlayerPrefs.GetString("vibrate"));
		Assert.True(UM_AdManager.instance.IsInited);
		Assert.Contains("url https://example.com/more", Output);
		// The share text runs straight into the link, with no space.
		Assert.Contains("share Play with me!https://example.com/game", Output);
		Commands("Function_OpenScene Setting");
		Assert.Equal("Setting", Application.loadedLevelName);
	}

	[Fact]
	public void Menu_opens_the_tutorial_on_the_first_way_to_the_difficulty_only_across_a_restart()
	{
		Game.Start(Folder);
		// The first way to Difficult goes through Tutorial; after Restart it opens Difficult
		// directly, so that first visit is remembered across the restart.
		Commands("Function_OpenScreen Menu", "Function_OpenScene Difficult");
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Restart();
		Commands("Function_OpenScreen Menu", "Function_OpenScene Difficult");
		Assert.Equal("Difficult", Application.loadedLevelName);
	}

	[Fact]
	public void Tutorial_pages_wrap_at_both_ends()
	{
		Game.Start(Folder);
		// Back on the first tutorial page wraps to the fourth, and Next on the fourth wraps to the
		// first.
		Commands("Function_OpenScreen Menu", "Function_OpenScene Difficult", "Function_Back");
		Assert.Equal("Tutorial_4", Find<Image>("Image_Tut").sprite.name);
		Commands("Function_Next");
		Assert.Equal("Tutorial_1", Find<Image>("Image_Tut").sprite.name);
		Commands("Function_Next");
		Assert.Equal("Tutorial_2", Find<Image>("Image_Tut").sprite.name);
		Commands("Funtion_OpenScene Difficult");
		Assert.Equal("Difficult", Application.loadedLevelName);
	}

	[Fact]
	public void Settings_switch_music_sound_and_vibrate_and_show_them_as_left_on_the_next_visit()
	{
		Game.Start(Folder);
		// Each toggle starts on and is switched off once; the mail request prints a mailto url.
		Commands("Function_OpenScreen Menu", "Function_OpenScene Setting", "Function_Music", "Function_Sound", "Function_Vibrate", "Function_RequetsMail");
		Assert.True(Find<AudioSource>("A_Music(Clone)").mute);
		Assert.True(Find<AudioSource>("A_Sound(Clone)").mute);
		Assert.Equal("no", PlayerPrefs.GetString("vibrate"));
		Assert.Contains("url mailto:", Output);
		// With sound off, moving between screens prints no play line, and the settings screen
		// shows the state it was left in.
		var before = Output.Length;
		Commands("Function_OpenScene Menu", "Function_OpenScene Setting");
		Assert.DoesNotContain("play", Output.Substring(before));
		Assert.Equal("Music: Off", GameObject.Find("Button_Music").GetComponentInChildren<Text>().text);
		Assert.Equal("Sound: Off", GameObject.Find("Button_Sound").GetComponentInChildren<Text>().text);
		Assert.Equal("Vibrate: Off", GameObject.Find("Button_Ve").GetComponentInChildren<Text>().text);
		Assert.Equal(Color.gray, Find<Image>("Button_Ve").color);
		// Switching again turns music back on and vibrate back to yes.
		Commands("Function_Music", "Function_Vibrate");
		Assert.False(Find<AudioSource>("A_Music(Clone)").mute);
		Assert.Equal("Music: On", GameObject.Find("Button_Music").GetComponentInChildren<Text>().text);
		Assert.Equal("yes", PlayerPrefs.GetString("vibrate"));
	}

	[Fact]
	public void Difficulty_saves_the_song_set_shows_its_track_count_and_opens_the_song_list()
	{
		ToDifficulty();
		// The male set has 3 hard tracks; the female set, shown after the switch, has 4 easy
		// tracks, and its hard list has 4 cards.
		Assert.Equal("3 Tracks", GameObject.Find("Button_Hard").transform.FindChild("Text_Track").GetComponent<Text>().text);
		Commands("Function_MusicForFemale", "Function_OpenSceen Menu");
		// A screen change plays the button sound before the scene line.
		Assert.EndsWith("play ButtonBack\nscene Menu\n", Output.Replace("\r", ""));
		Commands("Function_OpenScene Difficult");
		// Choosing the female set stores "no" under musicformale.
		Assert.Equal("no", PlayerPrefs.GetString("musicformale"));
		Assert.Equal(Color.gray, Find<Image>("Button_Male").color);
		Assert.Equal(Color.white, Find<Image>("Button_Female").color);
		Assert.Equal("4 Tracks", GameObject.Find("Button_Easy").transform.FindChild("Text_Track").GetComponent<Text>().text);
		Commands("Function_ChooseDifficult hard", "Function_OpenSceen LevelSelection");
		Assert.Equal("HARD", Find<Text>("_title").text);
		Assert.Equal(4, Cards().Length);
	}

	[Fact]
	public void Song_list_shows_each_song_and_opens_only_the_first_while_none_has_a_star()
	{
		ToDifficulty();
		Commands("Function_MusicForMale", "Function_ChooseDifficult nomar", "Function_OpenSceen LevelSelection");
		// The normal list shows the three male songs, each unplayed, with score 0 and dim stars.
		Assert.Equal("NORMAL", Find<Text>("_title").text);
		var cards = Cards();
		Assert.Equal(new[] { "Training 01", "Training 02", "Rock Beat" }, cards.Select(c => Part<Text>(c, "Text_NameSong").text));
		Assert.All(cards, c => Assert.Equal("Score: 0", Part<Text>(c, "Text_Score").text));
		Assert.All(cards, c => Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 1), Part<Image>(c, "Star_1").color));
		Assert.Equal("Play", Part<Image>(cards[0], "Button_Play").sprite.name);
		// The second card is locked and tinted red; pressing it plays the back sound and stays in
		// the list.
		Assert.Equal(Color.red, cards[1].GetComponent<Image>().color);
		Commands("Function_ButtonPlay 1");
		Assert.EndsWith("play ButtonBack\n", Output.Replace("\r", ""));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Commands("Function_ButtonPlay 0");
		Assert.Equal("Gameplay", Application.loadedLevelName);
		Assert.Equal("Training 01", MainCode_Gameplay._nameSong);
	}

	[Fact]
	public void Song_list_shows_saved_stars_and_opens_the_song_after_a_starred_one()
	{
		ToDifficulty();
		// Written after the first start has copied the saves, so the list reads this content: 1234
		// and 2 stars on the first song.
		File.WriteAllText(Path.Combine(Folder, "Male_Level_Easy.xml"),
			"<Data><Song><Score>1234</Score><Star>2</Star></Song><Song><Score>0</Score><Star>0</Star></Song><Song><Score>0</Score><Star>0</Star></Song></Data>");
		Commands("Function_ChooseDifficult easy", "Function_OpenSceen LevelSelection");
		var cards = Cards();
		Assert.Equal("Score: 1234", Part<Text>(cards[0], "Text_Score").text);
		Assert.Equal(Color.white, Part<Image>(cards[0], "Star_2").color);
		Assert.NotEqual(Color.white, Part<Image>(cards[0], "Star_3").color);
		// A starred song opens only the next one; the third stays locked.
		Assert.Equal("Play", Part<Image>(cards[1], "Button_Play").sprite.name);
		Assert.Equal("Lock", Part<Image>(cards[2], "Button_Play").sprite.name);
		Commands("Function_ButtonPlay 1");
		Assert.Equal("Gameplay", Application.loadedLevelName);
		Assert.Equal("Training 02", MainCode_Gameplay._nameSong);
	}

	[Fact]
	public void Each_screen_sizes_its_labels_from_the_screen_width()
	{
		Game.Start(Folder);
		Commands("Function_OpenScreen Menu");
		// The expected sizes hold for the engine's screen width, and each screen sets its own
		// labels when it opens.
		Assert.Equal(90, Find<Text>("_text1").fontSize);
		Assert.Equal(48, Find<Text>("_text3").fontSize);
		Commands("Function_OpenScene Setting");
		Assert.Equal(60, GameObject.Find("Button_Music").GetComponentInChildren<Text>().fontSize);
		Assert.Equal(51, Find<Text>("_text4").fontSize);
		Commands("Function_OpenScene Menu", "Function_OpenScene Difficult");
		Assert.Equal(48, Find<Text>("_textButton1").fontSize);
		Commands("Funtion_OpenScene Difficult");
		Assert.Equal(80, Find<Text>("_text1").fontSize);
		Assert.Equal(45, Find<Text>("Text_Track").fontSize);
		Commands("Function_ChooseDifficult easy", "Function_OpenSceen LevelSelection");
		Assert.Equal(80, Find<Text>("_title").fontSize);
		Assert.Equal(48, Find<Text>("Text_NameSong").fontSize);
		Assert.Equal(40, Find<Text>("Text_Score").fontSize);
	}
}
