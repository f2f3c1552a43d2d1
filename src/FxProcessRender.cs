namespace GameLogic
{
	/// <summary>
	/// Plays one process. Finish lets the processes waiting on it start; SetNeedDestroy ends it,
	/// which finishes it too.
	/// </summary>
	public abstract class FxProcessRender
	{
		public readonly FxProcess FxProcess;
		public bool NeedDestroy { get; private set; }

		protected FxProcessRender(FxProcess fxProcess)
		{
			FxProcess = fxProcess;
		}

		public abstract void OnStartProcess();
		public abstract void OnUpdateProcess(float elapse);
		public abstract void OnDestroyProcess();

		protected void SetNeedDestroy()
		{
			NeedDestroy = true;
		}

		protected void Finish()
		{
			FxProcess.SetFinished();
		}
	}
}
