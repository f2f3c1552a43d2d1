using System.Collections.Generic;

namespace GameLogic
{
	/// <summary>
	/// The effect processes one move or one sync produces, in order.
	/// </summary>
	public class MoveResult
	{
		public readonly List<FxProcess> FxProcessList = new List<FxProcess>();

		public T Add<T>(T fxProcess) where T : FxProcess
		{
			FxProcessList.Add(fxProcess);
			return fxProcess;
		}
	}
}
