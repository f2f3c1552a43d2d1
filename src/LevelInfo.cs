using System.Collections.Generic;

namespace DataBaseLib
{
	/// <summary>
	/// A level: its texts, the puzzle of its puzzle stage and the pictures of its other stages.
	/// </summary>
	public class LevelInfo
	{
		public string Caption;
		public string Description;
		public PuzzleType PuzzleType;
		public int PuzzleRows;
		public int PuzzleColumns;
		public int MatchCount;
		public bool Full;
		public List<LevelData> Pictures;

		public string GetCaption()
		{
			return Caption;
		}

		public string GetDescription()
		{
			return Description;
		}
	}
}
