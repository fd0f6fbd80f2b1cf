/*
 * Clicks through the game with GameSession, waiting game time and reading the drawn screen and log
 * lines, to check achievements: Play Games sign-in about two seconds after start, the achievements
 * button online and offline, unlock storage and reporting, the carrier build's banner, list screen
 * and pause-menu row, and that ids match icon names. Menu starts each test on the main menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class AchievementTests
{
	static Achievement Ach { get { return Achievement.SharedInstance; } }

	static GameSession Menu()
	{
		GameSession game = new GameSession();
		game.ClaimBonusIfShown();
		return game;
	}

	/// <summary>
	/// A report is seen only as a log line naming the id found at the enum's index in
	/// AchievementArray.
	/// </summary>
	static bool Reported(GameSession game, ACHIEVEMENTS a)
	{
		return game.Lines.Contains("Play Games: progress 100 reported for " + Ach.AchievementArray[(int)a]);
	}

	// Each row of the carrier achievements list: its name, and " locked" where the lock is drawn on it.
	static string Rows(GameSession game)
	{
		// Each row's name is whatever is drawn right after its plate, and a lock belongs to the
		// row when the lock's y is the plate's y plus 20, so a change to draw order or lock offset
		// breaks every row check.
		IReadOnlyList<Drawn> s = game.Screen;
		return string.Join("|", s.Select((d, i) => (d, i)).Where(p => p.d.Name == "TEX_ICONS_PLATE_DESIGN")
			.Select(p => s[p.i + 1].Name + (s.Any(d => d.Name == "TEX_LOCK" && d.Rect.y == p.d.Rect.y + 20) ? " locked" : "")));
	}

	[Fact]
	public void FirstStartSignsInToPlayGamesTwoSecondsInAndLaterStartsDoNotAskAgain()
	{
		using (GameSession game = Menu())
		{
			// Sign-in is expected between 1.8 and 2.1 seconds of game time, not before.
			game.Wait(1.8f);
			Assert.False(Ach.IsGPGSLoggedIn());
			game.Wait(0.3f);
			Assert.Same(PlayGamesPlatform.Instance, Social.Active);
			Assert.True(Ach.IsGPGSLoggedIn());

			// After a sign-out, a restart still makes Play Games the active platform but must not
			// sign in; the single "signed in" line spans both starts, since Lines keeps what was
			// logged before Restart.
			PlayGamesPlatform.Instance.SignOut();
			game.Restart();
			game.Wait(2.1f);
			Assert.Same(PlayGamesPlatform.Instance, Social.Active);
			Assert.False(Ach.IsGPGSLoggedIn());
			Assert.Single(game.Lines, l => l == "Play Games: signed in");
		}
	}

	[Fact]
	public void AchievementsButtonShowsNoInternetPopUpOrPlayGamesPanelAndSignsInWhenSignedOut()
	{
		using (GameSession game = Menu())
		{
			game.Wait(2.1f);
			Application.internetReachability = NetworkReachability.NotReachable;
			game.Click("BTN_MENU_ACHIEVEMENT_NORMAL");
			Assert.True(game.Shows("No Internet Connection"));
			game.Click("BTN_OK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, game.State);

			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			game.Click("BTN_MENU_ACHIEVEMENT_NORMAL");
			Assert.True(game.Shows("Google Play Games"));
			// n marks the log length, so only lines written by the Achievements click are
			// searched.
			int n = game.Lines.Count;
			game.Click("Achievements");
			Assert.Contains(game.Lines.Skip(n), l => l.StartsWith("ACHIEVEMENT"));
			game.Click("Sign Out");
			Assert.Equal(GAME_STATE.MAIN_MENU, game.State);
			Assert.False(Ach.IsGPGSLoggedIn());

			// Clicked while signed out, the button signs in first and then opens the panel.
			game.Click("BTN_MENU_ACHIEVEMENT_NORMAL");
			Assert.True(Ach.IsGPGSLoggedIn());
			Assert.True(game.Shows("Sign Out"));
			game.Back();
			Assert.Equal(GAME_STATE.MAIN_MENU, game.State);
		}
	}

	[Fact]
	public void UnLockStoresBothKeysAndReportsNowWhenSignedInOrAtTheNextSignIn()
	{
		using (GameSession game = Menu())
		{
			// Before sign-in the unlock is stored under two keys but not yet reported.
			Ach.UnLock(ACHIEVEMENTS.STRIKE_3);
			Assert.Equal(1, PlayerPrefs.GetInt("STRIKE 3"));
			Assert.Equal(1, PlayerPrefs.GetInt("YOUR_ACHIEVEMENT_ID_14"));
			Assert.True(Ach.isUnLock(ACHIEVEMENTS.STRIKE_3));
			Assert.False(Ach.isUnLock(ACHIEVEMENTS.HAT_TRICK));
			Assert.False(Reported(game, ACHIEVEMENTS.STRIKE_3));

			// At sign-in the stored unlock is reported, a later unlock is reported at once, and
			// off the carrier build no banner is drawn.
			game.Wait(2.1f);
			Assert.True(Reported(game, ACHIEVEMENTS.STRIKE_3));
			Ach.UnLock(ACHIEVEMENTS.HAT_TRICK);
			Assert.True(Reported(game, ACHIEVEMENTS.HAT_TRICK));
			game.Frame();
			Assert.False(game.Shows("TEX_ICONS_PLATE_DESIGN"));
		}
	}

	[Fact]
	public void UnLockOnCarrierBuildSlidesOneBannerPerUnlockInUnlockOrderWithoutReporting()
	{
		using (GameSession game = Menu())
		{
			game.Wait(2.1f);
			GameManager.m_CarrierBuild = true;
			Ach.UnLock(ACHIEVEMENTS.QUICK_50);
			Ach.UnLock(ACHIEVEMENTS.MAIDEN_OVER);
			Ach.UnLock(ACHIEVEMENTS.CRICKET_GOD);
			List<string> seen = new List<string>();
			List<float> ys = new List<float>();
			// seen records only changes in what is shown, so each banner and each gap between them
			// must appear once, in unlock order.
			for (int i = 0; i < 300; i++)
			{
				game.Frame();
				string shown = string.Join("+", new[] { " QUICK 50", " MAIDEN OVER", " CRICKET GOD" }.Where(game.Shows));
				if (seen.Count == 0 || seen[seen.Count - 1] != shown)
					seen.Add(shown);
				if (shown == " QUICK 50")
					ys.Add(game.Find("TEX_ICONS_PLATE_DESIGN").Rect.y);
			}
			Assert.Equal(new[] { " QUICK 50", "", " MAIDEN OVER", "", " CRICKET GOD", "" }, seen);
			// The first banner starts above the screen (y below -30), slides down past 0, ends
			// above -30 again and lasts more than 50 frames.
			Assert.True(ys[0] < -30 && ys.Max() > 0 && ys[ys.Count - 1] < -30 && ys.Count > 50);
			Assert.False(Reported(game, ACHIEVEMENTS.QUICK_50) || Reported(game, ACHIEVEMENTS.MAIDEN_OVER));
			Assert.True(Ach.isUnLock(ACHIEVEMENTS.MAIDEN_OVER));
		}
	}

	[Fact]
	public void CarrierBuildAchievementsScreenListsBattingAndBowlingTabsLockedOrUnlockedAsStored()
	{
		using (GameSession game = Menu())
		{
			Ach.UnLock(ACHIEVEMENTS.POWER_HITTER);
			Ach.UnLock(ACHIEVEMENTS.DOUBLE_HAT_TRICK);
			// The restart makes the list read the unlocks back from storage.
			game.Restart();
			GameManager.m_CarrierBuild = true;
			game.Frame();
			game.Click("BTN_MENU_ACHIEVEMENT_NORMAL");
			Assert.Equal(" HARD HITTER locked| BOUNDARY BLASTER locked| POWER HITTER| SUPER SMASHER locked| BALL BLASTER locked", Rows(game));
			// A slow drag, no fling, scrolls as far however long the game has run.
			float top = game.Manager.scrollPosition.y;
			EngineHost.Drag(480, 500, 480, 418);
			// step is the scroll an 82-pixel drag gives; the same drag a minute later must add
			// step again, to one decimal place.
			float step = game.Manager.scrollPosition.y - top;
			game.Wait(60);
			EngineHost.Drag(480, 500, 480, 418);
			Assert.True(step > 0);
			Assert.Equal(top + 2 * step, game.Manager.scrollPosition.y, 1);
			for (int i = 0; i < 4; i++)
			{
				EngineHost.Drag(480, 500, 480, 200);
				game.Wait(0.5f);
			}
			Assert.EndsWith(" GRAND MASTER locked| CRICKET GOD locked", Rows(game));
			Assert.DoesNotContain("HARD HITTER", Rows(game));
			// The tap at (419, 115) opens the bowling tab from its top, and the tap at (232, 115)
			// returns to batting.
			game.Click(419, 115);
			Assert.Equal(" STRIKE 3 locked| HAT-TRICK locked| DOUBLE HAT-TRICK| STRIKE 4 locked| WICKET TAKER locked", Rows(game));
			game.Click(232, 115);
			Assert.StartsWith(" HARD HITTER", Rows(game));
			game.Back();
			Assert.Equal(GAME_STATE.MAIN_MENU, game.State);
		}
	}

	[Fact]
	public void PauseMenuShowsAchievementsRowOnlyOnCarrierBuild()
	{
		using (GameSession game = Menu())
		{
			game.Click("BTN_QUICK_MATCH_NORMAL");
			game.Click("BTN_CONTINUE_NORMAL");
			game.Click("BTN_BATTING_ONLY_NORMAL");
			for (int i = 0; i < 6 && game.State != GAME_STATE.INGAME; i++)
				game.Click("BTN_CONTINUE_NORMAL");
			game.Click("BTN_PAUSE_NORMAL");
			Assert.True(game.Shows("BTN_PAUSE_STORE_NORMAL"));
			Assert.False(game.Shows("BTN_PAUSE_ACHIEVEMENTS_NORMAL"));
			game.Click("BTN_PAUSE_RESUME_NORMAL");

			// Setting the flag mid-match is enough for the next pause menu to offer achievements.
			GameManager.m_CarrierBuild = true;
			game.Click("BTN_PAUSE_NORMAL");
			game.Click("BTN_PAUSE_ACHIEVEMENTS_NORMAL");
			Assert.Equal(GAME_STATE.ACHIEVEMENTS, game.State);
			Assert.StartsWith(" HARD HITTER locked", Rows(game));
		}
	}

	[Fact]
	public void AchievementIdsFollowTheOrderOfTheAchievementNames()
	{
		using (GameSession game = Menu())
		{
			// Each enum name without underscores must equal its icon name's letters and digits:
			// HAT_TRICK and " HAT-TRICK" both give HATTRICK, so an added or reordered entry fails.
			ACHIEVEMENTS[] all = Enum.GetValues<ACHIEVEMENTS>();
			Assert.Equal(game.Manager.AchievementIcons.Length, all.Length);
			foreach (ACHIEVEMENTS a in all)
				Assert.Equal(a.ToString().Replace("_", ""), new string(game.Manager.AchievementIcons[(int)a].Where(char.IsLetterOrDigit).ToArray()));
		}
	}
}
