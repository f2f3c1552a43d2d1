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

		public string Line(string path)
		{
			return Screen.Split('\n').FirstOrDefault(line => line.StartsWith(path + ":"));
		}
	}
}
