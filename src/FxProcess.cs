using System.Collections.Generic;
using System.Linq;

namespace GameLogic
{
	/// <summary>
	/// One queued effect. It starts once every process it was told to start after has finished.
	/// </summary>
	public class FxProcess
	{
		public enum GroupType
		{
			LevelMenu,
			PuzzleSimple
		}

		public readonly GroupType Group;
		private readonly List<FxProcess> StartAfterList = new List<FxProcess>();
		public bool Finished { get; private set; }

		protected FxProcess(GroupType groupType)
		{
			Group = groupType;
		}

		public void StartAfter(FxProcess fxProcess)
		{
			StartAfterList.Add(fxProcess);
		}

		public bool CanStart()
		{
			return StartAfterList.All(fxProcess => fxProcess.Finished);
		}

		public void SetFinished()
		{
			Finished = true;
		}
	}
}
