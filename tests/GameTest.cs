using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one process-wide world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program anew, as the start command does, with its printed lines in Log.
public abstract class GameTest
{
	protected readonly StringWriter Log = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(Log);
		Environment.SetEnvironmentVariable("WWW_ROOT", Path.Combine(AppContext.BaseDirectory, "../../../../stubs/www"));
		UnityEngine.Random.InitState(7);
		Host.Start();
	}

	protected static void Do(params string[] lines)
	{
		foreach (var line in lines) Host.Run(line);
	}

	protected static bool Shown(string name) => GameObject.Find(name) != null;

	protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

	protected static int Count(string name) => Engine.Active().Count(g => g.name == name);

	// Chooses the level in the menu and loads it: its briefing is up.
	protected static void Play(int level) => Do("click showLevelScreen", "click showMissionScreen", "click Level" + level, "click PlayGame", "wait 0.2");

	// Shoots whichever enemies are in the scene until n have died.
	protected static void Kill(int n)
	{
		for (int goal = ScoreManager.Instance.Enemycounter + n; ScoreManager.Instance.Enemycounter < goal;)
		{
			Do("shoot " + GameObject.FindGameObjectWithTag("Enemy").name);
		}
	}
}
