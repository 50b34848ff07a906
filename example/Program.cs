/*
 * Runs the game for a set span of simulated time and prints one status line per simulated second.
 * Main registers the scenes, loads StartScene and steps the engine in fixed 1/30 s frames.
 * PrintStatus reads the state through static instances and scene lookups.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	static readonly string[] msScreens = { "Pause(Clone)", "AskForContinue(Clone)", "GameOver(Clone)" };

	public static void Main(string[] args)
	{
		float lfSeconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 60;
		Scenes.Register();
		EngineHost.LoadScene("StartScene");
		// Frames at 30 per second, rounded: 2.5 s gives 75 frames, with status lines after seconds
		// 1 and 2.
		int liFrames = (int)Math.Round(lfSeconds * 30);
		for(int i = 1; i <= liFrames; i++)
		{
			EngineHost.Step(1f / 30f);
			if(i % 30 == 0)
				PrintStatus(i / 30);
		}
	}

	static void PrintStatus(int second)
	{
		PlayAreaManager lPlayArea = PlayAreaManager.instance;
		// With no play area instance yet, report the first rect drawn this frame as the splash, or
		// "-".
		if(lPlayArea == null)
		{
			Console.WriteLine("t=" + second + "s StartScene splash=" + (GUI.DrawnRects.Count > 0 ? GUI.DrawnRects[0].ToString() : "-"));
			return;
		}
		string lsScreen = "-";
		foreach(string lsName in msScreens)
		{
			if(GameObject.Find(lsName) != null)
			{
				lsScreen = lsName;
				break;
			}
		}
		Console.WriteLine("t=" + second + "s distance=" + lPlayArea._Distance.GetComponent<GUIText>().text
			+ " speed=" + lPlayArea.GetSpeed() + " paused=" + GameManager.instance.Ispaused()
			+ " gameover=" + GameManager.instance.GetGameOverStatus() + " screen=" + lsScreen
			+ " countdown=" + lPlayArea._CountDown.GetComponent<GUIText>().text
			+ " patterns=" + string.Join(",", Array.ConvertAll(GameObject.FindGameObjectsWithTag("Pattern"), p => p.name)));
	}
}
