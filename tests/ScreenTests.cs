/*
 * Tests menus and side screens, each in a fresh session: the daily bonus, main menu pages, quick
 * match setup, spin to win, tournament screens, the stadium, the image cache, tips and sound. Menu
 * opens a session past the bonus with the next bonus an hour off, so the bonus does not reappear
 * during a test. Move rewrites the saved bonus time and sends a resume so the game reads it again.
 * ClickRect takes a top-left corner and size and clicks the centre.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	static GameSession Menu()
	{
		GameSession g = new GameSession();
		g.ClaimBonusIfShown();
		Move(3600);
		return g;
	}

	// Saves the next bonus time this many seconds from now, as a pause or quit would have left it.
	static void Move(double seconds)
	{
		// Stored as DateTime.ToBinary text, so a negative count puts the next bonus in the past;
		// pause(false) is the resume that makes the game read it.
		PlayerPrefs.SetString("unbiasedTimer", UnbiasedTime.Instance.Now().AddSeconds(seconds).ToBinary().ToString());
		EngineHost.SendApplicationPause(false);
	}

	static void ClickRect(GameSession g, float x, float y, float w, float h)
	{
		g.Click(x + w / 2, y + h / 2);
	}

	[Fact]
	public void DailyBonusClaimsGoOnWithinTheWindowAndStartAgainAfterALongQuit()
	{
		using (GameSession g = new GameSession())
		{
			// Back on the first-launch bonus is ignored and logged as a toast.
			g.Back();
			Assert.Equal(GAME_STATE.DAILY_BONUS, g.State);
			Assert.Contains("TOAST: Back key will not work on this screen", g.Lines);
			g.Click("BTN_DAILY_BONUS_CLAIM_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, g.State);
			Assert.Equal(500, PlayerPrefs.GetInt("TotalCoinsEarned"));

			// A bonus due 5 s ago opens the bonus again on the next frame, with TODAY moved to x
			// 240; claiming it adds 1000, for 1500.
			Move(-5);
			g.Frame();
			Assert.Equal(GAME_STATE.DAILY_BONUS, g.State);
			Assert.Equal(240, g.Find("TODAY").Rect.x);
			g.Click("BTN_DAILY_BONUS_CLAIM_NORMAL");
			Assert.Equal(1500, g.Manager.TotalCoinsEarned);

			// After a quit with the bonus 16 s overdue, TODAY is drawn at x 145 and the claim adds
			// 500 again, as on the first day.
			EngineHost.Quit();
			Move(-16);
			g.Restart();
			Assert.Equal(GAME_STATE.DAILY_BONUS, g.State);
			Assert.Equal(145, g.Find("TODAY").Rect.x);
			g.Click("BTN_DAILY_BONUS_CLAIM_NORMAL");
			Assert.Equal(2000, g.Manager.TotalCoinsEarned);
		}
	}

	[Fact]
	public void MainMenuShowsCoinsKeepsSoundOffOpensItsPagesAndAsksBeforeExit()
	{
		using (GameSession g = Menu())
		{
			// The 500 from the bonus is on screen, and menu music plays.
			Assert.True(g.Shows("500"));
			AudioSource music = Camera.main.GetComponent<AudioSource>();
			Assert.True(music.isPlaying);
			// Turning sound off stops the music, and after a restart the saved setting leaves the
			// camera with no AudioSource.
			g.Click("BTN_SOUND_ON");
			Assert.False(music.isPlaying);
			g.Restart();
			Assert.True(g.Shows("BTN_SOUND_OFF"));
			Assert.Null(Camera.main.GetComponent<AudioSource>());

			g.Click("BTN_ABOUT_US_NORMAL");
			Assert.True(g.Shows("TEX_ABOUTUS_TEXT"));
			g.Click("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, g.State);
			g.Click("BTN_HELP_NORMAL");
			Assert.True(g.Shows("TEX_HELP_BATTING_DETAILS"));
			// Clicks at (467, 100) and (288, 100) switch the help page between bowling and
			// batting.
			g.Click(467, 100);
			Assert.True(g.Shows("TEX_HELP_BOWLING_DETAILS"));
			g.Click(288, 100);
			Assert.True(g.Shows("TEX_HELP_BATTING_DETAILS"));
			g.Back();
			Assert.Equal(GAME_STATE.MAIN_MENU, g.State);

			// Each of these three buttons logs an OPEN URL line.
			g.Click("BTN_FB_NORMAL");
			g.Click("BTN_MORE_GAMES_NORMAL");
			g.Click("BTN_MENU_GARDETRA_NORMAL");
			Assert.Equal(3, g.Lines.Count(l => l.StartsWith("OPEN URL: http")));

			string ask = "Do you want to exit from the game ? ";
			// Back asks before exit and No closes the question. The next two Backs open and close
			// it again, and Back then Yes requests a quit.
			g.Back();
			Assert.True(g.Shows(ask));
			g.Click("BTN_NO_NORMAL");
			Assert.False(g.Shows(ask));
			g.Back();
			g.Back();
			Assert.False(g.Shows(ask));
			g.Back();
			g.Click("BTN_YES_NORMAL");
			Assert.True(EngineHost.QuitRequested);
		}
	}

	[Fact]
	public void QuickMatchSetupLoadsBothTeamsAndEachModeStartsTheMatch()
	{
		// modes and events are in the same order, and the logged mode number is m + 2.
		string[] modes = { "BTN_BATTING_ONLY_NORMAL", "BTN_BOWLING_ONLY_NORMAL", "BTN_BAT_BOWL_NORMAL" };
		string[] events = { "Batting_only", "Bowling_only", "Bat_n_Bowl" };
		using (GameSession g = Menu())
		{
			for (int m = 0; m < 3; m++)
			{
				g.Click("BTN_QUICK_MATCH_NORMAL");
				// The first pass also checks that Back leaves the setup.
				if (m == 0)
				{
					g.Click("BTN_BACK_NORMAL");
					Assert.Equal(GAME_STATE.MAIN_MENU, g.State);
					g.Click("BTN_QUICK_MATCH_NORMAL");
				}
				// These clicks move the player team, the ground and the settings, leaving
				// Australia drawn at y 165 and 20 overs on hard selected.
				ClickRect(g, 473, 207, 48, 52);
				Assert.Equal(165, g.Find("TEX_PLAYER_TEAM_AUSTRALIA").Rect.y);
				g.Click("BTN_OTHERSELCTION_GROUND_RIGHT_ARROW_NORMAL");
				ClickRect(g, 847, 308, 66, 67);
				ClickRect(g, 822, 437, 93, 57);
				Assert.True(g.Shows("BTN_OVERS_20_ACTIVE") && g.Shows("BTN_OVERS_HARD_ACTIVE"));
				g.Click("BTN_CONTINUE_NORMAL");
				Assert.Equal(GAME_STATE.PLAY_MODE, g.State);
				Assert.Equal("Liam Carraway", g.Manager.PlayerTeam[0].Name);
				Assert.Equal("Adeel Sarwani", g.Manager.OpponentTeam[0].Name);
				// Going back from the play mode screen and on again keeps the chosen teams.
				g.Back();
				Assert.Equal(GAME_STATE.SELECT_TEAM, g.State);
				g.Click("BTN_CONTINUE_NORMAL");
				Rect r = g.Find(modes[m]).Rect;
				// Clicking without running a frame shows that the loading screen is drawn first
				// and gone one frame later.
				EngineHost.Click(r.center.x, r.center.y);
				Assert.True(g.Shows("TEX_LOADING_SCREEN"));
				g.Frame();
				Assert.False(g.Shows("TEX_LOADING_SCREEN"));
				Assert.Contains(g.Lines, l => l.StartsWith("EVENT: Match_Start | Quick_Match | " + events[m] + " | " + (m + 2) + " | Australia | Pakistan | Mohali | 20 | Hard"));
				Assert.Equal("InGame", EngineHost.CurrentScene);
				// A 20-over match allows 4 overs per bowler; Restart returns to the main menu for
				// the next mode.
				Assert.Equal(4, g.Manager.OverLimit);
				g.Restart();
			}
		}
	}

	[Fact]
	public void SpinAndWinTicksOneRowAndChargesItOrShowsTheCoinsPopUp()
	{
		using (GameSession g = Menu())
		{
			g.Click("BTN_BONUSGAME_NORMAL");
			g.Click("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, g.State);
			g.Click("BTN_BONUSGAME_NORMAL");
			// Clicking a second row moves the single tick instead of adding one.
			ClickRect(g, 155, 310, 34, 34);
			ClickRect(g, 155, 258, 34, 34);
			Assert.Equal(258, g.Screen.Single(d => d.Name == "TEX_SPINTOWIN_TICK_SIGN").Rect.y);
			// The session holds 500 coins, too few for the row at y 258, so the coins pop-up
			// opens; closing it returns to spin to win.
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.INSUFFICIENT_COINS_POPUP, g.State);
			g.Click("BTN_POPUP_INSUFFICIENT_COINS_CLOSE_NORMAL");
			Assert.Equal(GAME_STATE.SPIN_TO_WIN, g.State);
			// The row at y 206 costs all 500 coins, stores 5 balls and loads the mini game scene.
			ClickRect(g, 155, 206, 34, 34);
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.Equal(0, PlayerPrefs.GetInt("TotalCoinsEarned"));
			Assert.Equal(5, PlayerPrefs.GetInt("totalBalls"));
			Assert.Equal("MINI_GAME_GECHA", EngineHost.CurrentScene);
		}
	}

	[Fact]
	public void TournamentScreensPickTeamShowItsGroupAndMatchAndResumeAfterRestart()
	{
		using (GameSession g = Menu())
		{
			g.Click("BTN_TOURNAMENT_NORMAL");
			// The team arrows wrap: left from the first team shows West Indies, and right returns
			// to India.
			g.Click("BTN_BLACK_LEFTARROW_NORMAL");
			Assert.True(g.Shows("TEX_TOURNAMENT_TEAM_WEST_INDIES"));
			g.Click("BTN_BLACK_RIGHTARROW_NORMAL");
			Assert.True(g.Shows("TEX_TOURNAMENT_TEAM_INDIA"));
			g.Click("BTN_BLACK_LEFTARROW_NORMAL");
			g.Click("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, g.State);
			g.Click("BTN_TOURNAMENT_NORMAL");
			// With West Indies kept, its group is B and the points table marks the team's row.
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.True(g.Shows("TEX_GROUP_B_TEXT"));
			Assert.Equal(421, g.Find("TEX_GROUPSTANDING_SELECTION").Rect.y);
			Assert.Equal(439, g.Find("TEX_TOURNAMENT_GROUP_STAR").Rect.y);
			g.Click("BTN_CONTINUE_NORMAL");
			// The fixture puts the player's flag at x 72 and the opponent's at x 370, and saves
			// ground 1.
			Assert.Equal(72, g.Find("TEX_FLAG_WI").Rect.x);
			Assert.Equal(370, g.Find("TEX_FLAG_SL").Rect.x);
			Assert.Equal(1, PlayerPrefs.GetInt("GroundIndex"));
			g.Click("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, g.State);
			g.Click("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.SELECT_TEAM_TOUR, g.State);
			g.Click("BTN_CONTINUE_NORMAL");
			g.Click("BTN_CONTINUE_NORMAL");
			// The settings clicks save 5 overs and difficulty 1 before the match scene loads.
			ClickRect(g, 701, 308, 66, 67);
			ClickRect(g, 724, 437, 93, 57);
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.Equal("InGame", EngineHost.CurrentScene);
			Assert.Equal(5, PlayerPrefs.GetInt("TotalOversToPlay"));
			Assert.Equal(1, PlayerPrefs.GetInt("DifficultyIndex"));

			// A saved group value makes the next tournament click ask to continue with the same
			// team. Yes opens the table with that 2 drawn on the marked row; No goes to team
			// choice.
			PlayerPrefs.SetInt("GroupTable3_3_", 2);
			g.Restart();
			string ask = "Do you want to continue with same team?";
			g.Click("BTN_TOURNAMENT_NORMAL");
			Assert.True(g.Shows(ask));
			g.Click("BTN_YES_NORMAL");
			Assert.False(g.Shows(ask));
			Assert.Equal(439, g.Find("TEX_TOURNAMENT_GROUP_STAR").Rect.y);
			Assert.Equal(429, g.Find("2").Rect.y);
			g.Click("BTN_BACK_NORMAL");
			g.Click("BTN_TOURNAMENT_NORMAL");
			g.Click("BTN_NO_NORMAL");
			Assert.Equal(GAME_STATE.SELECT_TEAM_TOUR, g.State);
		}
	}

	[Fact]
	public void StadiumHoldsTimeWhileEnabledImagesLoadAndReleaseAndTipsWrap()
	{
		// The session is built without starting and the engine is reset, so only the objects made
		// here run.
		using (new GameSession(false))
		{
			EngineHost.Reset();
			StadiumManager s = new GameObject("Stadium").AddComponent<StadiumManager>();
			EngineHost.Frame(0.1f);
			EngineHost.Frame(0.1f);
			// While enabled, the stadium holds timeScale at 0 yet turns 0.4 degrees in two 0.1 s
			// frames; disabling it restores time and stops the turn.
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(0.4f, s.transform.eulerAngles.y, 3);
			s.enabled = false;
			EngineHost.Frame(0.1f);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(0.4f, s.transform.eulerAngles.y, 3);

			// Each image type loads a texture named after it. The cache returns the same object
			// until ReleaseAllImages, after which a new one is loaded.
			foreach (IMAGE_TYPE i in Enum.GetValues(typeof(IMAGE_TYPE)))
				Assert.Equal(i.ToString(), Images.getTexture(i).name);
			Texture2D t = Images.getTexture(IMAGE_TYPE.TEX_COMMON_BG);
			Assert.Same(t, Images.getTexture(IMAGE_TYPE.TEX_COMMON_BG));
			Images.ReleaseAllImages();
			Assert.NotSame(t, Images.getTexture(IMAGE_TYPE.TEX_COMMON_BG));

			GUIManager m = new GameObject("GUI").AddComponent<GUIManager>();
			// The private static msgIndex is read by reflection; each displayMessage moves it on
			// by one and wraps after six tips.
			FieldInfo tip = typeof(GUIManager).GetField("msgIndex", BindingFlags.NonPublic | BindingFlags.Static);
			int start = (int)tip.GetValue(null);
			for (int i = 1; i <= 6; i++)
			{
				m.displayMessage();
				Assert.Equal((start + i) % 6, (int)tip.GetValue(null));
			}
		}
	}

	[Fact]
	public void QuickMatchTeamArrowsSkipTheOtherSideAndWrapFromEveryPosition()
	{
		using (GameSession g = Menu())
		{
			g.Click("BTN_QUICK_MATCH_NORMAL");
			// at reads the player (0) or opponent (1) team index; arrow clicks that side's left (x
			// 132) or right (x 473) arrow.
			Func<int, int> at = s => s == 0 ? g.Manager.playerTeamIndex : g.Manager.opponentTeamIndex;
			Action<int, int> arrow = (s, d) => ClickRect(g, d < 0 ? 132 : 473, s == 0 ? 207 : 410, 48, 52);
			for (int side = 0; side < 2; side++)
				for (int o = 0; o < 8; o++)
				{
					// Puts the other side on index o, first moving this side off it, so every
					// position of the blocked team is tried.
					if (at(side) == o)
						arrow(side, 1);
					for (int n = 0; n < 8 && at(1 - side) != o; n++)
						arrow(1 - side, 1);
					foreach (int d in new[] { -1, 1 })
						for (int k = 0; k < 8; k++)
						{
							// The expected index steps by d with wrap and skips the other side's
							// team: at 7 with the other at 0 and d = 1, 0 is skipped to give 1.
							int i = (at(side) + d + 8) % 8;
							if (i == at(1 - side))
								i = (i + d + 8) % 8;
							arrow(side, d);
							Assert.Equal(i, at(side));
						}
				}
		}
	}

	[Fact]
	public void TournamentFixturesAndSquadsAgreeForEveryTeamAndRound()
	{
		// Rows are teams in TEAMS order, columns are rounds 0 to 2.
		int[,] opp = new int[8, 3], ground = new int[8, 3];
		using (GameSession g = Menu())
		{
			GameManager m = g.Manager;
			g.Click("BTN_TOURNAMENT_NORMAL");
			string[] flags = { "IND", "PAK", "AUS", "SA", "ENG", "NZ", "SL", "WI" };
			for (int t = 0; t < 8; t++)
			{
				// Team names in TEAMS map to the texture names in upper case with underscores.
				Assert.True(g.Shows("TEX_TOURNAMENT_TEAM_" + ((string)m.TEAMS[t]).ToUpper().Replace(' ', '_')));
				g.Click("BTN_CONTINUE_NORMAL");
				g.Click("BTN_CONTINUE_NORMAL");
				// The chosen team's flag is drawn at x 72, the player's side of the fixture.
				Assert.Equal(72, g.Find("TEX_FLAG_" + flags[t]).Rect.x);
				Assert.Equal(11, m.PlayerTeam.Count);
				Assert.True(m.PlayerTeam.Count(p => p.BowlerBowlingType != BOWLER_TYPE.NONE) >= 5);
				Assert.All(m.PlayerTeam, p => Assert.Contains(p.BatsmanTypeLabel, new[] { "RH", "LH" }));
				for (int r = 0; r < 3; r++)
				{
					// Setting the round pref and calling setTournamentParameters gives that
					// round's opponent and ground without playing it.
					PlayerPrefs.SetInt("playerTournamentRoundIndex", r);
					m.setTournamentParameters();
					opp[t, r] = PlayerPrefs.GetInt("TournamentOppenentTeamIndex");
					ground[t, r] = PlayerPrefs.GetInt("GroundIndex");
					Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { m.playerTeamGroupIndex, m.opponentTeamGroupindex, m.otherGroupTeam_1, m.otherGroupTeam_2 }.OrderBy(x => x));
				}
				// Two Backs return to team choice, and the right arrow moves to the next team.
				g.Back();
				g.Back();
				g.Click("BTN_BLACK_RIGHTARROW_NORMAL");
			}
		}
		for (int t = 0; t < 8; t++)
		{
			// A team meets three different opponents, none of them itself.
			Assert.Equal(4, new[] { opp[t, 0], opp[t, 1], opp[t, 2], t }.Distinct().Count());
			for (int r = 0; r < 3; r++)
			{
				int o = opp[t, r];
				// Each opponent is in the same half of the list, 0–3 or 4–7, and each fixture
				// reads the same from both sides, at the same ground, in the range 0 to 2.
				Assert.Equal(t / 4, o / 4);
				Assert.Equal(t, opp[o, r]);
				Assert.Equal(ground[t, r], ground[o, r]);
				Assert.InRange(ground[t, r], 0, 2);
			}
		}
	}

	[Fact]
	public void ASoundAlreadyPlayingIsNotRestarted()
	{
		using (GameSession g = Menu())
		{
			// The click sound is longer than 0.3 s, since it still plays then. A restart at 0.3 s
			// would keep it playing past 0.6 s, so stopping by then shows the second call did
			// nothing.
			Transform on = MySound.SharedInstance.transform;
			MySound.playSound(SOUND_CLIP.BUTTON_CLICK, on);
			g.Wait(0.3f);
			MySound.playSound(SOUND_CLIP.BUTTON_CLICK, on);
			Assert.True(on.GetComponent<AudioSource>().isPlaying);
			g.Wait(0.3f);
			Assert.False(on.GetComponent<AudioSource>().isPlaying);
		}
	}
}
