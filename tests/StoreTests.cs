/*
 * Drives a GameSession through the store with named buttons and screen coordinates, then checks
 * coins, pop-ups and game states. OpenStore sets the coin total in both the manager and
 * PlayerPrefs before entering the store. Buy clicks a product row, and AssertPopUpThenOk dismisses
 * the pop-up that follows. The tests cover power-up purchases, paid coin packs, tab and back
 * navigation, the semifinal walkover, and a free power-up from a video.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	static GameSession OpenStore(int coins)
	{
		GameSession g = new GameSession();
		g.ClaimBonusIfShown();
		g.Manager.TotalCoinsEarned = coins;
		// Both copies are seeded because AssertCoins requires the manager and PlayerPrefs to
		// agree.
		PlayerPrefs.SetInt("TotalCoinsEarned", coins);
		g.Click("BTN_STORE_NORMAL");
		Assert.Equal(GAME_STATE.STORE, g.State);
		return g;
	}

	static void Buy(GameSession g, int row)
	{
		// Rows are 72 pixels apart from y 240, so row 3 is clicked at (719, 456).
		g.Click(719, 240 + row * 72);
	}

	static void AssertPopUpThenOk(GameSession g, string text)
	{
		Assert.True(g.Shows(text));
		g.Click("BTN_OK_NORMAL");
		Assert.False(g.Shows(text));
		// Checking that the OK button is gone too confirms the whole pop-up closed.
		Assert.False(g.Shows("BTN_OK_NORMAL"));
	}

	static void AssertCoins(GameSession g, int coins)
	{
		Assert.Equal(coins, g.Manager.TotalCoinsEarned);
		Assert.Equal(coins, PlayerPrefs.GetInt("TotalCoinsEarned"));
	}

	// Quick match, Bat & Bowl, the player bowling first: after the ads are up, Continue on bowler select opens the power-up panel.
	static void ToPowerUpPanel(GameSession g)
	{
		g.ClaimBonusIfShown();
		g.Wait(3);
		foreach (string b in new[] { "BTN_QUICK_MATCH_NORMAL", "BTN_CONTINUE_NORMAL", "BTN_BAT_BOWL_NORMAL", "BTN_CONTINUE_NORMAL", "BTN_CONTINUE_NORMAL" })
			g.Click(b);
		Assert.Equal(GAME_STATE.STORE, g.State);
		Assert.True(g.Shows("Show Video"));
	}

	[Fact]
	public void BuyingPowerUpsTakesTheirPriceLocksThemAndRefusesWithoutEnoughCoins()
	{
		using (GameSession g = OpenStore(5000))
		{
			Assert.True(g.Shows("TEX_STORE_COMMON_BG_BATTING"));
			Buy(g, 0);
			// The first batting power-up costs 1500, so 5000 becomes 3500.
			AssertCoins(g, 3500);
			// The lock sits 27 pixels above its row's click point: 213 for row 0, and 285 for row
			// 1 below.
			Assert.Equal(213, g.Find("TEX_STORE_LOCK").Rect.y);
			AssertPopUpThenOk(g, "Purchase Successful.");

			// Buying an owned item again shows no pop-up and takes no coins.
			Buy(g, 0);
			Assert.False(g.Shows("BTN_OK_NORMAL"));
			AssertCoins(g, 3500);

			Buy(g, 2);
			AssertPopUpThenOk(g, "Insufficient Coins");
			AssertCoins(g, 3500);

			// Tab x positions are 221 for batting, 408 for bowling and 595 for coins, all at y
			// 156.
			g.Click(408, 156);
			Assert.True(g.Shows("TEX_STORE_COMMON_BG_BOWLING"));
			Buy(g, 1);
			// Bowling row 1 costs exactly the remaining 3500.
			AssertCoins(g, 0);
			Assert.Equal(285, g.Find("TEX_STORE_LOCK").Rect.y);
			AssertPopUpThenOk(g, "Purchase Successful.");
			// Only positions 0 and 5 are set, matching the two successful purchases.
			Assert.Equal(new[] { 1, 0, 0, 0, 0, 1, 0 }, g.Manager.StoreProducts.Select(p => PlayerPrefs.GetInt(p)));
		}
	}

	[Fact]
	public void CoinPackIsNotPaidByBillingUnlessItPaysThenAddsThePackCoins()
	{
		using (GameSession g = OpenStore(500))
		{
			g.Click(595, 156);
			Assert.Equal(new[] { "1500 Coins ", "3500 Coins ", "5000 Coins ", "10000 Coins " }, g.Screen.Where(d => d.Name.EndsWith(" Coins ")).Select(d => d.Name));
			Application.internetReachability = NetworkReachability.NotReachable;
			Buy(g, 3);
			// With no network, the purchase is refused before any billing or store-menu line is
			// logged.
			Assert.DoesNotContain(g.Lines, l => l.Contains("BILLING") || l.Contains("Store_Menu"));
			AssertPopUpThenOk(g, "Network Not reachable. \nTry after sometime");
			Assert.Equal(GAME_STATE.STORE, g.State);
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Buy(g, 1);
			// Billing has not been told to pay, so the purchase fails and coins stay at 500.
			AssertPopUpThenOk(g, "Purchase Not Success.");
			AssertCoins(g, 500);

			Billing.PlayBilling.PayForTest(true);
			Buy(g, 1);
			Assert.Contains(g.Lines, l => l.Contains("purchase of com.ralletec.t20.coinpack_2 requested, paid"));
			// Coin pack row 1 adds 3500, so 500 becomes 4000.
			AssertCoins(g, 4000);
			Assert.True(g.Shows("4000"));
			AssertPopUpThenOk(g, "Purchase Successful.");
		}
	}

	[Fact]
	public void TabsSwitchAndBackReturnsToMainMenuOrPauseMenu()
	{
		using (GameSession g = OpenStore(500))
		{
			foreach (var (x, tab) in new[] { (408, "BOWLING"), (221, "BATTING"), (595, "COINS"), (408, "BOWLING"), (595, "COINS"), (221, "BATTING") })
			{
				g.Click(x, 156);
				Assert.True(g.Shows("TEX_STORE_COMMON_BG_" + tab), tab);
			}
			g.Click("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, g.State);

			ToPowerUpPanel(g);
			g.Click("BTN_CONTINUE_NORMAL");
			g.Click("BTN_PAUSE_NORMAL");
			Assert.Equal(GAME_STATE.PAUSE_MENU, g.State);
			g.Click("BTN_PAUSE_STORE_NORMAL");
			Assert.Equal(GAME_STATE.STORE, g.State);
			// A store opened from the pause menu returns there, not to the main menu.
			g.Back();
			Assert.Equal(GAME_STATE.PAUSE_MENU, g.State);
		}
	}

	[Fact]
	public void OwnedWalkoverJumpsTournamentToSemifinalAndIsUsedUpByTheMatch()
	{
		using (GameSession g = OpenStore(10000))
		{
			Buy(g, 3);
			AssertPopUpThenOk(g, "Purchase Successful.");
			g.Click("BTN_BACK_NORMAL");
			g.Click("BTN_TOURNAMENT_NORMAL");
			Assert.Equal(GAME_STATE.SELECT_TEAM_TOUR, g.State);
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, g.State);
			Assert.Equal(3, g.Manager.playerTournamentRoundIndex);
			Assert.True(g.Shows("TEX_SEMIFINAL_MATCH_TEXT"));
			Assert.True(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL));

			g.Click("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.START_BATSMAN_SELECT_SCREEN, g.State);
			// Starting the match uses up the walkover.
			Assert.False(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL));
		}
	}

	[Fact]
	public void FreePowerUpFromVideoIsOwnedWithoutCost()
	{
		using (GameSession g = new GameSession())
		{
			ToPowerUpPanel(g);
			g.Click("Show Video");
			Assert.Equal(GAME_STATE.INGAME, g.State);
			AssertCoins(g, 500);
			// Single requires that exactly one of the seven products is unlocked.
			int p = Enumerable.Range(0, 7).Single(i => Store.SharedInstance.isUnLock((STORE)i));
			Assert.InRange(p, 4, 6);
			Assert.Contains("TOAST: FREE POWERUP " + g.Manager.StoreProducts[p] + " RECEIVED", g.Lines);
			// A free power-up does not set the purchase success flag.
			Assert.False(g.Manager.store_popup_success);
		}
	}
}
