/*
 * Adds each update's elapsed time and calls SetNeedDestroy once the sum reaches Timeout; with
 * Timeout 0.5 and steps of 0.2, that happens on the third update.
 */
namespace GameLogic
{
	public class TimeoutFxProcessRender : FxProcessRender
	{
		private readonly TimeoutFxProcess TimeoutFxProcess;
		private float Time;

		public TimeoutFxProcessRender(TimeoutFxProcess stateFxProcess)
			: base(stateFxProcess)
		{
			TimeoutFxProcess = stateFxProcess;
		}

		public override void OnStartProcess()
		{
		}

		public override void OnUpdateProcess(float elapse)
		{
			Time += elapse;
			if (Time >= TimeoutFxProcess.Timeout)
			{
				SetNeedDestroy();
			}
		}

		public override void OnDestroyProcess()
		{
		}
	}
}
