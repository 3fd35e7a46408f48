// Starts the game in the host: scene 0, MainMenu, then one command a line from standard input. The saved
// values are written back when the program ends.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null && Host.Run(line))
		{
		}
		PlayerPrefs.Save();
	}
}
