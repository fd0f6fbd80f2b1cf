using UnityEngine;

/// <summary>
/// Store products, in the order of GameManager.StoreProducts: 0..3 batting, 4..6 bowling.
/// </summary>
public enum STORE
{
	SPRING_BAT,
	VAMPIRE_BATSMAN,
	MAD_UMPIRE,
	JUMP_TO_SEMIFINAL,
	SUPERFAST_BALL,
	FIRE_BALL,
	BOWLER_REVIEW
}

/// <summary>
/// Owns the power-ups. A product is owned while the PlayerPrefs key named after it
/// (GameManager.StoreProducts) holds 1.
/// </summary>
public class Store
{
	static Store _instance = null;

	public static Store SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new Store();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Bought with coins while GameManager.PuchaseByCoins is set, and raises the success or the
	/// insufficient coins pop-up; otherwise (a free power-up) owned at no cost.
	/// </summary>
	public void UnLock(STORE product)
	{
		GameManager manager = GameManager.SharedInstance;

		if (manager.PuchaseByCoins)
		{
			int price = manager.StoreCoinsBuyValue[(int)product];
			if (manager.TotalCoinsEarned < price)
			{
				manager.store_popup_insufficient_coins = true;
				return;
			}
			manager.TotalCoinsEarned -= price;
			PlayerPrefs.SetInt("TotalCoinsEarned", manager.TotalCoinsEarned);
			PlayerPrefs.SetInt(manager.StoreProducts[(int)product], 1);
			manager.store_popup_success = true;
		}
		else
		{
			PlayerPrefs.SetInt(manager.StoreProducts[(int)product], 1);
		}
	}

	public void Lock(STORE product)
	{
		PlayerPrefs.SetInt(GameManager.SharedInstance.StoreProducts[(int)product], 0);
	}

	public bool isUnLock(STORE product)
	{
		return PlayerPrefs.GetInt(GameManager.SharedInstance.StoreProducts[(int)product]) == 1;
	}
}
