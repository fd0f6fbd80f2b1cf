/*
 * Checks ad handling by setting which networks have ads ready, then clicking through the game or
 * calling RGAdSupportManager directly: free-coins rewards falling from Unity Ads to Pokkt to a
 * toast, interstitials at store entry, menu exit, innings end and result, the free power-up video,
 * reward completion and preloading, the VMax and GreedyGame listeners, and waterfall order. Ads is
 * called before each step; coins are read from the manager and events from log lines.
 */
using System.Collections.Generic;
using System.Linq;
using GreedyGame.Runtime;
using Pokkt;
using UnityEngine.Advertisements;
using Xunit;
using ZalreLia.AdMediation;

public class AdTests
{
	/// <summary>
	/// unity sets whether Unity Ads has an ad ready and pokkt whether Pokkt caches one; the config
	/// call comes after CacheAds so the cache follows the new value.
	/// </summary>
	static void Ads(bool unity, bool pokkt)
	{
		Advertisement.AdsReady = unity;
		PokktAds.CacheAds = pokkt;
		// Pokkt caches (or fails to) as its manager does when it starts.
		PokktAds.SetPokktConfig("k", "s");
	}

	static int Count(GameSession game, string text)
	{
		return game.Lines.Count(l => l.Contains(text));
	}

	/// <summary>
	/// After three seconds of game time the match must be at the innings-end state.
	/// </summary>
	static void StartMatch(GameSession game, string mode)
	{
		game.Click("BTN_QUICK_MATCH_NORMAL");
		game.Click("BTN_CONTINUE_NORMAL");
		game.Click(mode);
		game.Wait(3);
		Assert.Equal(GAME_STATE.INNINGS_END, game.State);
	}

	static void OpenInsufficientCoinsPopUp(GameSession game)
	{
		game.Click("BTN_BONUSGAME_NORMAL");
		// The 3000-coin row of spin & win, more than the player has.
		game.Click(172, 483);
		game.Click("BTN_CONTINUE_NORMAL");
		Assert.Equal(GAME_STATE.INSUFFICIENT_COINS_POPUP, game.State);
	}

	/// <summary>
	/// A failed result clears IsRequestSuccessfull and sets IsRequestFailed; ShouldReleaseReward is
	/// true either way.
	/// </summary>
	static AdRequestInfo Result(string placement, int quantity, bool failed)
	{
		return new AdRequestInfo(AdSdk.POKKT, AdType.AD_REWARD_VIDEO, placement, RequestType.AD_SHOW) { IsRequestSuccessfull = !failed, IsRequestFailed = failed, ShouldReleaseReward = true, Quantity = quantity };
	}

	[Fact]
	public void FreeCoinsButtonsPlayUnityAdsThenPokktVideoAndToastWhenNoneIsReady()
	{
		using (GameSession game = new GameSession())
		{
			game.ClaimBonusIfShown();
			game.Wait(2.1f);
			// Coins are offsets from the start: Unity Ads pays 500, Pokkt its VideoReward of 70
			// (570), no ad nothing (570), the store's button via Pokkt 70 (640), the pop-up's
			// continue via Unity 500 (1140) and showTempRewardVideo 500 more (1640).
			PokktAds.VideoReward = 70;
			int coins = game.Manager.TotalCoinsEarned;
			Ads(true, true);
			game.Click("BTN_FREE_COINS_NORMAL");
			Assert.Equal(coins + 500, game.Manager.TotalCoinsEarned);
			Assert.Contains("TOAST: 500COINS RECEIVED", game.Lines);

			Ads(false, true);
			game.Click("BTN_FREE_COINS_NORMAL");
			Assert.Equal(coins + 570, game.Manager.TotalCoinsEarned);
			Assert.Contains("TOAST: 70COINS RECEIVED", game.Lines);

			Ads(false, false);
			game.Click("BTN_FREE_COINS_NORMAL");
			Assert.Equal(coins + 570, game.Manager.TotalCoinsEarned);
			Assert.Contains("TOAST: Video Not Available", game.Lines);

			game.Click("BTN_STORE_NORMAL");
			Ads(false, true);
			game.Click("BTN_FREE_COINS_NORMAL");
			Assert.Equal(coins + 640, game.Manager.TotalCoinsEarned);

			game.Click("BTN_BACK_NORMAL");
			OpenInsufficientCoinsPopUp(game);
			Ads(true, false);
			game.Click("BTN_POPUP_INSUFFICIENT_COINS_CONTINUE_NORMAL");
			Assert.Equal(coins + 1140, game.Manager.TotalCoinsEarned);

			ZalreLia.RGUnityAdsManager.showTempRewardVideo();
			Assert.Equal(coins + 1640, game.Manager.TotalCoinsEarned);
		}
	}

	[Fact]
	public void InterstitialsShowAtStoreExitInningsEndAndResultWhenReadyAndLogTheMissOtherwise()
	{
		using (GameSession game = new GameSession())
		{
			UnityEngine.Random.InitState(7);
			game.ClaimBonusIfShown();
			Ads(true, false);
			game.Click("BTN_STORE_NORMAL");
			Assert.Equal(1, Count(game, "Unity Ads: showing ad for placement interstitial"));
			game.Click("BTN_BACK_NORMAL");

			// With nothing ready, leaving the menu still asks to confirm the exit and logs the
			// miss.
			Ads(false, false);
			game.Back();
			Assert.True(game.Shows("BTN_NO_NORMAL"));
			Assert.Contains("NoAdAvavaliable:Exit", game.Lines);
			game.Click("BTN_NO_NORMAL");

			Ads(false, true);
			StartMatch(game, "BTN_BATTING_ONLY_NORMAL");
			game.Click("BTN_CONTINUE_NORMAL");
			Assert.Contains("non-rewarded video ad is displayed for Session_End!", game.Lines);

			Ads(false, false);
			// Up to 200 clicks play the match out, pressing Continue where shown and otherwise
			// tapping (480, 320), until the result decision state.
			for (int i = 0; i < 200 && game.State != GAME_STATE.GAME_DECISION; i++)
			{
				if (game.Shows("BTN_CONTINUE_NORMAL"))
					game.Click("BTN_CONTINUE_NORMAL");
				else
					game.Click(480, 320);
			}
			game.Click("BTN_SKIP_NORMAL");
			Assert.Contains("NoAdAvavaliable: Match_End", game.Lines);
			// Over the whole test Unity Ads showed only the store-entry ad.
			Assert.Equal(1, Count(game, "Unity Ads: showing"));
		}
	}

	[Fact]
	public void FreePowerUpVideoBeforeFirstBallGrantsPowerUpOfPlayersSideAndContinueResumesWithout()
	{
		using (GameSession game = new GameSession())
		{
			UnityEngine.Random.InitState(3);
			game.ClaimBonusIfShown();
			game.Wait(2.1f);
			Ads(true, false);
			StartMatch(game, "BTN_BATTING_ONLY_NORMAL");
			game.Click("BTN_CONTINUE_NORMAL");
			// Two Continue clicks lead to the store, where Show Video grants one power-up among
			// the first four store items and moves on to bowler selection.
			game.Click("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.STORE, game.State);
			game.Click("Show Video");
			Assert.Equal(1, Count(game, "TOAST: FREE POWERUP "));
			Assert.Contains(Enumerable.Range(0, 4), i => Store.SharedInstance.isUnLock((STORE)i));
			Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, game.State);

			// In a bowling-only match Continue skips the offer: play starts, no second toast is
			// logged across the restart, and store items 4 to 6 stay locked.
			game.Restart();
			game.Wait(2.1f);
			StartMatch(game, "BTN_BOWLING_ONLY_NORMAL");
			for (int i = 0; i < 4 && game.State != GAME_STATE.STORE; i++)
				game.Click("BTN_CONTINUE_NORMAL");
			Assert.True(game.Shows("Show Video"));
			game.Click("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.INGAME, game.State);
			Assert.Equal(1, Count(game, "TOAST: FREE POWERUP "));
			Assert.DoesNotContain(Enumerable.Range(4, 3), i => Store.SharedInstance.isUnLock((STORE)i));
		}
	}

	[Fact]
	public void HandlersFollowPokktCachingCompleteRewardsOnceAndHandOnVmaxAndGreedyListeners()
	{
		using (GameSession game = new GameSession())
		{
			game.ClaimBonusIfShown();
			game.Wait(2.1f);
			Ads(false, false);
			Assert.False(RGAdSupportManager.IsVideoAvailable("Free_Coins"));
			Ads(false, true);
			Assert.True(RGAdSupportManager.IsInterstitialAvailable("Store"));
			// Caching is off before the show, so the interstitial shown is the one cached earlier
			// and the preload after it finds none, while the cached video stays available.
			PokktAds.CacheAds = false;
			RGAdSupportManager.ShowInterstitialAd("Store");
			Assert.False(RGAdSupportManager.IsInterstitialAvailable("Store"));
			Assert.True(RGAdSupportManager.IsVideoAvailable("Free_Coins"));
			Assert.Contains("RGPokktManager.PreloadInterstitialAds()->>No Interstitial Ad Available to Preload", game.Lines);

			int coins = game.Manager.TotalCoinsEarned;
			// A success pays its Quantity of 40 with a toast, a failure pays nothing, and a
			// Power_UP success grants a power-up; each of the three logs a completion and a
			// preload.
			RGAdSupportManager.OnRewardAdCompletion(Result("Free_Coins", 40, false));
			Assert.Equal(coins + 40, game.Manager.TotalCoinsEarned);
			Assert.Contains("TOAST: 40 COINS RECEIVED", game.Lines);
			RGAdSupportManager.OnRewardAdCompletion(Result("Free_Coins", 40, true));
			Assert.Equal(coins + 40, game.Manager.TotalCoinsEarned);
			Assert.Contains("Failure on video ads", game.Lines);
			RGAdSupportManager.OnRewardAdCompletion(Result("Power_UP", 0, false));
			Assert.Equal(1, Count(game, "TOAST: FREE POWERUP "));
			Assert.Equal(3, Count(game, "onAdCompletion"));
			Assert.Equal(3, game.Lines.Count(l => l.Contains("Complete()->>") && l.Contains("AD_PRELOAD")));

			// A VMax gratification pays nothing at first, but after the insufficient-coins
			// continue is pressed with no network ready the same 250 is paid: coins+40 becomes
			// coins+290.
			game.Manager.OnVMaxVideoGratified("250");
			Assert.Equal(coins + 40, game.Manager.TotalCoinsEarned);
			OpenInsufficientCoinsPopUp(game);
			Ads(false, false);
			game.Click("BTN_POPUP_INSUFFICIENT_COINS_CONTINUE_NORMAL");
			game.Manager.OnVMaxVideoGratified("250");
			Assert.Equal(coins + 290, game.Manager.TotalCoinsEarned);

			// Init must install a fresh GreedyGame listener in place of the earlier one.
			GreedyCampaignLoader.GreedyAgentListener before = GreedyGameAgent.Instance.Listener;
			Analytics.MonoSingleton<GreedyGameManager>.Instance.Init();
			Assert.NotNull(GreedyGameAgent.Instance.Listener);
			Assert.NotSame(before, GreedyGameAgent.Instance.Listener);
		}
	}

	[Fact]
	public void WaterfallAsksUnityAdsFirstFallsThroughToPokktAndCompletesEachShowOnce()
	{
		using (GameSession game = new GameSession())
		{
			game.ClaimBonusIfShown();
			List<AdRequestInfo> done = new List<AdRequestInfo>();
			Ads(true, true);
			// done gathers the results each show hands back: the Unity Ads show adds none, the
			// Pokkt show one POKKT AD_SHOW result, and a show with nothing ready a failed result
			// naming no SDK.
			RGAdSupportManager.ShowInterstitialAd("Level", done.Add);
			Assert.Equal(1, Count(game, "Unity Ads: showing ad for placement interstitial"));
			Assert.Equal(0, Count(game, "ad is displayed for Level"));

			Ads(false, true);
			RGAdSupportManager.ShowInterstitialAd("Level", done.Add);
			Assert.Equal(1, Count(game, "non-rewarded video ad is displayed for Level!"));
			Assert.Equal(AdSdk.POKKT, done.Single().RequestedSDK);
			Assert.Equal(RequestType.AD_SHOW, done[0].AdRequestType);

			Ads(false, false);
			RGAdSupportManager.ShowInterstitialAd("Level", done.Add);
			Assert.Equal(2, done.Count);
			Assert.True(done[1].IsRequestFailed);
			Assert.Equal(AdSdk.NONE, done[1].RequestedSDK);

			Ads(false, true);
			int coins = game.Manager.TotalCoinsEarned;
			// With only Pokkt ready the reward pays Pokkt's VideoReward once, and the preload
			// afterwards logs Unity Ads failing and Pokkt succeeding.
			RGAdSupportManager.ShowVideoRewardAd("Free_Coins");
			Assert.Equal(coins + (int)PokktAds.VideoReward, game.Manager.TotalCoinsEarned);
			Assert.Equal(1, Count(game, "onAdCompletion"));
			Assert.Contains(game.Lines, l => l.Contains("UNITYADS failed") && l.Contains("AD_PRELOAD"));
			Assert.Contains(game.Lines, l => l.Contains("Complete()->>Placementkey: Free_Coins, requestedSDK: POKKT") && l.Contains("AD_PRELOAD, IsRequestSuccessfull: True"));
		}
	}
}
