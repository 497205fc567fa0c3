//The game's start: loads level 0 (or the level given) and plays the commands typed on standard input.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host(Console.Out);
		host.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null && host.Run(line)) {
		}
		host.Quit();
	}
}
