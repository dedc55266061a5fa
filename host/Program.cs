using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads scene 0, then runs one command a line from standard input and prints the
/// screen after each, until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		var host = new Host { imgui = args.Contains("--imgui"), keyboard = args.Contains("--keyboard"), tap = args.Contains("--tap") };
		Console.WriteLine(host.Begin());
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			Console.WriteLine("> " + line.Trim());
			try
			{
				Console.WriteLine(host.Execute(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("cannot " + line.Trim() + ": " + e.Message);
			}
		}
		host.End();
	}
}
