// The start: plays one board of the game (its argument, TIME ATTACK when none is given) from the player's actions
// on standard input, one a line, and prints what the screen shows after each.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scene scene = Scene.Build(args.Length > 0 ? string.Join(" ", args) : "TIME ATTACK", Environment.TickCount);
		Engine.Frame();
		Console.WriteLine(scene.Show());
		string line;
		while((line = Console.ReadLine()) != null)
		{
			if(line.Trim() == "")
				continue;
			Console.WriteLine("> " + line);
			scene.Do(line);
			Console.WriteLine(scene.Show());
		}
	}
}
