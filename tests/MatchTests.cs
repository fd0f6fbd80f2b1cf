/*
 * Drives whole matches and a tournament as a player would, and supplies the helpers the rule tests
 * share. StartQuickMatch seeds Random and walks the menus into a match. Play then loops over
 * screens until a condition holds or 1000 steps pass: it bowls or bats on the in-game states,
 * waits on the bowler choice while the computer picks, and clicks Continue elsewhere. Ball(g,
 * seed) reseeds just before a delivery, and Row and Greyed find a player's line on the selection
 * screens by its exact drawn text.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
	/// <summary>
	/// The logged line GameSession collects when Back is pressed on a screen that ignores it; tests
	/// count how often it appears.
	/// </summary>
	const string NoBack = "TOAST: Back key will not work on this screen";

	internal static void StartQuickMatch(GameSession g, string mode, int seed, int overs = 0)
	{
		// Seeding first makes everything after it repeatable, including innings the computer plays
		// at once.
		UnityEngine.Random.InitState(seed);
		g.ClaimBonusIfShown();
		g.Wait(2f);
		g.Click("BTN_QUICK_MATCH_NORMAL");
		// Clicks the overs choice at x = 661 + 73 * overs, so 0 clicks at 661 and 1 at 734. The
		// tests show that 0 gives a three-over match and 1 a two-over limit per bowler.
		g.Click(661 + 73 * overs, 341);
		g.Click("BTN_CONTINUE_NORMAL");
		g.Click(mode);
		// Two more frames after the mode click let the InGame scene replace the loading screen.
		g.Frame(2);
	}

	// Plays the current screen as a player would until the given state.
	internal static void Play(GameSession g, GAME_STATE until)
	{
		Play(g, () => g.State == until);
		// Play stops silently after 1000 steps, so this assert is what fails a test that never
		// reaches the state.
		Assert.Equal(until, g.State);
	}

	static void Play(GameSession g, Func<bool> done)
	{
		// Any state not handled below falls to a Continue click, and GameSession.Click fails the
		// test if no Continue button is drawn.
		for (int i = 0; i < 1000 && !done(); i++)
		{
			// While the player bats, the computer picks its bowler. The full-match test finds the
			// screen still up after 3.5 s and play started after another 0.6 s, so 4.1 s is
			// enough.
			if (g.State == GAME_STATE.INGAME || g.State == GAME_STATE.BOWLER_RETURN_TOP)
				Ball(g);
			else if (g.State == GAME_STATE.BOWLER_SELECT_SCREEN && InGamecontroller.SharedInstance.isPlayerBatting)
				g.Wait(4.1f);
			else
				g.Click("BTN_CONTINUE_NORMAL");
		}
	}

	// Plays on to the next ball and plays it with the draw the seed gives.
	internal static void Ball(GameSession g, int seed)
	{
		// Reseeding only once the HUD is up keeps the screens passed on the way from using up the
		// seeded draws.
		Play(g, () => InGamecontroller.SharedInstance.isDisplayHud);
		UnityEngine.Random.InitState(seed);
		Ball(g);
	}

	// Bowls with a drag of the marker or bats with a click away from the pause button.
	internal static void Ball(GameSession g)
	{
		InGamecontroller c = InGamecontroller.SharedInstance;
		// While bowling, a drag from (480, 420) to (500, 400) releases the ball. With the HUD up,
		// a click at (480, 420) plays the shot; otherwise just one frame runs.
		if (c.currentState == INGAME_STATES.SET_BALL_CURSOR)
		{
			EngineHost.Drag(480, 420, 500, 400);
			g.Frame();
		}
		else if (c.isDisplayHud)
			g.Click(480, 420);
		else
			g.Frame();
	}

	internal static string Row(Player_Details p, bool bowler = false)
	{
		// The bowler form has two spaces before the parenthesis and the batsman form one. Find
		// matches names exactly, so these must equal the drawn row text.
		return p.Name + (bowler ? "  (" + p.BowlerBowlingTypeLabel + ")" : " (" + p.BatsmanTypeLabel + ")");
	}

	internal static bool Greyed(GameSession g, Player_Details p)
	{
		// Throws a null reference if the row is not drawn. Otherwise it tests whether the
		// not-available texture covers the centre of the row.
		Vector2 at = g.Find(Row(p, true)).Rect.center;
		return g.Screen.Any(d => d.Name == "TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE" && d.Rect.Contains(at));
	}

	[Fact]
	public void BatAndBowlQuickMatchPlaysBothInningsToTheResultAndSkipAddsTheCoins()
	{
		using (GameSession g = new GameSession())
		{
			StartQuickMatch(g, "BTN_BAT_BOWL_NORMAL", 2);
			GameManager m = g.Manager;
			InGamecontroller c = InGamecontroller.SharedInstance;
			BatsmanScript b = BatsmanScript.SharedInstance;
			// The computer bats first, so the opening pair is chosen without input after 1.3 s.
			Assert.Equal(GAME_STATE.START_BATSMAN_SELECT_SCREEN, g.State);
			Assert.False(g.Shows("TEX_LOADING_SCREEN"));
			g.Wait(1.3f);
			Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, g.State);
			Assert.Same(m.OpponentTeam[0], b.striker);
			Assert.Same(m.OpponentTeam[1], b.nonStriker);
			// Back is ignored here and logs the toast once.
			g.Back();
			Assert.Single(g.Lines, NoBack);
			Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, g.State);

			Player_Details p = m.PlayerTeam[8];
			// After the bowler is chosen, a powerup ad offer appears and is dismissed with a
			// second Continue.
			g.Click(Row(p, true));
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.True(g.Shows("Watch an ad & get free powerup"));
			g.Click("BTN_CONTINUE_NORMAL");
			Ball(g);
			Assert.Same(p, BowlerScript.SharedInstance.bowler);
			// The HUD line holds the score, the overs bowled out of the total of 3, and the last
			// ball's text.
			Assert.True(g.Shows("Pakistan " + c.CurrentMatchRuns + "/0   OVERS 0.1 (3)   LAST BALL: " + c.lastBallText));

			// Having bowled the first over, p is greyed and cannot be picked for the second.
			Play(g, GAME_STATE.BOWLER_SELECT_SCREEN);
			Assert.True(Greyed(g, p));
			g.Click(Row(p, true));
			Assert.NotEqual(p.PlayerId, m.BowlerIndex);

			Play(g, GAME_STATE.INNINGS_END);
			int target = c.CurrentMatchRuns + 1;
			Assert.True(g.Shows("India Need " + target + " Runs to Win"));
			// The required rate is the target over 3 overs, to one decimal.
			Assert.True(g.Shows("Required R/R : " + (target / 3f).ToString("f1")));
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.START_BATSMAN_SELECT_SCREEN, g.State);
			// The batsmen picked in order become striker and non-striker, after a store screen.
			g.Click(Row(m.PlayerTeam[3]));
			g.Click(Row(m.PlayerTeam[5]));
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.STORE, g.State);
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.Same(m.PlayerTeam[3], b.striker);
			Assert.Same(m.PlayerTeam[5], b.nonStriker);
			Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, g.State);
			// With the player batting, the computer chooses its bowler somewhere between 3.5 s and
			// 4.1 s.
			g.Wait(3.5f);
			Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, g.State);
			g.Wait(0.6f);
			Assert.Equal(GAME_STATE.INGAME, g.State);
			Assert.Contains(BowlerScript.SharedInstance.bowler, m.OpponentTeam);

			// A wicket brings the batsman choice, where Back is also ignored.
			Play(g, GAME_STATE.BATSMAN_SELECT_SCREEN);
			Assert.True(g.Shows("Not out"));
			g.Back();
			Assert.Equal(2, g.Lines.Count(l => l == NoBack));
			Play(g, GAME_STATE.GAME_DECISION);
			// TargetRuns holds the first-innings total. The coins equal the player's own runs,
			// which for the chasing side is CurrentMatchRuns, and Skip adds them to the 500 from
			// the daily bonus.
			Assert.Equal(target - 1, m.TargetRuns);
			int coins = c.CurrentMatchRuns;
			Assert.Equal(coins, m.CurrentCoinsEarned);
			Assert.True(g.Shows("COINS EARNED : " + coins));
			Assert.Contains(g.Screen, d => d.Name.StartsWith("... B"));
			g.Click("BTN_SKIP_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, g.State);
			Assert.Equal("MainMenu", EngineHost.CurrentScene);
			Assert.Equal(500 + coins, m.TotalCoinsEarned);
			Assert.True(g.Shows((500 + coins).ToString()));
		}
	}

	[Fact]
	public void BattingOnlyAndBowlingOnlyPlayTheOtherInningsAtOnceThenThePlayersInnings()
	{
		using (GameSession g = new GameSession())
		{
			StartQuickMatch(g, "BTN_BATTING_ONLY_NORMAL", 2);
			GameManager m = g.Manager;
			InGamecontroller c = InGamecontroller.SharedInstance;
			// Batting only plays the computer's innings in full before the first screen: three
			// overs, each by a different bowler.
			Assert.Equal(GAME_STATE.INNINGS_END, g.State);
			Assert.False(c.isPlayerBatting);
			Assert.Equal(3, c.NoOfOversDone);
			Assert.Equal(3, m.PlayerTeam.Count(p => p.OverCount == 1));
			int target = c.CurrentMatchRuns + 1;
			Assert.True(g.Shows("India Need " + target + " Runs to Win"));
			Play(g, GAME_STATE.GAME_DECISION);
			Assert.True(m.isPlayerBatting);
			Assert.Equal(target - 1, m.TargetRuns);
			g.Click("BTN_SKIP_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, g.State);

			StartQuickMatch(g, "BTN_BOWLING_ONLY_NORMAL", 3);
			c = InGamecontroller.SharedInstance;
			// Bowling only does the same for the player's innings, here with one wicket lost and
			// PlayerTeam[2] marked unavailable, then hands the player the ball cursor.
			Assert.Equal(GAME_STATE.INNINGS_END, g.State);
			Assert.True(c.isPlayerBatting);
			Assert.Equal(1, c.WicketCount);
			Assert.False(m.PlayerTeam[2].isAvailable);
			Assert.True(g.Shows("Pakistan Need " + (c.CurrentMatchRuns + 1) + " Runs to Win"));
			Play(g, GAME_STATE.INGAME);
			Assert.Equal(INGAME_STATES.SET_BALL_CURSOR, c.currentState);
			Play(g, GAME_STATE.GAME_DECISION);
			Assert.False(m.isPlayerBatting);
			g.Click("BTN_SKIP_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, g.State);
		}
	}

	[Fact]
	public void PauseMenuResumesHelpsShowsScoreboardAndStoreAndLeavesForTheMenuOnYes()
	{
		using (GameSession g = new GameSession())
		{
			StartQuickMatch(g, "BTN_BATTING_ONLY_NORMAL", 2);
			Ball(g, 1);
			InGamecontroller c = InGamecontroller.SharedInstance;
			Player_Details bowler = BowlerScript.SharedInstance.bowler;
			g.Click("BTN_PAUSE_NORMAL");
			Assert.Equal(GAME_STATE.PAUSE_MENU, g.State);
			// Pausing stops game time; help and its Back return to the pause menu.
			Assert.Equal(0f, Time.timeScale);
			g.Click("BTN_PAUSE_HELP_NORMAL");
			Assert.Equal(GAME_STATE.HELP, g.State);
			g.Back();
			Assert.Equal(GAME_STATE.PAUSE_MENU, g.State);

			g.Click("BTN_PAUSE_SCOREBOARD_NORMAL");
			Assert.True(g.Shows(g.Manager.PlayerTeam[0].Name));
			// After one dot ball the scoreboard shows 0/0 and 0.1 of 3 overs, and the bowling tab
			// draws 0.1 overs on the bowler's row.
			Assert.True(g.Shows("0/0"));
			Assert.True(g.Shows("OVERS : 0.1(3)"));
			g.Click("BTN_ACHIEVEMENT_BOWLING_NORMAL");
			Assert.True(g.Shows("TEX_SCOREBOARD_BOWLING_TEXT"));
			Drawn row = g.Find(bowler.Name);
			Assert.Contains(g.Screen, d => d.Name == "0.1" && d.Rect.y == row.Rect.y);
			g.Click("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.PAUSE_MENU, g.State);
			g.Click("BTN_PAUSE_STORE_NORMAL");
			Assert.Equal(GAME_STATE.STORE, g.State);
			g.Click("BTN_BACK_NORMAL");
			Assert.Equal(GAME_STATE.PAUSE_MENU, g.State);

			// Resuming restores time, and the pause screens neither added nor lost a delivery.
			g.Click("BTN_PAUSE_RESUME_NORMAL");
			Assert.Equal(GAME_STATE.INGAME, g.State);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(1, c.goodBallCnt + c.TotalGameExtras);
			Ball(g, 1);
			Assert.Equal(2, c.goodBallCnt);
			// Back during play opens the pause menu. No on the main-menu question stays there; Yes
			// leaves for the MainMenu scene with time running again.
			g.Back();
			Assert.Equal(GAME_STATE.PAUSE_MENU, g.State);
			g.Click("BTN_PAUSE_MAIN_MENU_NORMAL");
			g.Click("BTN_NO_NORMAL");
			Assert.Equal(GAME_STATE.PAUSE_MENU, g.State);
			g.Click("BTN_PAUSE_MAIN_MENU_NORMAL");
			g.Click("BTN_YES_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, g.State);
			Assert.Equal("MainMenu", EngineHost.CurrentScene);
			Assert.Equal(1f, Time.timeScale);
		}
	}

	[Fact]
	public void BallCursorDragMovesTheMarkerWithinItsLimitsOnlyWhileThePlayerBowls()
	{
		using (GameSession g = new GameSession())
		{
			StartQuickMatch(g, "BTN_BAT_BOWL_NORMAL", 2);
			Play(g, GAME_STATE.INGAME);
			InGamecontroller c = InGamecontroller.SharedInstance;
			Transform t = BallCursor.SharedInstance.transform;
			// Dragging 50 px right and 50 px up from (480, 420) puts the marker at x 0.5, z 5.5.
			EngineHost.MouseDown(480, 420);
			g.Frame();
			EngineHost.MouseMove(530, 370);
			g.Frame();
			Assert.Equal(0.5f, t.position.x, 3);
			Assert.Equal(5.5f, t.position.z, 3);
			// Dragging far out clamps the marker to x 2, z 10; the ball is bowled only on mouse
			// up.
			EngineHost.MouseMove(900, -200);
			g.Frame();
			Assert.Equal(new Vector3(2f, 0f, 10f), t.position);
			Assert.Equal(0, c.goodBallCnt + c.TotalGameExtras);
			EngineHost.MouseUp(900, -200);
			g.Frame();
			Assert.Equal(1, c.goodBallCnt + c.TotalGameExtras);
			// Dragging the other way clamps it at x -2, z 3.
			EngineHost.Drag(480, -200, 0, 700);
			g.Frame();
			Assert.Equal(new Vector3(-2f, 0f, 3f), t.position);

			// Once the player bats, the marker no longer follows a drag.
			Play(g, GAME_STATE.INNINGS_END);
			Play(g, GAME_STATE.INGAME);
			Assert.True(c.isPlayerBatting);
			Vector3 at = t.position;
			EngineHost.Drag(480, 420, 900, 0);
			g.Frame();
			Assert.Equal(at, t.position);
			Assert.Equal(1, c.goodBallCnt + c.TotalGameExtras);
		}
	}

	[Fact]
	public void TournamentGoesFromGroupMatchesToSemifinalAndFinalAndEndsUnqualifiedWithFewerThanTwoWins()
	{
		using (GameSession g = new GameSession())
		{
			// Seed 5 gives the wins asserted below.
			UnityEngine.Random.InitState(5);
			g.ClaimBonusIfShown();
			GameManager m = g.Manager;
			// Plays one tournament match from its first Continue to the result, skips it and
			// reports whether the player won.
			bool Match()
			{
				g.Click("BTN_CONTINUE_NORMAL");
				Play(g, GAME_STATE.GAME_DECISION);
				g.Click("BTN_SKIP_NORMAL");
				return m.isPlayerTeamWin;
			}
			g.Click("BTN_TOURNAMENT_NORMAL");
			g.Click("BTN_CONTINUE_NORMAL");
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.True(Match());
			Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, g.State);
			// Each win adds 2 to column 3 of the player's GroupTable row and moves the round index
			// on.
			Assert.Equal(1, m.playerTournamentRoundIndex);
			Assert.Equal(2, m.GroupTable[m.playerTeamGroupIndex, 3]);
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.True(Match());
			Assert.Equal(2, m.playerTournamentRoundIndex);
			Assert.Equal(4, m.GroupTable[m.playerTeamGroupIndex, 3]);
			g.Click("BTN_CONTINUE_NORMAL");
			// The result of the third group match is not checked. The semifinal follows, and a win
			// there leads to the final, after which the tournament ends at the main menu with the
			// round index back to 0.
			Match();
			Assert.True(g.Shows("TEX_SEMIFINAL_MATCH_TEXT"));
			Assert.True(Match());
			Assert.True(g.Shows("TEX_FINAL_MATCH_TEXT"));
			Match();
			Assert.Equal(GAME_STATE.MAIN_MENU, g.State);
			Assert.Equal("MainMenu", EngineHost.CurrentScene);
			Assert.Equal(0, m.playerTournamentRoundIndex);

			// With seed 3 on hard, the player loses the first two group matches. After the third,
			// fewer than two wins leaves the team unqualified, with no Skip offered.
			UnityEngine.Random.InitState(3);
			g.Click("BTN_TOURNAMENT_NORMAL");
			Assert.Equal(GAME_STATE.SELECT_TEAM_TOUR, g.State);
			g.Click("BTN_CONTINUE_NORMAL");
			g.Click("BTN_CONTINUE_NORMAL");
			g.Click("BTN_OVERS_HARD_NORMAL");
			Assert.False(Match());
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.False(Match());
			g.Click("BTN_CONTINUE_NORMAL");
			Match();
			Assert.True(g.Shows("You are not qualified for next round"));
			Assert.False(g.Shows("BTN_SKIP_NORMAL"));
			g.Click("BTN_OK_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, g.State);
			// Restart reloads the same prefs file, and the group table it reads back is all zero.
			g.Restart();
			Assert.All(g.Manager.GroupTable.Cast<int>(), points => Assert.Equal(0, points));
		}
	}
}
