using System.Collections.Generic;

namespace GameLogic
{
	/// <summary>
	/// Queues the processes of each MoveResult and plays every one whose turn has come through the
	/// render that GetFxProcessRender gives for it.
	/// </summary>
	public abstract class FxController
	{
		private readonly List<FxProcess> Waiting = new List<FxProcess>();
		private readonly List<FxProcessRender> Running = new List<FxProcessRender>();

		public abstract FxProcessRender GetFxProcessRender(FxProcess fxProcess);

		public void Execute(MoveResult moveResult)
		{
			Waiting.AddRange(moveResult.FxProcessList);
		}

		public bool InProcess()
		{
			return Waiting.Count > 0 || Running.Count > 0;
		}

		public void OnUpdate(float elapse)
		{
			foreach (var fxProcess in Waiting.FindAll(fxProcess => fxProcess.CanStart()))
			{
				Waiting.Remove(fxProcess);
				var render = GetFxProcessRender(fxProcess);
				Running.Add(render);
				render.OnStartProcess();
			}
			foreach (var render in Running.ToArray())
			{
				if (!render.NeedDestroy)
				{
					render.OnUpdateProcess(elapse);
				}
				if (render.NeedDestroy)
				{
					render.OnDestroyProcess();
					render.FxProcess.SetFinished();
					Running.Remove(render);
				}
			}
		}
	}
}
