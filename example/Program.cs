using System;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part for the scripts. It builds the scenes, loads scene 0 (which loads the menu), then
/// reads one command a line from standard input until quit or the end of input. PlayerPrefs go to the file named by
/// the environment variable PREFS_FILE, or playerprefs.json in the working folder.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.FilePath = Environment.GetEnvironmentVariable("PREFS_FILE") ?? "playerprefs.json";
		Scenes.Start();
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			if (!Commands.Execute(line))
			{
				break;
			}
		}
	}
}
