/*
 * Turns text commands into engine frames and script calls. Start points persistentDataPath at the
 * save folder, registers the scenes, builds Splash and runs its first frame, so it must come
 * before any Run. A tap presses in one frame and releases in the next. A wait steps whole frames
 * at 60 a second. Show prints the active objects, and any other word calls a public method of a
 * game script, as a button would.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The engine's part: loads the scenes, runs frames and passes a person's commands in.
public static class Game
{
	public static void Start(string saveFolder)
	{
		Directory.CreateDirectory(saveFolder);
		// PlayerPrefs keeps its file under persistentDataPath, so saved values land in this
		// folder.
		Application.persistentDataPath = Path.GetFullPath(saveFolder);
		Scenes.Register();
		Engine.Load("Splash");
		Frame();
	}

	public static void Run(string line)
	{
		// The split stops at two parts, so "tap 100 200" gives the command "tap" and the argument
		// "100 200". A single word leaves the argument null.
		var words = line.Trim().Split(' ', 2);
		var argument = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "":
				break;
			case "tap":
				var point = argument.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				Engine.Press(point[0], point[1]);
				// Step clears the press and release flags at the end of each frame, so
				// GetMouseButtonDown and GetMouseButtonUp are each seen in a frame of their own.
				Frame();
				Engine.Release();
				Frame();
				break;
			case "wait":
				// "wait 0.5" gives 30 steps. The extra step that Frame adds after a scene load is
				// not taken here.
				for (int i = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) * 60); i > 0; i--)
					Engine.Step();
				break;
			case "show":
				Show();
				break;
			default:
				Click(words[0], argument);
				Frame();
				break;
		}
	}

	// A frame; when it loads a scene, the next one starts it.
	static void Frame()
	{
		if (Engine.Step())
			Engine.Step();
	}

	// What a button's On Click does: calls that public method of a script in the scene.
	static void Click(string name, string argument)
	{
		var found = Engine.Objects().SelectMany(g => g.GetComponents<MonoBehaviour>())
			.Where(c => c.GetType().Assembly == typeof(MainCode_Menu).Assembly)
			.Select(c => (script: c, method: c.GetType().GetMethod(name)))
			.Where(f => f.method != null && f.method.GetParameters().All(p => p.ParameterType == typeof(string)))
			.ToList();
		if (found.Count == 0)
		{
			Console.WriteLine("no " + name);
			return;
		}
		var takesText = found[0].method.GetParameters().Length == 1;
		// For methods without parameters, a number picks among the scripts that have the method,
		// so "Back 1" calls the second match. A string method always goes to the first match.
		var (script, method) = takesText || argument == null ? found[0] : found[int.Parse(argument)];
		try
		{
			method.Invoke(script, takesText ? new object[] { argument } : null);
		}
		catch (TargetInvocationException e)
		{
			// Reflection wraps the script's exception, so its inner exception is printed and the
			// command loop goes on.
			Console.Error.WriteLine("error in " + name + ": " + e.InnerException);
		}
	}

	static void Show()
	{
		foreach (var g in Engine.Objects())
		{
			var line = g.name + " " + g.transform.position;
			if (g.GetComponent<Text>() is Text text)
				line += " text \"" + text.text + "\" size " + text.fontSize;
			if (g.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
				line += " sprite " + sprite.sprite?.name;
			if (g.GetComponent<Image>() is Image image)
				line += " image " + image.sprite?.name + " " + image.color;
			if (g.GetComponent<Slider>() is Slider slider)
				line += " slider " + slider.value + "/" + slider.maxValue;
			if (g.GetComponent<AudioSource>() is AudioSource audio)
				line += " audio " + audio.clip?.name + (audio.mute ? " muted" : "");
			Console.WriteLine(line);
		}
	}
}
