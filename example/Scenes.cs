/*
 * Builds every scene the game loads, out of the named objects and public fields that the scripts
 * expect. Register hands each builder to Engine, wrapped so the scene's name is printed before it
 * is built. Make adds each object at the root or under a parent. Objects passed to Engine.Prefab
 * leave the scene and serve as templates that the scripts instantiate. Labels runs last in a
 * builder, because it fills only the Text fields that are still empty. Text assets are read from
 * the Data folder beside the program.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

// The scenes, built from the objects that the scripts look up by name or through their public
// fields. Sprites and clips that no file backs are blank placeholders with a name.
public static class Scenes
{
	/// <summary>
	/// These are the six save tables that CopyDataXml gets. The names stand as the data files name
	/// them.
	/// </summary>
	static readonly string[] Saves = { "Female_Level_Easy", "Female_Level_Nomar", "Female_Level_Hard", "Male_Level_Easy", "Male_Level_Nomar", "Male_Level_Hard" };

	public static void Register()
	{
		Scene("Splash", Splash);
		Scene("Menu", Menu);
		Scene("Tutorial", Tutorial);
		Scene("Setting", Setting);
		Scene("Difficult", Difficult);
		Scene("LevelSelection", LevelSelection);
		Scene("Gameplay", Gameplay);
	}

	static void Scene(string name, Action build)
	{
		Engine.Register(name, () =>
		{
			Console.WriteLine("scene " + name);
			build();
		});
	}

	static void Splash()
	{
		var code = Make("CODE");
		var slash = code.AddComponent<MainCode_Slash>();
		slash.A_Music = Audio("A_Music");
		slash.A_Sound = Audio("A_Sound");
		// Select(Asset) reads every file while Splash is built, so a missing table throws there.
		code.AddComponent<CopyDataXml>()._dataXml = Saves.Select(Asset).ToArray();
	}

	static GameObject Audio(string name)
	{
		// Make puts the object among the roots, and Prefab takes it out again. It stays a
		// template, with its components, for the scripts to instantiate.
		var prefab = Engine.Prefab(Make(name));
		prefab.AddComponent<AudioSource>();
		var clips = prefab.AddComponent<Module_MusicSound>();
		clips._SoundWin = Clip("Win");
		clips._SoundLose = Clip("Lose");
		// The soundtrack gets 60 seconds and the other clips get the default of 1. That length is
		// what AudioSource.isPlaying counts against.
		clips._SoundTrack = Clip("Soundtrack", 60);
		clips.S_ButtonNext = Clip("ButtonNext");
		clips.S_ButtonBack = Clip("ButtonBack");
		clips._Intro = Clip("Intro");
		clips.S_Star = Clip("Star");
		clips.S_CallText = Clip("CallText");
		return prefab;
	}

	static void Menu()
	{
		var code = Make("CODE");
		code.AddComponent<MainCode_Menu>();
		// Nothing is assigned before Labels here, so every Text field becomes a root label named
		// after its field.
		Labels(code.AddComponent<Text_Menu>());
		code.AddComponent<Maincode_GoogleAdmod>();
	}

	static void Tutorial()
	{
		var tutorial = Make("CODE").AddComponent<MainCode_Tut>();
		// Range(1, 4) yields 1 to 4, giving Tutorial_1 to Tutorial_4. The image starts on the
		// first of these.
		tutorial._back = Enumerable.Range(1, 4).Select(i => Sprite("Tutorial_" + i)).ToArray();
		tutorial._picTut = Make("Image_Tut");
		tutorial._picTut.AddComponent<Image>().sprite = tutorial._back[0];
		Labels(tutorial);
	}

	static void Setting()
	{
		var code = Make("CODE");
		code.AddComponent<MainCode_Setting>();
		var labels = code.AddComponent<Text_Setting>();
		// These three are set before Labels, so Labels leaves them alone, and each stays a child
		// of its button.
		labels._text1 = Button("Button_Music");
		labels._text2 = Button("Button_Sound");
		labels._text3 = Button("Button_Ve");
		Labels(labels);
	}

	static Text Button(string name)
	{
		var button = Make(name);
		button.AddComponent<Image>();
		// The label is a child named "Text" under the button object.
		return Label("Text", button);
	}

	static void Difficult()
	{
		var code = Make("CODE");
		var difficult = code.AddComponent<MainCode_Difficult>();
		difficult._numTrackMale = Songs("Male_Song_Easy");
		difficult._numTrackFemale = Songs("Female_Song_Easy");
		Make("Button_Male").AddComponent<Image>();
		Make("Button_Female").AddComponent<Image>();
		var labels = code.AddComponent<Text_Difficult>();
		// All three labels share the name "Text_Track" and differ only by their parent button.
		labels._ttext1 = Label("Text_Track", Make("Button_Easy"));
		labels._ttext2 = Label("Text_Track", Make("Button_Nomar"));
		labels._ttext3 = Label("Text_Track", Make("Button_Hard"));
		Labels(labels);
	}

	/// <summary>
	/// Counts every child node of the table's root element, so a root with five entries gives 5.
	/// </summary>
	static int Songs(string table)
	{
		var document = new XmlDocument();
		document.LoadXml(Asset(table).text);
		return document.DocumentElement.ChildNodes.Count;
	}

	static void LevelSelection()
	{
		var code = Make("CODE");
		var list = code.AddComponent<MainCode_LevelSelection>();
		list._buttonPlay = Sprite("Play");
		list.Xml_Male_Easy = Asset("Male_Song_Easy");
		list.Xml_Male_Nomar = Asset("Male_Song_Nomar");
		list.Xml_Male_Hard = Asset("Male_Song_Hard");
		list.Xml_Female_Easy = Asset("Female_Song_Easy");
		list.Xml_Female_Nomar = Asset("Female_Song_Nomar");
		list.Xml_Female_Hard = Asset("Female_Song_Hard");
		Make("TrackGroup").AddComponent<GridLayoutGroup>();
		Labels(code.AddComponent<Text_LevelSelection>());

		// Children made with the track as their parent are copied with it when the template is
		// instantiated.
		list._track = Engine.Prefab(Make("Track"));
		list._track.AddComponent<Image>();
		var card = list._track.AddComponent<Module_TrackLevel>();
		// The card and the list point at the same sprite object.
		card._buttonPlay = list._buttonPlay;
		card._buttonLock = Sprite("Lock");
		var play = Make("Button_Play", list._track);
		// The play button starts with the lock sprite, and its animator is switched off.
		play.AddComponent<Image>().sprite = card._buttonLock;
		play.AddComponent<Animator>().enabled = false;
		card._textNameSong = Label("Text_NameSong", list._track);
		card._textSocre = Label("Text_Score", list._track);
		for (int i = 1; i <= 3; i++)
			Make("Star_" + i, list._track).AddComponent<Image>();
	}

	static void Gameplay()
	{
		var code = Make("CODE");
		var game = code.AddComponent<MainCode_Gameplay>();
		var labels = code.AddComponent<Text_Gameplay>();
		var touch = code.AddComponent<Module_ButtonTouch>();
		touch._stringBlue = Sprite("String_Blue");
		touch._stringRed = Sprite("String_Red");
		// Lane i uses lanes[i - 1], so Button_3 sits at x 0.7, y -3.5.
		float[] lanes = { -2.15f, -0.7f, 0.7f, 2.15f };
		var lights = new GameObject[4];
		for (int i = 1; i <= 4; i++)
		{
			float x = lanes[i - 1];
			Make("Ro_Point_" + i, null, x, 4);
			Make("De_Point_" + i, null, x, -3);
			Make("Text_Point_" + i, null, x, -2);
			// The engine's hit test counts a point within half the scale of the position. For a
			// button that is 0.31 across and 0.25 up or down.
			Make("Button_" + i, null, x, -3.5f).transform.localScale = new Vector3(0.62f, 0.5f, 1);
			Make("StringGuitar_" + i, null, x, 0).AddComponent<SpriteRenderer>().sprite = touch._stringBlue;
			// Each light sits on its button's spot and is what the game receives as that lane's
			// touch object.
			lights[i - 1] = Make("Light_" + i, null, x, -3.5f);
		}
		game._buttonTouch1 = lights[0];
		game._buttonTouch2 = lights[1];
		game._buttonTouch3 = lights[2];
		game._buttonTouch4 = lights[3];
		game._tailGuitar = Enumerable.Range(1, 4).Select(i => Sprite("Tail_" + i)).ToArray();
		game._noteSprite = Enumerable.Range(1, 4).Select(i => Sprite("Note_" + i)).ToArray();
		Make("TailGuitar").AddComponent<SpriteRenderer>();

		labels._textNameSong = Label("Text_NameSong");
		labels._time = Label("Text_Time");
		labels._textTimeSong = Label("Text_TimeSong");
		labels._textScore = Label("Text_Score", null, "Score: 0");
		// The game gets the object that holds the score label, not the Text.
		game._texttttScore = labels._textScore.gameObject;
		game._sliderTime = Make("Slider_Time").AddComponent<Slider>();
		game._sliderDead = Make("Slider_Dead").AddComponent<Slider>();
		game._Combo = Make("Image_Combo");
		game._Combo.AddComponent<Image>();
		labels.Combo = Label("Text_Combo", game._Combo);
		// The combo is hidden only after its label is made, so the label waits under an inactive
		// parent.
		game._Combo.SetActive(false);

		game._screenGAMEOVER = Hidden("Screen_GameOver");
		labels._GoText1 = Label("Text_GameOver", game._screenGAMEOVER, "Game Over");
		labels._GoText2 = Label("Text_Replay", game._screenGAMEOVER);
		labels._textContentGameOver = Label("Text_ContentGameOver", game._screenGAMEOVER);
		game._screenPause = Hidden("Screen_Pause");
		labels._PauText1 = Label("Text_Paused", game._screenPause, "Pause");
		labels._PauText2 = Label("Text_Resume", game._screenPause);
		labels._textContentPasue = Label("Text_ContentPause", game._screenPause);
		var complete = game._screenComplete = Hidden("Screen_Complete");
		labels._CoText11 = Label("Text_Complete", complete, "Complete");
		// The assignment in parentheses yields the GameObject. The game then holds the object, and
		// the labels script holds the Text on that same object.
		labels._CoText1 = (game._textPerfect = Hidden("Text_Perfect", complete)).AddComponent<Text>();
		labels._CoText2 = (game._textGreat = Hidden("Text_Great", complete)).AddComponent<Text>();
		labels._CoText3 = (game._textGood = Hidden("Text_Good", complete)).AddComponent<Text>();
		labels._CoText4 = (game._textBad = Hidden("Text_Bad", complete)).AddComponent<Text>();
		labels._CoText5 = (game._textMiss = Hidden("Text_Miss", complete)).AddComponent<Text>();
		labels._CoScore = (game._textWinScore = Hidden("Text_Win_Score", complete)).AddComponent<Text>();
		labels._CoCombo = (game._textWinCombo = Hidden("Text_MaxCombo", complete)).AddComponent<Text>();
		(game._star1 = Hidden("Star_1", complete)).AddComponent<Image>();
		(game._star2 = Hidden("Star_2", complete)).AddComponent<Image>();
		(game._star3 = Hidden("Star_3", complete)).AddComponent<Image>();

		// The note's effects are prefabs of their own, not children, so instantiating a note does
		// not copy them.
		game._PRE_NOTE = Engine.Prefab(Make("Note"));
		game._PRE_NOTE.AddComponent<SpriteRenderer>();
		var note = game._PRE_NOTE.AddComponent<MainCode_Note>();
		note._FX = Effect("FX_Note");
		// This makes eight touch effects, FX_Touch_1 to FX_Touch_8.
		note._FxTouch = Enumerable.Range(1, 8).Select(i => Effect("FX_Touch_" + i)).ToArray();
		// There is one popup prefab for each judgement, in the order listed. Each shows its
		// judgement as text.
		note._FxText = new[] { "Good", "Great", "Miss", "Perfect", "Bad" }.Select(Popup).ToArray();
	}

	// Shown only when the game turns it on.
	static GameObject Hidden(string name, GameObject parent = null)
	{
		// Engine.Step starts only components on active objects, so scripts under a hidden object
		// wait until it is shown.
		var hidden = Make(name, parent);
		hidden.SetActive(false);
		return hidden;
	}

	// A particle effect that removes itself once its particles are done.
	static GameObject Effect(string name)
	{
		var effect = Engine.Prefab(Make(name));
		// The effect stays alive for 0.5 seconds of scaled time after it is enabled or played.
		effect.AddComponent<ParticleSystem>().duration = 0.5f;
		effect.AddComponent<Renderer>();
		effect.AddComponent<CFX_AutoDestructShuriken>();
		effect.AddComponent<PS_OrderLayer>();
		return effect;
	}

	// A judgement text that rises and goes.
	static GameObject Popup(string judgement)
	{
		var popup = Engine.Prefab(Make("Fx_" + judgement));
		popup.AddComponent<Text>().text = judgement;
		popup.AddComponent<Module_MoveUp>();
		// The popup's lifetime is set to 0.5.
		popup.AddComponent<TimeLife>()._timeLife = 0.5f;
		return popup;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		if (parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	static Text Label(string name, GameObject parent = null, string text = "")
	{
		var label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	// Makes a label, named after its field, for each of a script's labels that the scene left empty.
	static void Labels(MonoBehaviour script)
	{
		// GetFields without flags sees only public fields. Only fields typed exactly Text and
		// still null are filled, each with a root label.
		foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(Text) && f.GetValue(script) == null))
			field.SetValue(script, Label(field.Name));
	}

	static Sprite Sprite(string name)
	{
		// A blank sprite that carries only its name.
		return new Sprite { name = name };
	}

	static AudioClip Clip(string name, float length = 1)
	{
		return new AudioClip { name = name, length = length };
	}

	static TextAsset Asset(string name)
	{
		// The file is Data/<name>.xml under the program's base directory.
		return new TextAsset { name = name, text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", name + ".xml")) };
	}
}
