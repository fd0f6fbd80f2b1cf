/*
 * A first launch opens the daily bonus and logs firstLaunch. Claiming it gives 500 coins, and a
 * restart on the same prefs goes straight to the main menu showing them.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstLaunchOpensDailyBonusAndClaimedBonusOpensMainMenu()
	{
		using (GameSession game = new GameSession())
		{
			Assert.Equal(GAME_STATE.DAILY_BONUS, game.State);
			Assert.Contains(game.Lines, l => l.StartsWith("EVENT: firstLaunch"));
			Assert.True(game.Shows("TODAY"));
			Assert.True(game.Shows("BTN_DAILY_BONUS_CLAIM_NORMAL"));

			game.Click("BTN_DAILY_BONUS_CLAIM_NORMAL");
			Assert.Equal(GAME_STATE.MAIN_MENU, game.State);
			Assert.Equal(500, game.Manager.TotalCoinsEarned);

			game.Restart();
			Assert.Equal(GAME_STATE.MAIN_MENU, game.State);
			Assert.True(game.Shows("500"));
		}
	}
}
