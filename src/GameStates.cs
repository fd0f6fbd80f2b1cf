using System.Collections.Generic;

public enum GAME_STATE
{
	NONE,
	SPLASH,
	MAIN_MENU,
	DAILY_BONUS,
	SPIN_TO_WIN,
	INSUFFICIENT_COINS_POPUP,
	ABOUT_US,
	HELP,
	STORE,
	ACHIEVEMENTS,
	POPUP_NO_INTERNET,
	SELECT_TEAM,
	PLAY_MODE,
	SELECT_TEAM_TOUR,
	GROUP_POINTS_TABLE,
	TOUR_TEAMS_MATCH,
	INGAME,
	BOWLER_RETURN_TOP,
	START_BATSMAN_SELECT_SCREEN,
	BATSMAN_SELECT_SCREEN,
	BOWLER_SELECT_SCREEN,
	PAUSE_MENU,
	PAUSE_TO_MAIN_MENU,
	SCORE_BOARD,
	INNINGS_END,
	GAME_DECISION,
	ICC_TROPHY
}

/// <summary>
/// The screen state machine: each state has one screen method, drawn by GUIManager on every pass.
/// </summary>
public class GameStates
{
	public delegate void StateMethod();

	public static GAME_STATE currentState = GAME_STATE.NONE;
	public static GAME_STATE previousState = GAME_STATE.NONE;
	public static StateMethod _currentState;

	static Dictionary<GAME_STATE, StateMethod> screens = new Dictionary<GAME_STATE, StateMethod>();

	public static void RegisterState(GAME_STATE state, StateMethod screen)
	{
		screens[state] = screen;
	}

	public static void SetCurrent_State_TO(GAME_STATE state)
	{
		// Setting the state already current keeps the screen it came from.
		if (state != currentState)
		{
			previousState = currentState;
		}
		currentState = state;
		screens.TryGetValue(state, out _currentState);
	}
}
