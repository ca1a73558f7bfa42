using System;
using System.IO;

// Usage: Example [save folder]; reads commands from standard input, one a line.
public static class Program
{
	public static void Main(string[] args)
	{
		Game.Start(args.Length > 0 ? args[0] : Path.Combine(Environment.CurrentDirectory, "save"));
		string line;
		while ((line = Console.ReadLine()) != null)
			Game.Run(line);
	}
}
