/*
 * Builds a fresh game for each test and runs it on the static Host loop: the constructor resets
 * Host, adds a camera and the StateMachine, and runs 20 frames to the main menu. Tests act through
 * Click and Frames and read Screen, which is made of "path: properties" lines, and every Frames
 * call fails the test if Host logged an error. Host and Console.Out are shared, so the assembly
 * attribute runs the tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using GameLogic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameLogic.Tests
{
	/// <summary>
	/// Starts the game as the player does and plays it through the host loop.
	/// </summary>
	public class Game
	{
		public readonly StateMachine StateMachine;

		public Game()
		{
			Host.Reset();
			LevelMenuController.SetShowedLevelDescription(new Index1<LevelSet>(0));
			new GameObject("Main Camera").AddComponent<Camera>();
			StateMachine = new GameObject("StateMachine").AddComponent<StateMachine>();
			Frames(20);
		}

		public StateMachineData Data { get { return StateMachine.StateMachineData; } }

		public string Screen { get { return Host.Screen(); } }

		public void Frames(int count)
		{
			Host.Frames(count);
			Assert.Empty(Host.Errors);
		}

		public void Click(string path)
		{
			Assert.True(Host.Click(path), "not clickable: " + path);
			Frames(20);
		}

		public void EnterLevelMenu()
		{
			Click("MainMenuPanelGui/PlayButton");
			Click("DifficultyPanelGui/NormalButton");
			Click("DifficultyPanelGui/OkButton");
		}

		public void Complete(int level, params int[] sublevels)
		{
			foreach (var sublevel in sublevels)
			{
				Data.ProfileManager.CompleteSublevel(new LevelNumber(new Index1<LevelSet>(level), new Index1<SublevelSet>(sublevel)), 3);
			}
		}

		/// <summary>
		/// What the game prints while the action runs: log lines and the sounds it plays.
		/// </summary>
		public static string Output(Action action)
		{
			var console = Console.Out;
			var output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}

		public string Line(string path)
		{
			// Matches only the path itself or the path followed by ":". So "LevelBox_1" finds
			// neither LevelBox_10 nor LevelBox_1/Picture, and the result is null when no such line
			// exists.
			return Screen.Split('\n').FirstOrDefault(line => line == path || line.StartsWith(path + ":"));
		}
	}
}
