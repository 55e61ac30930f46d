using System;

/// <summary>
/// The host's part: starts at the splash scene or at the scene named on the command line, then
/// runs one command a line from standard input and prints the scene and what OnGUI drew.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host.Boot(args.Length > 0 ? args[0] : "splash");
		Console.Write(Host.Run("show"));
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			if (line.Trim() != "") Console.Write(Host.Run(line));
		}
	}
}
