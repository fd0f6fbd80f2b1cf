using Billing;

namespace ZalreLia.InAppPurchase
{
	/// <summary>
	/// Buys the store's coin packs through the billing service.
	/// </summary>
	public class InAppIntegration
	{
		static InAppIntegration _instance = null;

		public static InAppIntegration SharedInstance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new InAppIntegration();
				}
				return _instance;
			}
		}

		/// <summary>
		/// A paid purchase adds the coins of the pack chosen in the store
		/// (GameManager.InApp_CoinsPack_Index) and shows the success pop-up; an unpaid one shows
		/// "Purchase Not Success.".
		/// </summary>
		public void PurchaseInAppProduct(string productId)
		{
			PlayBilling.Purchase(productId, OnPurchaseResult);
		}

		void OnPurchaseResult(string productId, bool paid)
		{
			GameManager manager = GameManager.SharedInstance;
			if (paid)
			{
				manager.updateTotalcoinsEarned(manager.StoreCoinsBuyValue[manager.InApp_CoinsPack_Index]);
				manager.store_popup_success = true;
			}
			else
			{
				manager.store_popup_Not_Succesfull = true;
			}
		}
	}
}
