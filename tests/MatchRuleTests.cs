/*
 * Checks cricket rules through seeded quick matches. Each test starts a match with the MatchTests
 * helpers, then overwrites InGamecontroller counters such as goodBallCnt, WicketCount,
 * NoOfOversDone and CurrentMatchRuns to jump straight to an over's last ball, a tenth wicket or a
 * nearly finished chase. It then plays one ball whose outcome the reseeded Random fixes. The
 * results are read from GameManager, InGamecontroller, BatsmanScript and the drawn screen.
 */
using UnityEngine;
using Xunit;
using static MatchTests;

// Seeds of the next draw on easy: player batting 1 dot, 15 two, 8 wicket; computer batting 1 dot, 9 one, 42 two, 12 wide, 8 wicket.
public class MatchRuleTests
{
	[Fact]
	public void LastOversBowlerAndBowlersAtTheOverLimitCannotBowlTheNextOver()
	{
		using (GameSession g = new GameSession())
		{
			StartQuickMatch(g, "BTN_BAT_BOWL_NORMAL", 3, 1);
			GameManager m = g.Manager;
			InGamecontroller c = InGamecontroller.SharedInstance;
			Player_Details a = m.PlayerTeam[4], b = m.PlayerTeam[6];
			// Passing 1 as the overs choice to StartQuickMatch gives a limit of two overs per
			// bowler.
			Assert.Equal(2, m.OverLimit);
			// Selects p and plays into the over, setting goodBallCnt to 5 so that the next legal
			// ball ends it, then plays on to the next bowler choice.
			void Over(Player_Details p)
			{
				g.Click(Row(p, true));
				Play(g, GAME_STATE.INGAME);
				c.goodBallCnt = 5;
				Play(g, GAME_STATE.BOWLER_SELECT_SCREEN);
			}
			Play(g, GAME_STATE.BOWLER_SELECT_SCREEN);
			Over(a);
			// A bowler who has just bowled is greyed for the next over even while under the limit.
			Assert.True(Greyed(g, a));
			Assert.False(Greyed(g, b));
			// Clicking the greyed row does not move the selection away from b.
			g.Click(Row(a, true));
			Assert.Equal(b.PlayerId, m.BowlerIndex);
			Over(b);
			Assert.True(Greyed(g, b));
			Assert.False(Greyed(g, a));
			// Alternating again brings both bowlers to the limit of two, so both stay greyed while
			// an unused bowler does not.
			Over(a);
			Over(b);
			Assert.Equal(2, a.OverCount);
			Assert.Equal(2, b.OverCount);
			Assert.True(Greyed(g, a));
			Assert.True(Greyed(g, b));
			Assert.False(Greyed(g, m.PlayerTeam[7]));
		}
	}

	[Fact]
	public void OddRunsAndTheOversEndChangeTheStrikeAndANewBatsmanComesInForTheStriker()
	{
		using (GameSession g = new GameSession())
		{
			StartQuickMatch(g, "BTN_BAT_BOWL_NORMAL", 2, 1);
			GameManager m = g.Manager;
			InGamecontroller c = InGamecontroller.SharedInstance;
			BatsmanScript s = BatsmanScript.SharedInstance;
			Player_Details o0 = m.OpponentTeam[0], o1 = m.OpponentTeam[1];
			// Seed 9 gives one run, which swaps the openers so that o1 faces; the two runs from
			// seed 42 keep o1 on strike.
			Ball(g, 9);
			Assert.Equal("1 RUN", c.lastBallText);
			Assert.Same(o1, s.striker);
			Ball(g, 42);
			Assert.Equal("2 RUNS", c.lastBallText);
			// The wide from seed 12 leaves goodBallCnt at 2 and o1's balls faced at 1, adds one
			// extra, and is charged to the bowler: 1 + 2 + 1 = 4 runs for PlayerTeam[4].
			Ball(g, 12);
			Assert.Equal("WIDE", c.lastBallText);
			Assert.Same(o1, s.striker);
			Assert.Equal(2, c.goodBallCnt);
			Assert.Equal(1, c.TotalGameExtras);
			Assert.Equal(1, o1.BallsPlayed);
			Assert.Equal(4, m.PlayerTeam[4].BowlerRuns);
			// Forces the coming ball to be the sixth legal ball of the over.
			void LastBallOfOver(int seed)
			{
				Play(g, GAME_STATE.INGAME);
				c.goodBallCnt = 5;
				Ball(g, seed);
			}
			// A dot on the last ball still swaps ends, so o0 faces the next over.
			LastBallOfOver(1);
			Assert.Same(o0, s.striker);
			LastBallOfOver(1);
			Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, g.State);
			Assert.Same(o1, s.striker);
			Assert.Same(o0, s.nonStriker);
			// Only PlayerTeam[6]'s over, a single forced dot, counts as a maiden.
			Assert.Equal(0, m.PlayerTeam[4].Maidens);
			Assert.Equal(1, m.PlayerTeam[6].Maidens);

			// Seed 8 bowls o1 on the over's last ball. After Continue, the end-of-over swap puts
			// o0 on strike and the incoming batsman at the non-striker's end, and that batsman is
			// marked unavailable.
			LastBallOfOver(8);
			Assert.Equal(GAME_STATE.BATSMAN_SELECT_SCREEN, g.State);
			Assert.True(o1.isOut);
			Assert.Equal("b " + m.PlayerTeam[4].Name, o1.outStatus);
			Player_Details n = m.OpponentTeam[m.BatsManIndex];
			g.Click("BTN_CONTINUE_NORMAL");
			Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, g.State);
			Assert.Same(o0, s.striker);
			Assert.Same(n, s.nonStriker);
			Assert.False(n.isAvailable);
		}
	}

	[Fact]
	public void AllOutAtTheTenthWicketEndsEitherInnings()
	{
		using (GameSession g = new GameSession())
		{
			StartQuickMatch(g, "BTN_BAT_BOWL_NORMAL", 2);
			GameManager m = g.Manager;
			InGamecontroller c = InGamecontroller.SharedInstance;
			// Setting the counters to 8 wickets and 20 runs makes seed 8's wicket the ninth, which
			// asks for a new batsman. The next seed-8 wicket is the tenth and ends the innings
			// with a target of 20 + 1.
			Ball(g, 1);
			c.WicketCount = 8;
			c.CurrentMatchRuns = 20;
			Ball(g, 8);
			Assert.Equal(GAME_STATE.BATSMAN_SELECT_SCREEN, g.State);
			g.Click("BTN_CONTINUE_NORMAL");
			Ball(g, 8);
			Assert.Equal(GAME_STATE.INNINGS_END, g.State);
			Assert.True(g.Shows("India Need 21 Runs to Win"));

			g.Click("BTN_CONTINUE_NORMAL");
			// In the chase, the tenth wicket ends the match at once; the loss text uses the
			// upper-case "BY" form.
			c.WicketCount = 9;
			Ball(g, 8);
			Assert.Equal(GAME_STATE.GAME_DECISION, g.State);
			Assert.False(m.isPlayerTeamWin);
			Assert.Equal(10, m.WicketCount);
			Assert.True(g.Shows("TEX_LOSE"));
			Assert.True(g.Shows("... BY 20 Runs"));
		}
	}

	[Fact]
	public void ReachingTheTargetEndsTheMatchAtOnceWithTheChasersWin()
	{
		using (GameSession g = new GameSession())
		{
			StartQuickMatch(g, "BTN_BATTING_ONLY_NORMAL", 2);
			GameManager m = g.Manager;
			InGamecontroller c = InGamecontroller.SharedInstance;
			// In batting-only mode the computer's innings is done before play, so its total plus
			// one is the target.
			int target = c.CurrentMatchRuns + 1;
			Ball(g, 1);
			// Two short before the seed-15 two, so that ball reaches the target exactly and ends
			// the match at once.
			c.CurrentMatchRuns = target - 2;
			Ball(g, 15);
			Assert.Equal(GAME_STATE.GAME_DECISION, g.State);
			Assert.True(m.isPlayerTeamWin);
			Assert.False(m.isMatchDraw);
			Assert.True(m.isPlayerBatting);
			// TargetRuns keeps the first-innings total, not the target. The run rate is target × 3
			// because two legal balls are a third of an over. The coins equal the runs scored and
			// are added to the 500 from the daily bonus.
			Assert.Equal(target - 1, m.TargetRuns);
			Assert.Equal(target, m.CurrentMatchRuns);
			Assert.Equal(0, m.WicketCount);
			Assert.Equal(target * 3f, c.RunRate, 3);
			Assert.Equal(target, m.CurrentCoinsEarned);
			Assert.Equal(500 + target, m.TotalCoinsEarned);
			Assert.True(g.Shows("TEX_WIN"));
			Assert.True(g.Shows("... By 10 Wickets"));
			g.Click("BTN_SKIP_NORMAL");

			StartQuickMatch(g, "BTN_BOWLING_ONLY_NORMAL", 2);
			c = InGamecontroller.SharedInstance;
			target = c.CurrentMatchRuns + 1;
			// Here the computer chases: it is one short, seed 9's single reaches the target and
			// the player loses, which also logs a Match_Result event.
			Ball(g, 1);
			c.CurrentMatchRuns = target - 1;
			Ball(g, 9);
			Assert.Equal(GAME_STATE.GAME_DECISION, g.State);
			Assert.False(m.isPlayerTeamWin);
			Assert.True(g.Shows("TEX_LOSE"));
			Assert.Contains(g.Lines, l => l.StartsWith("EVENT: Match_Result | Quick_Match | Bowling_Only |") && l.Contains("| Lose |"));
		}
	}

	[Fact]
	public void ChaseOneShortAfterTheLastBallTiesAndTwoShortGivesTheDefendersTheResult()
	{
		using (GameSession g = new GameSession())
		{
			GameManager m = g.Manager;
			InGamecontroller c = null;
			int first = 0;
			// Starts a bowling-only match, whose first innings is the player's. It sets up the
			// last legal ball of the third over with the computer at first + 1 - shortBy, and seed
			// 1 makes that ball a dot, so the score stands.
			void LastBall(int shortBy)
			{
				StartQuickMatch(g, "BTN_BOWLING_ONLY_NORMAL", 2);
				c = InGamecontroller.SharedInstance;
				first = c.CurrentMatchRuns;
				Ball(g, 1);
				c.NoOfOversDone = 2;
				c.goodBallCnt = 5;
				c.WicketCount = 4;
				c.CurrentMatchRuns = first + 1 - shortBy;
				Ball(g, 1);
				Assert.Equal(GAME_STATE.GAME_DECISION, g.State);
			}
			// shortBy 1 leaves the computer level with the player's total: a tie, with no margin
			// line drawn.
			LastBall(1);
			Assert.True(m.isMatchDraw);
			Assert.False(m.isPlayerTeamWin);
			Assert.True(g.Shows("TEX_MATCH_TIE"));
			Assert.DoesNotContain(g.Screen, d => d.Name.StartsWith("... B"));
			g.Click("BTN_SKIP_NORMAL");
			int coins = m.TotalCoinsEarned;

			// shortBy 2 leaves it one run short, so the player's team wins by 1 run. The run rate
			// is (first - 1) over 3 overs, and the coins equal the player's first-innings runs.
			LastBall(2);
			Assert.True(m.isPlayerTeamWin);
			Assert.False(m.isMatchDraw);
			Assert.False(m.isPlayerBatting);
			Assert.Equal(first, m.TargetRuns);
			Assert.Equal(first - 1, m.CurrentMatchRuns);
			Assert.Equal(4, m.WicketCount);
			Assert.Equal((first - 1) / 3f, c.RunRate, 3);
			Assert.Equal(first, m.CurrentCoinsEarned);
			Assert.Equal(coins + first, m.TotalCoinsEarned);
			Assert.True(g.Shows("TEX_WIN"));
			Assert.True(g.Shows("... By 1 Runs"));
			Assert.True(g.Shows("COINS EARNED : " + first));
		}
	}
}
