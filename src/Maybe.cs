namespace Utils
{
	/// <summary>
	/// A value that may be missing; the default is missing.
	/// </summary>
	public struct Maybe<T>
	{
		public bool IsJust { get; private set; }
		public T Value { get; private set; }

		public Maybe(T value)
			: this()
		{
			IsJust = true;
			Value = value;
		}

		public void SetToNull()
		{
			IsJust = false;
			Value = default(T);
		}
	}
}
