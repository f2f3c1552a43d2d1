/*
 * Plays the memory and mirror puzzles to a win through the Game harness, and tests their progress
 * classes directly. Cells are numbered row by row on a grid four wide. Point turns cell k into the
 * mouse position (k % 4, -(k / 4)), and Cell reads a tile's printed position back into a number,
 * so boards are driven and read with the same indices.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameLogic.Tests
{
	public class PuzzleTests
	{
		[Fact]
		public void MemoryPuzzlePlayedToTheWinCompletesTheStage()
		{
			var game = EnterPuzzle(1);
			Assert.Contains("groups of 2", game.Line("PuzzleHelpPanelGui/Text"));
			Assert.Equal("Puzzle/Closed", Open(game, 0));
			game.Click("PuzzleHelpPanelGui/CloseButton");
			Drag(game, 0, 1);
			Assert.Equal("Puzzle/Closed", Material(game, 1));

			var values = new string[12];
			// Opens tiles in pairs and remembers each value. After 9 frames the first tile still
			// shows its value; by 15 frames a matching pair is removed, so Material gives null,
			// while a mismatched pair closes again.
			for (var k = 0; k < 12; k += 2)
			{
				values[k] = Open(game, k);
				values[k + 1] = Open(game, k + 1);
				Assert.StartsWith("Puzzle/Value", values[k]);
				Assert.StartsWith("Puzzle/Value", values[k + 1]);
				game.Frames(9);
				Assert.Equal(values[k], Material(game, k));
				game.Frames(6);
				var expected = values[k] == values[k + 1] ? null : "Puzzle/Closed";
				Assert.Equal(expected, Material(game, k));
				Assert.Equal(expected, Material(game, k + 1));
			}
			// The remaining tiles are grouped by the values seen above, and each group must hold
			// exactly two. Opening both removes them, and a click on an emptied cell then shows no
			// value anywhere.
			var groups = Enumerable.Range(0, 12).Where(k => Material(game, k) != null).GroupBy(k => values[k]).ToList();
			foreach (var group in groups)
			{
				Assert.Equal(2, group.Count());
				foreach (var k in group)
				{
					Open(game, k);
				}
				game.Frames(15);
				Assert.All(group, k => Assert.Null(Material(game, k)));
				Open(game, group.First());
				Assert.DoesNotContain("Puzzle/Value", game.Screen);
			}
			AssertWinReturnsToLevelMenu(game, 1);
		}

		[Fact]
		public void MirrorPuzzlePlayedToTheWinCompletesTheStage()
		{
			var game = EnterPuzzle(2);
			game.Click("PuzzleHelpPanelGui/CloseButton");
			var start = Lines(game, "Mirror");
			for (var k = 0; k < 12; k++)
			{
				var at = Cell(start[k]);
				// Line k is tile k, whose home is cell k. The tile is mirrored exactly when the
				// row plus column of its cell and of cell k sum to an odd number, which means it
				// is an odd number of side steps from home. For example, tile 0 at cell 5 gives 1
				// + 1 = 2 and is upright, while at cell 1 it gives 1 and is mirrored.
				Assert.Equal((at / 4 + at % 4 + k / 4 + k % 4) % 2 == 1, start[k].Contains("rot=180.00"));
			}
			// A diagonal drag, and a drag off the board, must leave no selection; cell -1 points
			// at (-1, 0), left of cell 0. A plain click after them must leave the board unchanged.
			Drag(game, 0, 5);
			Drag(game, 0, -1);
			Assert.Null(game.Line("Puzzle/Selection"));
			Drag(game, 1);
			Assert.Equal(start, Lines(game, "Mirror"));

			// Brings tiles home in order: each moves along its own row to column k % 4, then
			// straight up to cell k. Tiles 0 to k-1 already sit in cells numbered below k, and
			// tile k is at cell k or later, so the path passes only cells after k and never moves
			// a placed tile.
			for (var k = 0; k < 12; k++)
			{
				var at = Cell(Lines(game, "Mirror")[k]);
				var path = new List<int> { at };
				while (at % 4 != k % 4)
				{
					path.Add(at += at % 4 < k % 4 ? 1 : -1);
				}
				while (at != k)
				{
					path.Add(at -= 4);
				}
				Drag(game, path.ToArray());
				Assert.Equal(k, Cell(Lines(game, "Mirror")[k]));
			}
			Assert.All(Lines(game, "Mirror"), line => Assert.DoesNotContain("rot=", line));
			AssertWinReturnsToLevelMenu(game, 2);
		}

		[Fact]
		public void CloseButtonLeavesThePuzzleWithoutCompletingIt()
		{
			var game = EnterPuzzle(1);
			game.Click("PuzzleHelpPanelGui/CloseButton");
			Assert.Null(game.Line("PuzzleHelpPanelGui/Text"));
			game.Click("PuzzlePanelGui/BookButton");
			Assert.Contains("groups of 2", game.Line("PuzzleHelpPanelGui/Text"));

			game.Click("PuzzleTopRightPanelGui/CloseButton");
			Assert.Null(Host.FindPath("Puzzle"));
			Assert.Null(game.Line("PuzzlePanelGui/BookButton"));
			Assert.Contains("anim=Show", game.Line("LevelTopRightPanelGui"));
			Assert.Equal(SublevelStateType.Unlocked, game.Data.ProfileManager.GetSublevelStateTypeLogic(Stage(1, 5)));
		}

		[Fact]
		public void MemoryProgressSolvesOnlyMatchingGroups()
		{
			// Random(1) fixes the board, so the same cells are picked on every run. Single
			// requires exactly one other cell with the first cell's value.
			var progress = new Puzzle2Progress(new System.Random(1), new Puzzle2StartSettings(2, 2, 2, new Index1<LevelSet>(1)));
			var cells = progress.SetInfo.ToList();
			var first = cells[0];
			var same = cells.Single(c => c != first && progress.Array[c] == progress.Array[first]);
			var other = cells.First(c => progress.Array[c] != progress.Array[first]);

			progress.Open(first);
			Assert.False(progress.CanOpen(first));
			progress.Open(other);
			Assert.DoesNotContain(true, progress.Solved);
			Assert.True(progress.CanOpen(first));

			progress.Open(first);
			progress.Open(same);
			Assert.True(progress.Solved[first] && progress.Solved[same]);
			Assert.False(progress.CanOpen(same));
			Assert.False(progress.Complete);

			// Opening the first two unsolved cells must complete the board, so they have to form
			// the last matching group.
			var rest = cells.Where(c => !progress.Solved[c]).ToList();
			progress.Open(rest[0]);
			progress.Open(rest[1]);
			Assert.True(progress.Complete);
		}

		[Fact]
		public void MirrorProgressSwapsOnlySideNeighbours()
		{
			var progress = new Puzzle11Progress(new System.Random(1), new Puzzle11StartSettings(false, 2, 3, new Index1<LevelSet>(2)));
			var corner = new Index2<RealCoord>(0, 0);
			var right = new Index2<RealCoord>(0, 1);
			// Only a side neighbour one step away is a legal move; the cell itself, a diagonal and
			// a cell two steps along are not. An illegal Move throws.
			Assert.True(progress.CanMove(corner, new Index2<RealCoord>(1, 0)));
			Assert.False(progress.CanMove(corner, corner));
			Assert.False(progress.CanMove(corner, new Index2<RealCoord>(1, 1)));
			Assert.False(progress.CanMove(corner, new Index2<RealCoord>(0, 2)));
			Assert.Throws<Exception>(() => progress.Move(corner, new Index2<RealCoord>(1, 1)));

			var cornerTile = progress.Array.FindIndex(cell => cell == corner).Value;
			var rightTile = progress.Array.FindIndex(cell => cell == right).Value;
			progress.Move(corner, right);
			Assert.Equal(right, progress.Array[cornerTile]);
			Assert.Equal(corner, progress.Array[rightTile]);

			// On the smaller board, one swap flips Complete away from what IsComplete gave at the
			// start, and a second swap flips it back.
			var pair = new Puzzle11Progress(new System.Random(1), new Puzzle11StartSettings(false, 1, 2, new Index1<LevelSet>(2)));
			var solved = pair.IsComplete();
			pair.Move(corner, right);
			Assert.Equal(!solved, pair.Complete);
			pair.Move(corner, right);
			Assert.Equal(solved, pair.Complete);
		}

		private static LevelNumber Stage(int level, int stage)
		{
			return new LevelNumber(new Index1<LevelSet>(level), new Index1<SublevelSet>(stage));
		}

		/// <summary>
		/// Completes stages 1 to 3 of every level up to the given one, makes that level current,
		/// shows the level menu and clicks box 5, the puzzle box.
		/// </summary>
		private static Game EnterPuzzle(int level)
		{
			var game = new Game();
			for (var l = 1; l <= level; l++)
			{
				for (var s = 1; s <= 3; s++)
				{
					game.Data.ProfileManager.CompleteSublevel(Stage(l, s), 3);
				}
			}
			game.Data.ProfileManager.SetCurrentLevelIndex(new Index1<LevelSet>(level));
			game.StateMachine.SetLevelMenuState(level > 1, true);
			game.Frames(40);
			game.Click("LevelBoxContainerGui/LevelBox_5");
			return game;
		}

		private static void AssertWinReturnsToLevelMenu(Game game, int level)
		{
			game.Frames(10);
			Assert.NotNull(game.Line("PuzzleCompletedPanelGui"));
			Assert.NotNull(game.Line("PuzzleWinPanelGui/OkButton"));
			Assert.Equal(SublevelStateType.Completed, game.Data.ProfileManager.GetSublevelStateTypeLogic(Stage(level, 5)));
			Assert.Equal(3, game.Data.ProfileManager.GetSublevelStarLogic(Stage(level, 5)));

			game.Click("PuzzleWinPanelGui/OkButton");
			game.Frames(60);
			Assert.Null(Host.FindPath("Puzzle"));
			Assert.Contains("bools=[Completed]", game.Line("LevelBoxContainerGui/LevelBox_5"));
		}

		private static List<string> Lines(Game game, string tile)
		{
			return game.Screen.Split('\n').Where(line => line.StartsWith("Puzzle/" + tile + ":")).ToList();
		}

		private static int Cell(string tile)
		{
			var xy = tile.Split('(', ',');
			// Reads the first "(x, y, ...)" on a tile line back into a cell, the inverse of Point.
			// For example, "(2.00, -1.00, 0.00)" gives -4 * -1 + 2 = 6.
			return -4 * (int)float.Parse(xy[2], CultureInfo.InvariantCulture) + (int)float.Parse(xy[1], CultureInfo.InvariantCulture);
		}

		private static string Material(Game game, int cell)
		{
			var tile = Lines(game, "Tile").FirstOrDefault(line => Cell(line) == cell);
			// Null means there is no tile line at that cell, as after a solved pair is removed.
			// Otherwise the result is everything after "material=" (9 characters) to the end of
			// the line.
			return tile == null ? null : tile.Substring(tile.IndexOf("material=") + 9);
		}

		private static void Point(int cell)
		{
			Host.Mouse(cell % 4, -(cell / 4));
		}

		private static string Open(Game game, int cell)
		{
			Drag(game, cell);
			return Material(game, cell);
		}

		private static void Drag(Game game, params int[] path)
		{
			Point(path[0]);
			Host.Press();
			game.Frames(1);
			foreach (var cell in path.Skip(1))
			{
				Point(cell);
				game.Frames(10);
			}
			Host.Release();
			game.Frames(1);
		}
	}
}
