using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What one delivery comes to. The order is the column order of InGamecontroller.BallTable.
/// </summary>
public enum BALL_OUTCOME
{
	DOT,
	ONE,
	TWO,
	THREE,
	FOUR,
	SIX,
	WICKET,
	WIDE
}

/// <summary>
/// How a delivery leaves the innings, telling the caller what comes next.
/// </summary>
public enum BALL_END
{
	NEXT_BALL,
	OVER_DONE,
	WICKET,
	INNINGS_OVER
}

/// <summary>
/// Runs the match in the InGame scene: the innings, the balls and their bookkeeping, and the
/// result. GameManager's screens (batsman and bowler select, innings end, game decision) are
/// opened from here, and UpdateState is driven by GameManager.InGame on every IMGUI pass.
/// </summary>
public class InGamecontroller : MonoBehaviour
{
	private static InGamecontroller _instance = null;

	// The one rule that decides a ball: weights out of 100 per row, columns in BALL_OUTCOME
	// order (dot, 1, 2, 3, 4, 6, wicket, wide). Row 0 is the easiest for the batting side.
	static readonly int[,] BallTable = {
		{ 25, 25, 12, 3, 14, 10,  5, 6 },
		{ 32, 26, 10, 2, 11,  6,  8, 5 },
		{ 38, 25,  8, 2,  8,  4, 11, 4 }
	};

	public INGAME_STATES currentState = INGAME_STATES.SELECT_FIRST_BATSMAN;
	public bool isPlayerBatting;
	public bool showPlayerSelectScreenAtStart;
	public bool isDisplayHud;

	public int TotalOversToPlay;
	public int DifficultyIndex;
	public int CurrentMatchRuns;
	public int WicketCount;
	public int NoOfOversDone;
	public int goodBallCnt;
	public int TotalGameExtras;
	public int TargetRuns;
	public float RunRate;
	public int CurrentCoinsEarned;

	public bool isSecondInnings;
	public bool isMatchOver;
	public string lastBallText = "-";

	bool isMatchStarted;
	// Set at the start of each innings and after each completed over; cleared when the bowler
	// select screen is opened for it.
	bool needBowler;
	// A wicket on the last ball of an over: the ends change once the new batsman is in.
	bool pendingStrikeSwap;
	int ballsThisOver;
	int overRuns;
	int playerSideRuns;

	public static InGamecontroller SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(InGamecontroller)) as InGamecontroller;
			}
			return _instance;
		}
	}

	public List<Player_Details> BattingTeam
	{
		get
		{
			return isPlayerBatting ? GameManager.SharedInstance.PlayerTeam : GameManager.SharedInstance.OpponentTeam;
		}
	}

	public List<Player_Details> BowlingTeam
	{
		get
		{
			return isPlayerBatting ? GameManager.SharedInstance.OpponentTeam : GameManager.SharedInstance.PlayerTeam;
		}
	}

	void Start()
	{
		GameManager gm = GameManager.SharedInstance;
		TotalOversToPlay = PlayerPrefs.GetInt("TotalOversToPlay");
		isPlayerBatting = PlayerPrefs.GetInt("isPlayerBatting") == 1;
		gm.isBattingOnly = PlayerPrefs.GetInt("isBattingOnly") == 1;
		gm.isBowlingOnly = PlayerPrefs.GetInt("isBowlingOnly") == 1;
		gm.isBattingBowling = PlayerPrefs.GetInt("isBattingBowling") == 1;
		DifficultyIndex = PlayerPrefs.GetInt("DifficultyIndex");

		ClearFigures(gm.PlayerTeam);
		ClearFigures(gm.OpponentTeam);
		isSecondInnings = false;
		isMatchOver = false;
		TargetRuns = 0;
		playerSideRuns = 0;
		ResetInningsCounters();

		showPlayerSelectScreenAtStart = true;
		currentState = INGAME_STATES.SELECT_FIRST_BATSMAN;
		gm.isLoading = false;
		isMatchStarted = true;

		// The innings the player does not play comes first and is played out at once.
		if(gm.isBattingOnly || gm.isBowlingOnly)
		{
			isPlayerBatting = gm.isBowlingOnly;
			PlayerPrefs.SetInt("isPlayerBatting", isPlayerBatting ? 1 : 0);
			PlayInningsAtOnce();
		}
	}

	public void setCurrentInGameStateTo(INGAME_STATES state)
	{
		currentState = state;
	}

	/// <summary>
	/// Called once per IMGUI pass (event passes and repaint), so only a MouseUp event acts on a
	/// click and every other step is safe to repeat.
	/// </summary>
	public void UpdateState()
	{
		if(!isMatchStarted || isMatchOver)
		{
			return;
		}
		switch(currentState)
		{
			case INGAME_STATES.SELECT_FIRST_BATSMAN:
				isDisplayHud = false;
				showPlayerSelectScreenAtStart = false;
				GameStates.SetCurrent_State_TO(GAME_STATE.START_BATSMAN_SELECT_SCREEN);
				break;
			case INGAME_STATES.E_BATS_MAN_SELECTION:
				currentState = INGAME_STATES.BATSMAN_ENTERING_GROUND;
				break;
			case INGAME_STATES.BATSMAN_ENTERING_GROUND:
				currentState = INGAME_STATES.SHOW_PITCH;
				break;
			case INGAME_STATES.SHOW_PITCH:
				ShowPitch();
				break;
			case INGAME_STATES.SET_BALL_CURSOR:
				SetBallCursor();
				break;
		}
		if(isDisplayHud)
		{
			DrawHud();
		}
	}

	void ShowPitch()
	{
		if(pendingStrikeSwap)
		{
			BatsmanScript.SharedInstance.SwapStrike();
			pendingStrikeSwap = false;
		}
		if(needBowler)
		{
			needBowler = false;
			isDisplayHud = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
			return;
		}
		isDisplayHud = true;
		if(!isPlayerBatting)
		{
			currentState = INGAME_STATES.SET_BALL_CURSOR;
			return;
		}
		// The pause button in GameManager.InGame has already taken a click meant for it.
		Event e = Event.current;
		if(e != null && e.type == EventType.MouseUp)
		{
			e.Use();
			AfterBall(PlayBall(DrawOutcome()));
		}
	}

	void SetBallCursor()
	{
		isDisplayHud = true;
		BallCursor.SharedInstance.BallCursorUpdate();
		// The release that ends the drag bowls the ball.
		Event e = Event.current;
		if(e != null && e.type == EventType.MouseUp)
		{
			e.Use();
			AfterBall(PlayBall(DrawOutcome()));
		}
	}

	void AfterBall(BALL_END end)
	{
		switch(end)
		{
			case BALL_END.INNINGS_OVER:
				FinishInnings();
				break;
			case BALL_END.WICKET:
				isDisplayHud = false;
				currentState = INGAME_STATES.SHOW_PITCH;
				GameStates.SetCurrent_State_TO(GAME_STATE.BATSMAN_SELECT_SCREEN);
				break;
			default:
				currentState = INGAME_STATES.SHOW_PITCH;
				break;
		}
	}

	BALL_OUTCOME DrawOutcome()
	{
		// Difficulty always works against the player: his side bats on its row, the computer's
		// side on the mirrored one.
		int row = isPlayerBatting ? DifficultyIndex : 2 - DifficultyIndex;
		int total = 0;
		for(int i = 0; i < BallTable.GetLength(1); i++)
		{
			total += BallTable[row, i];
		}
		int roll = UnityEngine.Random.Range(0, total);
		for(int i = 0; i < BallTable.GetLength(1); i++)
		{
			roll -= BallTable[row, i];
			if(roll < 0)
			{
				return (BALL_OUTCOME)i;
			}
		}
		return BALL_OUTCOME.DOT;
	}

	/// <summary>
	/// Books one delivery for batsman, bowler and innings, ending the over when six good balls
	/// are done.
	/// </summary>
	BALL_END PlayBall(BALL_OUTCOME outcome)
	{
		GameManager gm = GameManager.SharedInstance;
		// The bowler of an over is the one BowlerIndex names at its first ball.
		if(ballsThisOver == 0)
		{
			BowlerScript.SharedInstance.SetBowlerDetailsObject();
			overRuns = 0;
		}
		ballsThisOver++;
		Player_Details bowler = BowlerScript.SharedInstance.bowler;
		Player_Details striker = BatsmanScript.SharedInstance.striker;

		bool isWicket = false;
		if(outcome == BALL_OUTCOME.WIDE)
		{
			CurrentMatchRuns++;
			TotalGameExtras++;
			bowler.BowlerRuns++;
			overRuns++;
			lastBallText = "WIDE";
		}
		else
		{
			striker.BallsPlayed++;
			goodBallCnt++;
			bowler.goodBallsThrown++;
			if(outcome == BALL_OUTCOME.WICKET)
			{
				isWicket = true;
				striker.isOut = true;
				striker.outStatus = "b " + bowler.Name;
				bowler.Wickets++;
				WicketCount++;
				lastBallText = "OUT! " + striker.Name + " b " + bowler.Name;
			}
			else
			{
				int runs = RunsOf(outcome);
				striker.BatsmanRuns += runs;
				bowler.BowlerRuns += runs;
				overRuns += runs;
				CurrentMatchRuns += runs;
				lastBallText = RunsText(runs);
				if(runs % 2 == 1)
				{
					BatsmanScript.SharedInstance.SwapStrike();
				}
			}
		}

		bool overEnded = goodBallCnt >= 6;
		if(overEnded)
		{
			CompleteOver(bowler, isWicket);
		}
		if(IsInningsOver())
		{
			return BALL_END.INNINGS_OVER;
		}
		if(isWicket)
		{
			gm.OverChange = overEnded;
			return BALL_END.WICKET;
		}
		return overEnded ? BALL_END.OVER_DONE : BALL_END.NEXT_BALL;
	}

	static int RunsOf(BALL_OUTCOME outcome)
	{
		switch(outcome)
		{
			case BALL_OUTCOME.ONE: return 1;
			case BALL_OUTCOME.TWO: return 2;
			case BALL_OUTCOME.THREE: return 3;
			case BALL_OUTCOME.FOUR: return 4;
			case BALL_OUTCOME.SIX: return 6;
		}
		return 0;
	}

	static string RunsText(int runs)
	{
		switch(runs)
		{
			case 0: return "DOT BALL";
			case 1: return "1 RUN";
			case 4: return "FOUR";
			case 6: return "SIX";
		}
		return runs + " RUNS";
	}

	void CompleteOver(Player_Details bowler, bool isWicket)
	{
		NoOfOversDone++;
		goodBallCnt = 0;
		ballsThisOver = 0;
		bowler.OverCount++;
		bowler.goodBallsThrown = 0;
		if(overRuns == 0)
		{
			bowler.Maidens++;
		}
		// After a wicket the new batsman takes the striker's place first; the ends change then.
		if(isWicket)
		{
			pendingStrikeSwap = true;
		}
		else
		{
			BatsmanScript.SharedInstance.SwapStrike();
		}
		UpdateBowlerAvailability(bowler);
		needBowler = true;
	}

	/// <summary>
	/// The bowler of the over just finished and those at GameManager.OverLimit may not bowl the
	/// next over; the others may.
	/// </summary>
	void UpdateBowlerAvailability(Player_Details lastBowler)
	{
		int overLimit = GameManager.SharedInstance.OverLimit;
		foreach(Player_Details p in BowlingTeam)
		{
			p.isBowlerAvailable = p != lastBowler && p.OverCount < overLimit;
		}
	}

	bool IsInningsOver()
	{
		return WicketCount >= BattingTeam.Count - 1
			|| NoOfOversDone >= TotalOversToPlay
			|| (isSecondInnings && CurrentMatchRuns >= TargetRuns);
	}

	void FinishInnings()
	{
		isDisplayHud = false;
		if(isPlayerBatting)
		{
			playerSideRuns = CurrentMatchRuns;
		}
		if(!isSecondInnings)
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.INNINGS_END);
		}
		else
		{
			SetMatchResult();
		}
	}

	/// <summary>
	/// Plays a whole innings by the ball rule with no input: batsmen and bowlers in team order.
	/// </summary>
	void PlayInningsAtOnce()
	{
		GameManager gm = GameManager.SharedInstance;
		gm.BatsManIndex = BattingTeam[0].PlayerId;
		gm.RunnerIndex = BattingTeam[1].PlayerId;
		BatsmanScript.SharedInstance.setBatsManDetailsObject();
		while(true)
		{
			if(needBowler)
			{
				gm.BowlerIndex = FirstAvailableBowlerId();
				needBowler = false;
			}
			if(pendingStrikeSwap)
			{
				BatsmanScript.SharedInstance.SwapStrike();
				pendingStrikeSwap = false;
			}
			BALL_END end = PlayBall(DrawOutcome());
			if(end == BALL_END.INNINGS_OVER)
			{
				break;
			}
			if(end == BALL_END.WICKET)
			{
				gm.BatsManIndex = FirstAvailableBatsmanId();
				BatsmanScript.SharedInstance.setBatsManDetailsObject();
			}
		}
		FinishInnings();
	}

	int FirstAvailableBatsmanId()
	{
		foreach(Player_Details p in BattingTeam)
		{
			if(p.isAvailable)
			{
				return p.PlayerId;
			}
		}
		return 0;
	}

	int FirstAvailableBowlerId()
	{
		foreach(Player_Details p in BowlingTeam)
		{
			if(p.isBowlerAvailable && p.BowlerBowlingType != BOWLER_TYPE.NONE)
			{
				return p.PlayerId;
			}
		}
		return 0;
	}

	/// <summary>
	/// Continue on INNINGS_END: the second innings starts with the sides swapped.
	/// </summary>
	public void SetInningEndVariables()
	{
		if(isSecondInnings || isMatchOver)
		{
			return;
		}
		TargetRuns = CurrentMatchRuns + 1;
		isPlayerBatting = !isPlayerBatting;
		PlayerPrefs.SetInt("isPlayerBatting", isPlayerBatting ? 1 : 0);
		isSecondInnings = true;
		ResetInningsCounters();
		showPlayerSelectScreenAtStart = true;
		setCurrentInGameStateTo(INGAME_STATES.SELECT_FIRST_BATSMAN);
		GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
	}

	void SetMatchResult()
	{
		GameManager gm = GameManager.SharedInstance;
		bool chaseWon = CurrentMatchRuns >= TargetRuns;
		bool tie = !chaseWon && CurrentMatchRuns == TargetRuns - 1;
		float oversBowled = NoOfOversDone + goodBallCnt / 6f;
		RunRate = oversBowled > 0 ? CurrentMatchRuns / oversBowled : 0f;

		gm.isMatchDraw = tie;
		gm.isPlayerTeamWin = chaseWon ? isPlayerBatting : (!tie && !isPlayerBatting);
		gm.isPlayerBatting = isPlayerBatting;
		gm.CurrentMatchRuns = CurrentMatchRuns;
		gm.WicketCount = WicketCount;
		// GameDecision counts a win in runs as TargetRuns - CurrentMatchRuns: it gets the first
		// innings total, so the margin is the difference of the two totals.
		gm.TargetRuns = TargetRuns - 1;
		// updateTotalcoinsEarned sets this controller's CurrentCoinsEarned; GameDecision shows
		// GameManager's.
		gm.CurrentCoinsEarned = playerSideRuns;
		gm.updateTotalcoinsEarned(playerSideRuns);

		isMatchOver = true;
		isDisplayHud = false;
		GameStates.SetCurrent_State_TO(GAME_STATE.GAME_DECISION);
	}

	void ResetInningsCounters()
	{
		CurrentMatchRuns = 0;
		WicketCount = 0;
		NoOfOversDone = 0;
		goodBallCnt = 0;
		TotalGameExtras = 0;
		ballsThisOver = 0;
		overRuns = 0;
		needBowler = true;
		pendingStrikeSwap = false;
		isDisplayHud = false;
		lastBallText = "-";
		BatsmanScript.SharedInstance.ClearBatsmen();
		BowlerScript.SharedInstance.ClearBowler();
	}

	static void ClearFigures(List<Player_Details> team)
	{
		foreach(Player_Details p in team)
		{
			p.isAvailable = true;
			p.isOut = false;
			p.outStatus = string.Empty;
			p.BatsmanRuns = 0;
			p.BallsPlayed = 0;
			p.isBowlerAvailable = true;
			p.OverCount = 0;
			p.Maidens = 0;
			p.BowlerRuns = 0;
			p.Wickets = 0;
			p.goodBallsThrown = 0;
		}
	}

	public static Player_Details FindPlayer(List<Player_Details> team, int playerId)
	{
		foreach(Player_Details p in team)
		{
			if(p.PlayerId == playerId)
			{
				return p;
			}
		}
		return null;
	}

	void DrawHud()
	{
		GameManager gm = GameManager.SharedInstance;
		int teamIndex = isPlayerBatting ? gm.playerTeamIndex : gm.opponentTeamIndex;
		string team = teamIndex < gm.TEAMS.Count ? gm.TEAMS[teamIndex].ToString() : string.Empty;
		string text = team + " " + CurrentMatchRuns + "/" + WicketCount
			+ "   OVERS " + NoOfOversDone + "." + goodBallCnt + " (" + TotalOversToPlay + ")"
			+ "   LAST BALL: " + lastBallText;
		if(isSecondInnings)
		{
			text += "   TARGET " + TargetRuns;
		}
		gui.Label(20, 10, 860, 50, text, 26, Color.white);
	}
}
