using System;

/// <summary>
/// The start: dotnet run --project example -- LEVEL MODE TRUCK. Loads the menu and the level,
/// then reads one action a line and prints one status line for each.
/// </summary>
static class Program
{
	static int Main(string[] args)
	{
		int[] values = { 1, 2, 0 }, lowest = { 1, 1, 0 }, highest = { 6, 2, 3 };
		for (int i = 0; i < args.Length; i++)
		{
			if (args.Length > 3 || !int.TryParse(args[i], out values[i]) || values[i] < lowest[i] || values[i] > highest[i])
			{
				Console.Error.WriteLine("usage: LEVEL (1-6) MODE (1 tutorial, 2 timed) TRUCK (0-3); the defaults are 1 2 0");
				return 2;
			}
		}
		Game game = new Game(values[0], values[1], values[2]);
		Console.WriteLine("actions: " + Game.Actions);
		Console.WriteLine(game.Status());
		for (string line; (line = Console.ReadLine()) != null;)
		{
			if (line.Trim().Length > 0)
				Console.WriteLine(game.Do(line));
		}
		return 0;
	}
}
