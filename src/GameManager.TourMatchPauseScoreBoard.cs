/*
 * Draws three full-screen GUI screens for GameManager: the tournament pre-match setup, the pause
 * menu and the match score board. Each method draws its whole screen and handles its buttons in
 * the same call, and reacts to a press by setting fields and calling
 * GameStates.SetCurrent_State_TO. The overs and difficulty picked on the setup screen are written
 * to PlayerPrefs and OverLimit before the InGame level is loaded. The pause menu holds
 * Time.timeScale at 0 until Resume sets it back to 1. The score board keeps copies of both teams
 * in TempBattingTeam and TempBowlingTeam, and its back button clears them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GreedyGame.Runtime;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Draws the tournament match screen with both flags, the ground and the overs and difficulty
	/// pickers. Back leaves the tournament, and Continue stores the match setup and loads InGame.
	/// </summary>
	void Tour_Teams_Match()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture (41, 109, 572, 402, IMAGE_TYPE.TEX_TOURNAMENT_MATCHES_BG);
		gui.DrawTexture (620, 109, 302, 402, IMAGE_TYPE.TEX_SELECT_TEAM_OTHERSELCTION_BG);

		// Round indices below 3 are group matches, 3 is the semifinal, and anything higher gets
		// the final banner; for example, index 4 shows the final text.
		if(playerTournamentRoundIndex < 3)
		{
			gui.DrawTexture (0, 10, 388, 56, IMAGE_TYPE.TEX_GROUP_MATCH_TEXT);
		}

		else if(playerTournamentRoundIndex == 3)
		{
			gui.DrawTexture (0, 10, 328, 56, IMAGE_TYPE.TEX_SEMIFINAL_MATCH_TEXT);
		}

		else
		{
			gui.DrawTexture (0, 10, 194, 56, IMAGE_TYPE.TEX_FINAL_MATCH_TEXT);
		}

		// The flag is picked by adding the team index to TEX_FLAG_IND, so this works only while
		// the flag entries in IMAGE_TYPE stay consecutive and in team order.
		gui.DrawTexture (72, 210, 209, 237, IMAGE_TYPE.TEX_FLAG_IND + TournamentplayerTeamIndex);
		gui.DrawTexture (370, 210, 209, 237, IMAGE_TYPE.TEX_FLAG_IND + TournamentOpponentTeamIndex);

		// The group clips drawing to a 221x69 window. Moving the stacked ground-names texture up
		// by 69 per index shows one strip; for example, index 2 draws at y = -138, so the third
		// strip falls inside the window.
		gui.BeginGroup(665, 165, 221, 69, string.Empty);
		gui.DrawTexture (0, -69*TourGroundIndex, 221, 209, IMAGE_TYPE.TEX_GROUND_NAMES);
		gui.EndGroup();
		
		// These buttons are invisible (empty text, GUIStyle.none) and only set OverIndex. They are
		// checked before the switch below draws the button art, so a click highlights the new
		// choice in the same pass.
		if(gui.Button(628, 308, 66, 67, string.Empty, GUIStyle.none))
		{
			OverIndex = 0;
		}
		
		if(gui.Button(701, 308, 66, 67, string.Empty, GUIStyle.none))
		{
			OverIndex = 1;
		}

		if(gui.Button(774, 308, 66, 67, string.Empty, GUIStyle.none))
		{
			OverIndex = 2;
		}

		if(gui.Button(847, 308, 66, 67, string.Empty, GUIStyle.none))
		{
			OverIndex = 3;
		}
		
		// Only the entry matching OverIndex is drawn active. A value outside 0 to 3 draws none of
		// the four buttons.
		switch(OverIndex)
		{
		case 0:
		{
			gui.DrawTexture (628, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_3_ACTIVE);
			gui.DrawTexture (701, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_5_NORMAL);
			gui.DrawTexture (774, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_10_NORMAL);
			gui.DrawTexture (847, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_20_NORMAL);
			break;
		}
		case 1:
		{
			gui.DrawTexture (628, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_3_NORMAL);
			gui.DrawTexture (701, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_5_ACTIVE);
			gui.DrawTexture (774, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_10_NORMAL);
			gui.DrawTexture (847, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_20_NORMAL);
			break;
		}
		case 2:
		{
			gui.DrawTexture (628, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_3_NORMAL);
			gui.DrawTexture (701, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_5_NORMAL);
			gui.DrawTexture (774, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_10_ACTIVE);
			gui.DrawTexture (847, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_20_NORMAL);
			break;
		}
		case 3:
		{
			gui.DrawTexture (628, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_3_NORMAL);
			gui.DrawTexture (701, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_5_NORMAL);
			gui.DrawTexture (774, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_10_NORMAL);
			gui.DrawTexture (847, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_20_ACTIVE);
			break;
		}
		}
		
		// The difficulty pickers work like the overs pickers: invisible hit areas set
		// DifficultyIndex, and the switch below draws the one active image.
		if(gui.Button(627, 437, 93, 57, string.Empty, GUIStyle.none))
		{
			DifficultyIndex = 0;
		}
		
		if(gui.Button(724, 437, 93, 57, string.Empty, GUIStyle.none))
		{
			DifficultyIndex = 1;
		}
		
		if(gui.Button(822, 437, 93, 57, string.Empty, GUIStyle.none))
		{
			DifficultyIndex = 2;
		}
		
		switch(DifficultyIndex)
		{
		case 0:
		{
			gui.DrawTexture (627, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_EASY_ACTIVE);
			gui.DrawTexture (724, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_MEDIUM_NORMAL);
			gui.DrawTexture (822, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_HARD_NORMAL);
			break;
		}
		case 1:
		{
			gui.DrawTexture (627, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_EASY_NORMAL);
			gui.DrawTexture (724, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_MEDIUM_ACTIVE);
			gui.DrawTexture (822, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_HARD_NORMAL);
			break;
		}
		case 2:
		{
			gui.DrawTexture (627, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_EASY_NORMAL);
			gui.DrawTexture (724, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_MEDIUM_NORMAL);
			gui.DrawTexture (822, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_HARD_ACTIVE);
			break;
		}
		}

		// The popup is drawn after the pickers so that it appears over them.
		if(Tournament_PopUp_Flag)
		{
			Tournament_PopUp();
		}

		// Either the on-screen button or the hardware back flag triggers this. Both flags are
		// cleared so the same press is not handled again on the next pass.
		if(gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false, null, string.Empty) || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;

			isbackkey = false;

			isPlayingTournament = false;

			setTournamentParameters();

			// Before round 3 the player goes back to the group points table; from the semifinal
			// on, back leaves for the main menu scene.
			if(SharedInstance.playerTournamentRoundIndex < 3) 
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
			}

			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				Application.LoadLevel ("MainMenu");
			}
		}
		
		if(gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false, null, string.Empty))
		{
			isPlayingTournament = true;
			// Sets the three mode flags so that only batting-and-bowling is 1.
			PlayerPrefs.SetInt("isBattingOnly", 0);
			PlayerPrefs.SetInt("isBowlingOnly", 0);
			PlayerPrefs.SetInt("isBattingBowling", 1);

			playerTeamIndex = TournamentplayerTeamIndex;			
			opponentTeamIndex = TournamentOpponentTeamIndex;			
			
			// Team info is fetched only after the tournament indices have been copied into the
			// match indices.
			PlayerTeam = GetTeamInfo(playerTeamIndex);
			OpponentTeam = GetTeamInfo(opponentTeamIndex);

			setTournamentParameters();			

			// OverIndex indexes both overs and OversLimit, so these two arrays must each have at
			// least four entries in the same order as the buttons.
			PlayerPrefs.SetInt("TotalOversToPlay", overs[OverIndex]);			
			OverLimit = OversLimit[OverIndex];

			PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
			
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);						
			
			PlayerPrefs.SetInt("isBattingBowling", 1);
			
			Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
			
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			LoadLevel("InGame");

			// The event names the teams, ground, overs and difficulty by the same selection
			// indices, so TEAMS, Ground_indian, overs and Difficulty must line up with them.
			RGAnalyticsManager.SendEvent("Match_Start", "tournament", "Bat_n_Bowl", string.Empty, 
			                             TEAMS[TournamentplayerTeamIndex].ToString(),
			                             TEAMS[TournamentOpponentTeamIndex].ToString(),
			                             Ground_indian[TourGroundIndex].ToString(),
			                             overs[OverIndex].ToString (),
			                             Difficulty[DifficultyIndex], string.Empty, 
			                             string.Empty, string.Empty, string.Empty, 
			                             string.Empty);
		}
	}

	void OtherSelectionTour()
	{
	}
	
	/// <summary>
	/// Sets Time.timeScale to 0 on every call, so game time stays frozen while this menu is shown
	/// until Resume restores it.
	/// </summary>
	void PauseMenu()
	{		
		Time.timeScale = 0;
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);		
		gui.DrawTexture (0, 10, 405, 56, IMAGE_TYPE.TEX_PAUSE_TEXT);
		gui.DrawTexture (188, 90, 584, 473, IMAGE_TYPE.TEX_PAUSE_BG_POP_UP);
		
		// Without the carrier build the column of buttons starts 35 px lower. The carrier build
		// inserts an Achievements button and pushes Store and Main Menu down 70 px; for example,
		// Store sits at y 365 normally and at y 400 in that build.
		int tOffset = 35;
		
		if(m_CarrierBuild)
		{
			tOffset = 0;
		}
		
		// The hardware back key acts as Resume here, not as a route to the main menu.
		if(gui.Button(307, 120 + tOffset, 348, 60, IMAGE_TYPE.BTN_PAUSE_RESUME_NORMAL, IMAGE_TYPE.BTN_PAUSE_RESUME_ACTIVE, false, null, string.Empty) || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			
			isbackkey = false;
			
			if(Time.timeScale == 0)
			{
				Time.timeScale = 1;
			}
			
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			
			// Resuming restarts the in-game crowd sound on the in-game controller's transform.
			MySound.playSound (SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform, true);
			
		}
		
		if(gui.Button(307, 190 + tOffset, 348, 60, IMAGE_TYPE.BTN_PAUSE_HELP_NORMAL, IMAGE_TYPE.BTN_PAUSE_HELP_ACTIVE, false, null, string.Empty))
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
		}
		
		if(gui.Button(307, 260 + tOffset, 348, 60, IMAGE_TYPE.BTN_PAUSE_SCOREBOARD_NORMAL, IMAGE_TYPE.BTN_PAUSE_SCOREBOARD_ACTIVE, false, null, string.Empty))
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.SCORE_BOARD);
			
		}
		
		
		float achievementsRowShift = 0;
		
		if(m_CarrierBuild)
		{
			achievementsRowShift = 70;
			
			if(gui.Button(307, 330 + tOffset, 348, 60, IMAGE_TYPE.BTN_PAUSE_ACHIEVEMENTS_NORMAL, IMAGE_TYPE.BTN_PAUSE_ACHIEVEMENTS_ACTIVE, false, null, string.Empty))
			{
				Achievement_Batting_Tab = true;
				GameStates.SetCurrent_State_TO(GAME_STATE.ACHIEVEMENTS);
			}
		}
		
		if(gui.Button(307, 330 + tOffset + achievementsRowShift, 348, 60, IMAGE_TYPE.BTN_PAUSE_STORE_NORMAL, IMAGE_TYPE.BTN_PAUSE_STORE_ACTIVE, false, null, string.Empty))
		{
			Store_Batting_Tab = true;		
			store_popup_success = false;	
			GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
		}
				
		if(gui.Button(307, 400 + tOffset + achievementsRowShift, 348, 60, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_NORMAL, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_ACTIVE, false, null, string.Empty))
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_TO_MAIN_MENU);
		}
		
		// The toggle starts from the current soundON value, and its result is passed back to
		// setSoundMode on every pass.
		MySound.SharedInstance.setSoundMode(gui.ToggleButton(885, 10, 71, 72,
		                                                     IMAGE_TYPE.BTN_SOUND_OFF, 
		                                                     IMAGE_TYPE.BTN_SOUND_ON, 
		                                                     MySound.SharedInstance.soundON, null));
	}

	/// <summary>
	/// Shows the batting card or the bowling card of the current innings; battingScoreBoard selects
	/// which one.
	/// </summary>
	void ScoreBoard() 
	{
		// The 11-slot snapshots are filled only while null, so the figures stay fixed while the
		// board is open. The back button nulls them, so reopening the board copies fresh data.
		if(TempBattingTeam == null) 
		{
			TempBattingTeam = new Player_Details[11];
			
			if(InGamecontroller.SharedInstance.isPlayerBatting) 
			{
				PlayerTeam.CopyTo(TempBattingTeam);
			}
			else 
			{
				OpponentTeam.CopyTo(TempBattingTeam);
			}
		}
		
		if(TempBowlingTeam == null) 
		{
			TempBowlingTeam = new Player_Details[11];
			if(!InGamecontroller.SharedInstance.isPlayerBatting) 
			{
				PlayerTeam.CopyTo(TempBowlingTeam);
			}
			else 
			{
				OpponentTeam.CopyTo(TempBowlingTeam);
			}
		}
		
		// The batting side follows isPlayerBatting, and the bowling side is always the other team.
		int battingTeamIndex = InGamecontroller.SharedInstance.isPlayerBatting? playerTeamIndex : opponentTeamIndex;
		int bowlingTeamIndex = InGamecontroller.SharedInstance.isPlayerBatting? opponentTeamIndex : playerTeamIndex;
		gui.DrawTexture(  0,  0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(329, 23, 301,  31, IMAGE_TYPE.TEX_SCOREBOARD_TEXT);
		gui.DrawTexture( 56, 87, 848, 429, IMAGE_TYPE.TEX_SCOREBOARD_BG_NEW);
		
		if(battingScoreBoard) 
		{
			gui.Label(32, 88, 300, 30, string.Empty + TEAMS[battingTeamIndex], 25, Color.white, TextAnchor.MiddleCenter);
			
			gui.DrawTexture(765, 95, 118, 20, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_TEXT);
			
			gui.Label(83,  117, 181, 45, "PLAYER", 21, myDefaultColor);
			gui.Label(685, 117, 181, 45, "RUNS",   21, myDefaultColor);
			gui.Label(799, 117, 181, 45, "BALLS",  21, myDefaultColor);
			
			for(int i = 0; i < 11; i++) 
			{
				// Each row is 30 px below the previous one, starting at firstRowY.
				gui.DrawTexture(67, firstRowY + (i*30), 828, 29, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_LINES);
				// The text sits 7 px above each row strip (-9 + 2); for example, row 3 draws its
				// strip at firstRowY + 90 and its labels at firstRowY + 83.
				gui.Label(83,  firstRowY - 9 + i*30 + 2, 246, 43, string.Empty + TempBattingTeam[i].Name,         24, myDefaultColor);
				gui.Label(419, firstRowY - 9 + i*30 + 2, 221, 43, string.Empty + TempBattingTeam[i].outStatus,    24, myDefaultColor);
				gui.Label(714, firstRowY - 9 + i*30 + 2, 221, 43, string.Empty + TempBattingTeam[i].BatsmanRuns,  24, myDefaultColor);
				gui.Label(834, firstRowY - 9 + i*30 + 2, 221, 43, string.Empty + TempBattingTeam[i].BallsPlayed,  24, myDefaultColor);
			}
			
			// The toggle button only flips battingScoreBoard, so the other card is drawn from the
			// next pass on.
			if(gui.Button(765, 572, 164, 55, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_NORMAL, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE, false, null, string.Empty)) 
			{
				battingScoreBoard = false;
			}
		}
		else 
		{
			gui.Label(32, 88, 300, 30, string.Empty + TEAMS[bowlingTeamIndex], 25, Color.white, TextAnchor.MiddleCenter);
			
			gui.DrawTexture(765, 95, 118, 20, IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_TEXT);
			
			gui.Label(83,  117, 181, 45, "PLAYER", 21, myDefaultColor);
			gui.Label(481,  117, 181, 45, "O",      21, myDefaultColor);
			gui.Label(599,  117, 181, 45, "M",      21, myDefaultColor);
			gui.Label(716, 117, 181, 45, "R",      21, myDefaultColor);
			gui.Label(829,  117, 181, 45, "W",      21, myDefaultColor);
			
			for(int i = 0; i < 11; i++) 
			{
				gui.DrawTexture( 67, firstRowY    + (i*30),  828, 29, IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_LINES);
				gui.Label(      82, firstRowY-16 + i*30 + 9, 246, 43, string.Empty + TempBowlingTeam[i].Name,          24, myDefaultColor);
				// Overs are shown in cricket notation by adding balls as tenths; for example,
				// OverCount 3 with goodBallsThrown 4 shows 3.4. Labels use the same 7 px lift as
				// the batting rows (-16 + 9).
				gui.Label(      483, firstRowY-16 + i*30 + 9, 121, 43,  string.Empty + (TempBowlingTeam[i].OverCount + TempBowlingTeam[i].goodBallsThrown*0.1f), 24, myDefaultColor);
				gui.Label(      601, firstRowY-16 + i*30 + 9, 121, 43,  string.Empty + TempBowlingTeam[i].Maidens,           24, myDefaultColor);
				gui.Label(      717, firstRowY-16 + i*30 + 9, 221, 43, string.Empty + TempBowlingTeam[i].BowlerRuns,        24, myDefaultColor);
				gui.Label(      832, firstRowY-16 + i*30 + 9, 221, 43, string.Empty + TempBowlingTeam[i].Wickets,           24, myDefaultColor);
			}
			
			if(gui.Button(765, 572, 164, 55, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_NORMAL, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE, false, null, string.Empty)) 
			{
				battingScoreBoard = true;
			}
		}
		
		// Clearing both snapshots here is what makes the next opening copy the teams again.
		if(gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false, null, string.Empty) || gui.isBackKeyPressed) 
		{
			gui.isBackKeyPressed = false;
			
			isbackkey = false;
			
			TempBattingTeam = null;
			TempBowlingTeam = null;
			GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
		}
		
		gui.Label(95, 476, 400, 100, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 20, Color.white);
		// Shows completed overs, then the legal balls of the current over after a dot, then the
		// total in brackets; for example, 4 overs and 2 balls of a 10-over match reads 4.2(10).
		gui.Label(487, 476, 400, 100, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt + 
		          "(" + InGamecontroller.SharedInstance.TotalOversToPlay + ")", 20, Color.white);
		
		// Shows the current innings total as runs/wickets.
		gui.Label(746, 471, 400, 100, string.Empty + InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + InGamecontroller.SharedInstance.WicketCount, 28, Color.white);
	}
}
