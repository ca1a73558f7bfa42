using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is shared static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a clean engine and an empty save folder, reads what the game printed, and
// fails when a script reported an error.
public abstract class Run : IDisposable
{
	// One folder for the whole run: the scripts take the save paths once.
	protected static readonly string Folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
	readonly StringWriter output = new StringWriter(), errors = new StringWriter();

	protected Run()
	{
		Engine.Reset();
		if (Directory.Exists(Folder))
			Directory.Delete(Folder, true);
		Directory.CreateDirectory(Folder);
		Application.persistentDataPath = Folder;
		Console.SetOut(output);
		Console.SetError(errors);
	}

	protected string Output { get { return output.ToString(); } }

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Step();
	}

	// The program started again on the same save folder.
	protected static void Restart()
	{
		Engine.Reset();
		Game.Start(Folder);
	}

	protected static void Commands(params string[] lines)
	{
		foreach (var line in lines)
			Game.Run(line);
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// From the start through the menu and the tutorial to the difficulty screen.
	protected static void ToDifficulty()
	{
		Game.Start(Folder);
		Commands("Function_OpenScreen Menu", "Function_OpenScene Difficult", "Funtion_OpenScene Difficult");
	}

	// The song list's cards, in order.
	protected static GameObject[] Cards()
	{
		return Engine.Objects().Where(g => g.name == "Track(Clone)").ToArray();
	}

	protected static T Part<T>(GameObject card, string name)
	{
		return card.transform.FindChild(name).GetComponent<T>();
	}

	protected static int Count(string name)
	{
		return Engine.Objects().Count(g => g.name == name);
	}

	public void Dispose()
	{
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Console.SetError(new StreamWriter(Console.OpenStandardError()) { AutoFlush = true });
		Assert.Equal("", errors.ToString());
	}
}
