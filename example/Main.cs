// The start: loads the game scene and plays a level as its start button would, running frames of
// 1/30 s until the game-over screen shows or 60 s of game time pass, and prints each change of what
// the UI shows. `dotnet run --project example [-- LEVEL | -- custom WAVE...]`
using System;
using System.Linq;
using UnityEngine;

public static class Example
{
	static void Main(string[] args)
	{
		bool custom = args.Length > 0 && args[0] == "custom";
		int level = args.Length > 0 && !custom ? int.Parse(args[0]) : 1;
		new Scene(level, custom ? args.Skip(1).Select(int.Parse).ToArray() : null);
		Engine.Frame(1 / 30f);
		EnemyManager.instance.CreateEnemy();
		Console.WriteLine(custom ? "Custom mode, waves " + string.Join(" ", args.Skip(1)) : "Level " + level);

		string shown = "";
		do
		{
			Engine.Frame(1 / 30f);
			string now = "message '" + UIGameIn.instance.MsgLabel.text + "'  kills " + UIGameIn.instance.KillLabel.text
				+ "  enemies standing " + GameObject.FindGameObjectsWithTag("Gangsters").Length
				+ (UIGameOver._instance.GameOverUI.activeSelf ? "  game over: " + UIGameOver._instance.ResultLabel.text : "");
			if (now != shown)
				Console.WriteLine(Time.time.ToString("0.00") + " s  " + now);
			shown = now;
		} while (!UIGameOver._instance.GameOverUI.activeSelf && Time.time < 60);
	}
}
