using System;

namespace Utils
{
	/// <summary>
	/// Runs once from Start for Duration seconds; Progress goes from 0 to 1.
	/// </summary>
	public class SimpleAnimator
	{
		private readonly float Duration;
		private float Time;
		public bool InProgress { get; private set; }

		public SimpleAnimator(float duration)
		{
			Duration = duration;
		}

		public float Progress
		{
			get { return Math.Min(1, Time / Duration); }
		}

		public void Start()
		{
			Time = 0;
			InProgress = true;
		}

		public void OnUpdate(float elapse)
		{
			if (!InProgress)
				return;
			Time += elapse;
			InProgress = Time < Duration;
		}
	}
}
