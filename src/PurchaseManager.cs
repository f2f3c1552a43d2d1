// Stand-in for the billing service: initialised, nothing bought. Only a test's own call to SetState
// changes that.
namespace GameLogic
{
	public class PurchaseManager
	{
		private bool Initialized = true;
		private bool Bought;

		public bool IsInitialized()
		{
			return Initialized;
		}

		public bool IsBought()
		{
			return Bought;
		}

		public void SetState(bool initialized, bool bought)
		{
			Initialized = initialized;
			Bought = bought;
		}
	}
}
