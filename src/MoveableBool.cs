using System;

namespace Utils
{
	/// <summary>
	/// A bool whose float value moves from 0 to 1 and back at Speed units a second.
	/// </summary>
	public class MoveableBool
	{
		public bool Value { get; private set; }
		public float ValueFloat { get; private set; }
		private float Speed = 1;

		public MoveableBool(bool value)
		{
			Set(value, true);
		}

		public void Set(bool value, bool instantly = false)
		{
			Value = value;
			if (instantly)
			{
				ValueFloat = value ? 1 : 0;
			}
		}

		public void SetSpeed(float speed)
		{
			Speed = speed;
		}

		public void OnUpdate(float elapse)
		{
			var step = Speed * elapse;
			ValueFloat = Value ? Math.Min(1, ValueFloat + step) : Math.Max(0, ValueFloat - step);
		}

		public bool IsOne()
		{
			return ValueFloat == 1;
		}

		public bool IsZero()
		{
			return ValueFloat == 0;
		}
	}
}
