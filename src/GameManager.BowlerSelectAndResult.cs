/*
 * Draws the bowler-choice, end-of-innings, quit-confirmation and match-result screens with
 * immediate-mode gui calls, and moves tournament progress forward in PlayerPrefs. The screen
 * methods redraw everything on each call, so one-time work sits behind flags: selectBowler for the
 * default bowler pick, and null sorted lists for the innings summary. Each flag is reset when that
 * screen's continue button is pressed. State is shared through GameManager fields, the PlayerPrefs
 * key "isPlayerBatting", and the InGamecontroller, BowlerScript and Store shared instances.
 * Buttons leave a screen by setting GameStates or by loading the MainMenu scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZalreLia;
using ZalreLia.Utilities;
using System;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Takes one of two paths on the stored batting flag. When the player's side bowls, the player
	/// clicks a row to choose from PlayerTeam. Otherwise the bowler is picked at random from
	/// OpponentTeam and the game moves on by itself. In both paths BowlerIndex ends up holding a
	/// PlayerId, not a list position.
	/// </summary>
	void BowlerSelectScreen() {
		gui.isBackKeyPressed=false;
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture (0, 17, 324, 57, IMAGE_TYPE.TEX_SCOREBOARD_TEAM_BG);
		gui.DrawTexture (65, 90, 825, 468, IMAGE_TYPE.TEX_SCOREBOARD_BG);
		gui.DrawTexture (0, 90, 960, 42,IMAGE_TYPE.TEX_SCOREBOARD_HEADER_BG);
		gui.DrawTexture (70, 475, 817, 72,IMAGE_TYPE.TEX_SCOREBOARD_BOTTOM_BG);

		// A stored 0 means the player's team is fielding, so the rows list PlayerTeam bowlers.
		if(PlayerPrefs.GetInt("isPlayerBatting")==0) {
			if(selectBowler) {
				// The default pick runs only while selectBowler is true, which the continue button
				// sets again for the next visit.
				ArrayList tempArrayList=new ArrayList();

				// Player_Available is nulled after each pick, so it is rebuilt empty here. At
				// least one available bowler is required, or indexing element 0 throws.
				if(Player_Available==null) {
					Player_Available=new ArrayList();
				}
				// Both lists keep team order. Player_Available holds only bowlers who may bowl
				// now, while tempArrayList holds every player with a bowling type, whether
				// available or not.
				for(int i=0; i<PlayerTeam.Count; i++) {
					if(PlayerTeam[i].isBowlerAvailable==true && PlayerTeam[i].BowlerBowlingType!=BOWLER_TYPE.NONE) {
						Player_Available.Add(PlayerTeam[i]);
					}
					if(PlayerTeam[i].BowlerBowlingType!=BOWLER_TYPE.NONE) {
						tempArrayList.Add(PlayerTeam[i]);
					}
				}
				// The first available bowler becomes the default highlight.
				BowlerIndex=tempArrayList.IndexOf(Player_Available[0]);
				// Rows are laid out by position among bowlers only, not among all players. So the
				// highlight uses the index in tempArrayList. Example: the third bowler gives
				// firstRowY + 60.
				Bowler_Selected_plate_y=firstRowY+BowlerIndex*30;   
				// BowlerIndex is reused here, changing from a row position into the chosen
				// player's PlayerId.
				BowlerIndex=((Player_Details)tempArrayList[BowlerIndex]).PlayerId;
				Player_Available.Clear();
				Player_Available=null;
				tempArrayList=null;
				selectBowler=false;
			}
			if(Screen.width==2048) {
				// Flag image types are taken as consecutive by team index, starting at TEX_FLAG_IND.
				gui.DrawTexture(2, 12, 73, 67, IMAGE_TYPE.TEX_FLAG_IND + playerTeamIndex); 
			}
			else {
				gui.DrawTexture(2, 12, 73, 67, IMAGE_TYPE.TEX_FLAG_IND + playerTeamIndex);
			}
			// The group clips a 214x24 window over a tall strip of country names set 24 px apart.
			// The negative offset scrolls one name into view; for example, team index 2 shifts the
			// strip up 48 px.
			gui.BeginGroup(97, 37, 214, 24, string.Empty);
			gui.DrawTexture(0,-24*playerTeamIndex, 214, 192, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();

			// The highlight is drawn 10 px above its stored y, which lines it up with row strips
			// drawn at firstRowY-10.
			gui.DrawTexture(68, Bowler_Selected_plate_y-10, 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);

			int count=0, bowlerCount=0;
			// A background strip is drawn for every player by count, but text rows use
			// bowlerCount, so bowlers pack upward with no gaps. Example: if player 0 has no
			// bowling type, player 1's stats appear on the first row.
			for(count=0; count<PlayerTeam.Count; count++) {
				gui.DrawTexture(68,firstRowY-10+count*30,817,29,IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_LINES);
				if(PlayerTeam[count].BowlerBowlingType!=BOWLER_TYPE.NONE) {
					gui.Label(84, firstRowY-9+bowlerCount*30-2-7, 311, 43, PlayerTeam[count].Name +"  "+"("+PlayerTeam[count].BowlerBowlingTypeLabel+")",24,  myDefaultColor);
					gui.Label(478, firstRowY-9+bowlerCount*30-2-7, 246, 43, ""+PlayerTeam[count].OverCount,24,  myDefaultColor);
					gui.Label(594, firstRowY-9+bowlerCount*30-2-7, 246, 43, ""+PlayerTeam[count].Maidens,24,  myDefaultColor);
					gui.Label(709, firstRowY-9+bowlerCount*30-2-7, 246, 43, ""+PlayerTeam[count].BowlerRuns, 24, myDefaultColor);
					gui.Label(823, firstRowY-9+bowlerCount*30-2-7, 246, 43, ""+PlayerTeam[count].Wickets, 24, myDefaultColor);
					
					// A click counts only on an available bowler. It moves the highlight and
					// stores that bowler's PlayerId.
					if(gui.Button(68, firstRowY+bowlerCount*30-2-7, 812, 27, string.Empty,GUIStyle.none) && PlayerTeam[count].isBowlerAvailable==true && PlayerTeam[count].BowlerBowlingType!=BOWLER_TYPE.NONE) {
						Bowler_Selected_plate_y=firstRowY+bowlerCount*30;
						BowlerIndex=PlayerTeam[count].PlayerId;                     
					}
					else if(PlayerTeam[count].isBowlerAvailable==false || PlayerTeam[count].BowlerBowlingType==BOWLER_TYPE.NONE) {
						gui.DrawTexture(68,firstRowY-9+bowlerCount*30,813,27,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					}
					bowlerCount++;
				}
			}
			gui.Label(85, 91, 228, 65, "SELECT BOWLER",20, Color.white);
			gui.Label(454, 91, 228, 65, "OVERS",20,Color.white);
			gui.Label(558, 91, 228, 65, "MAIDENS",20,Color.white);
			gui.Label(690, 91, 228, 65, "RUNS",20,Color.white);
			gui.Label(796, 91, 228, 65, "WICKET", 20, Color.white);

		}
		else {
			// When the opponent bowls, the pick is automatic: Random.Range with int bounds
			// excludes the max, so any index from 0 to Count-1 can be chosen.
			if(selectBowler) {
				ArrayList tempArrayList=new ArrayList();
				if(Player_Available==null) {
					Player_Available=new ArrayList();
				}
				for(int i=0; i<OpponentTeam.Count; i++) {
					if(OpponentTeam[i].isBowlerAvailable==true && OpponentTeam[i].BowlerBowlingType!=BOWLER_TYPE.NONE) {
						Player_Available.Add(OpponentTeam[i]);
					}
					if(OpponentTeam[i].BowlerBowlingType!=BOWLER_TYPE.NONE) {
						tempArrayList.Add(OpponentTeam[i]);
					}
				}
				BowlerIndex=tempArrayList.IndexOf(Player_Available[UnityEngine.Random.Range(0,Player_Available.Count)]);
				// Highlight y is stored 2 px higher here and drawn 4 px higher below, so it sits 6
				// px above the row base instead of the player path's 10.
				Bowler_Selected_plate_y=firstRowY+BowlerIndex*30-2;
				BowlerIndex=((Player_Details)tempArrayList[BowlerIndex]).PlayerId;   
				// Bowler details are set at once, and setGameStateAfter gets INGAME and 4.0f, so
				// this screen moves on without a button press.
				BowlerScript.SharedInstance.SetBowlerDetailsObject();
				Player_Available.Clear();
				Player_Available=null;
				setGameStateAfter(GAME_STATE.INGAME,4.0f);
				selectBowler=false;
			}
			if(Screen.width==2048) {
				gui.DrawTexture(2, 12, 88, 67, IMAGE_TYPE.TEX_FLAG_IND + opponentTeamIndex);
			}
			else {
					gui.DrawTexture(2, 12, 88, 67, IMAGE_TYPE.TEX_FLAG_IND + opponentTeamIndex);
			}
			gui.BeginGroup(97, 37, 214, 24, string.Empty);
			gui.DrawTexture(0, -24 * opponentTeamIndex, 214, 192, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			gui.DrawTexture(68, Bowler_Selected_plate_y-4, 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);

			int count=0, bowlerCount=0;
			for(count=0; count<OpponentTeam.Count; count++) {
				gui.DrawTexture(68,firstRowY-10+count*30,817,29,IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_LINES);
				// Opponent rows have no buttons; they only display figures and dim unavailable
				// bowlers.
				if(OpponentTeam[count].BowlerBowlingType!=BOWLER_TYPE.NONE) {
					gui.Label(84, firstRowY-9+bowlerCount*30-2-7+3, 311, 43, OpponentTeam[count].Name +"  "+"("+OpponentTeam[count].BowlerBowlingTypeLabel+")",24, myDefaultColor);
					gui.Label(478, firstRowY-9+bowlerCount*30-2-7+3, 246, 43, ""+OpponentTeam[count].OverCount,24, myDefaultColor);
					gui.Label(594, firstRowY-9+bowlerCount*30-2-7+3, 246, 43, ""+OpponentTeam[count].Maidens,24, myDefaultColor);
					gui.Label(709, firstRowY-9+bowlerCount*30-2-7+3, 246, 43, ""+OpponentTeam[count].BowlerRuns, 24, myDefaultColor);
					gui.Label(823, firstRowY-9+bowlerCount*30-2-7+3, 246, 43, ""+OpponentTeam[count].Wickets, 24, myDefaultColor);
					if(OpponentTeam[count].isBowlerAvailable==false || OpponentTeam[count].BowlerBowlingType==BOWLER_TYPE.NONE) {
						gui.DrawTexture(68,firstRowY-9+bowlerCount*30,813,27,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					}
					bowlerCount++;
				}
			}
			gui.Label(454, 91, 228, 65, "OVERS",20, Color.white);
			gui.Label(558, 91, 228, 65, "MAIDENS",20, Color.white);
			gui.Label(690, 91, 228, 65, "RUNS",20, Color.white);
			gui.Label(796, 91, 228, 65, "WICKET", 20, Color.white);
		}
		// Totals show only while the in-game controller exists; otherwise the captions are drawn
		// with no values. Overs are shown as overs.balls, so 4 overs and 3 good balls reads "4.3".
		if(InGamecontroller.SharedInstance != null) {
			gui.Label(120, 484, 400, 100, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 30,Color.white);
			gui.Label(423, 484, 400, 100, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 30,Color.white);
			gui.Label(733, 484, 400, 100, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 30,Color.white);
		}
		else {
			gui.Label(120, 484, 400, 100, "EXTRAS : " , 20,Color.white);
			gui.Label(423, 484, 400, 100, "OVERS : " , 20,Color.white);
			gui.Label(733, 484, 400, 100, "RUNS : " , 20,Color.white);
		}

		gui.DrawTexture(326, 17, 195, 57, IMAGE_TYPE.TEX_BOWLING_TEXT);
		// Continue is ignored while the back-key popup is open. It sets selectBowler again so the
		// next visit chooses a fresh default.
		if(!isbackkey && gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) {
			selectBowler=true;

			// Only at the start of the player's bowling innings (no overs done) are bowler details
			// set and power-ups offered. PowerUpLogic decides showpowerups, which also holds back
			// the state change below.
			if(PlayerPrefs.GetInt("isPlayerBatting")==0 && InGamecontroller.SharedInstance.NoOfOversDone==0) {
				BowlerScript.SharedInstance.SetBowlerDetailsObject();
				PowerUpLogic();
				if(showpowerups==true)
					ShowPowerUpPanel();
			}
			// StopAllCoroutines stops every coroutine running on this GameManager before the
			// screen changes state.
			stopAllCoroutine=false;
			StopAllCoroutines();

			// While the power-up panel is up, play does not start here; otherwise play starts at
			// the pitch view.
			if(showpowerups==false)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			}
				
		}

		// The popup is drawn last so it covers the screen beneath it.
		if(isbackkey) {
			BackKey_PopUp();          
		}

	}

	/// <summary>
	/// Sums up the finished innings: the batting side's score, its top three batters and the
	/// bowling side's top three bowlers, then the target for the chasing side. The batting side is
	/// the player's team when the stored flag is 1.
	/// </summary>
	void InningsEnd() {
		gui.isBackKeyPressed = false;
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture (0, 21, 347, 93,IMAGE_TYPE.TEX_ENDINNINGS_TOP_BAR);

		gui.DrawTexture (0, 114, 960, 424, IMAGE_TYPE.TEX_SCOREBOARD_BG);
		gui.DrawTexture (0, 114, 960, 42,IMAGE_TYPE.TEX_SCOREBOARD_HEADER_BG);

		gui.DrawTexture(14, 39, 88, 67, IMAGE_TYPE.TEX_FLAG_IND + playerTeamIndex); 
		gui.Label(146, 43, 50, 62, "vs", 30,Color.white);
		gui.DrawTexture(213, 40, 88, 67, IMAGE_TYPE.TEX_FLAG_IND + opponentTeamIndex);
		gui.Label(350, 110, 253, 112, "END OF INNINGS", 29,Color.white);

		gui.DrawTexture(0, 166, 604, 57, IMAGE_TYPE.TEX_SCOREBOARD_TEAM_BG);
		gui.Label(30, 174, 570, 74, InGamecontroller.SharedInstance.TotalOversToPlay+" Overs Match At Lion's Den - Rajkot Stadium", 23,Color.white);

	

		gui.Label(86, 241, 650, 35, "  " + TEAMS[PlayerPrefs.GetInt("isPlayerBatting") == 1 ? playerTeamIndex : opponentTeamIndex] + "  " + InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + InGamecontroller.SharedInstance.WicketCount + " of  " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt + "  overs", 22, myDefaultColor);
		// The run rate divides by TotalOversToPlay, not by overs actually bowled. For example, 120
		// runs in a 20-over match shows "6.0" even if the side was bowled out early.
		gui.Label(100, 286, 400, 35, "R/R :  " + ((float)InGamecontroller.SharedInstance.CurrentMatchRuns/(float)InGamecontroller.SharedInstance.TotalOversToPlay).ToString("f1"), 18, myDefaultColor);
		gui.Label(363, 298, 100, 35, "R(B)",18, myDefaultColor);
		gui.Label(762, 289, 100, 35, "W",18, myDefaultColor);

		gui.BeginGroup(101, 326, 750, 220, " ");
		gui.DrawTexture(0, 0, 344, 29, IMAGE_TYPE.TEX_ENDINNGS_PLAYER_STRIP);
		gui.DrawTexture(0, 34, 344, 29, IMAGE_TYPE.TEX_ENDINNGS_PLAYER_STRIP);
		gui.DrawTexture(0, 69, 344, 29, IMAGE_TYPE.TEX_ENDINNGS_PLAYER_STRIP);

		gui.DrawTexture(390, 0, 344, 29, IMAGE_TYPE.TEX_ENDINNGS_PLAYER_STRIP);
		gui.DrawTexture(390, 34, 344, 29, IMAGE_TYPE.TEX_ENDINNGS_PLAYER_STRIP);
		gui.DrawTexture(390, 69, 344, 29, IMAGE_TYPE.TEX_ENDINNGS_PLAYER_STRIP);

		// The sorted lists are built once and cached while both are null, and continue clears them
		// so the next innings rebuilds them. Every member of the batting side is listed, but only
		// players with a bowling type are listed from the bowling side.
		if(playerSortedBattingTeamList==null && playerSortedBowlingTeamList==null) {
			playerSortedBattingTeamList=new List<Player_Details>();
			playerSortedBowlingTeamList=new List<Player_Details>();
			
			foreach(Player_Details a in ((PlayerPrefs.GetInt("isPlayerBatting")==0)?OpponentTeam:PlayerTeam)) {
				playerSortedBattingTeamList.Add(a);
			}
			foreach(Player_Details b in ((PlayerPrefs.GetInt("isPlayerBatting")==1)?OpponentTeam:PlayerTeam)) {
				if(b.BowlerBowlingType!=BOWLER_TYPE.NONE) {
					playerSortedBowlingTeamList.Add(b);
				}
			}
			playerSortedBattingTeamList.Sort(Player_Details.CompareByRuns);
			playerSortedBowlingTeamList.Sort(Player_Details.CompareByWickets);
		}

		// Both bounds let a side with fewer than three entries print only what it has.
		for(int i=0; i<3 && i<playerSortedBattingTeamList.Count; i++) {
			gui.Label(18, 0+i*33, 200, 35, ""+(playerSortedBattingTeamList[i].Name), 18, myDefaultColor);
			gui.Label(265, 0+i*33, 150, 35, ""+(playerSortedBattingTeamList[i].BatsmanRuns) + "(" + (playerSortedBattingTeamList[i].BallsPlayed) + ")",18, myDefaultColor);
		}

		for(int i=0; i<3 && i<playerSortedBowlingTeamList.Count; i++) {
			gui.Label(415, 0+i*33, 200, 35, ""+(playerSortedBowlingTeamList[i].Name), 18, myDefaultColor);
			gui.Label(665, 0+i*33, 150, 35, ""+(playerSortedBowlingTeamList[i].Wickets),18, myDefaultColor);
		}
		gui.EndGroup();

		// The chasing side is the one that did not bat, and it needs one more than the score. For
		// example, 139 in 20 overs gives "Need 140 Runs" and a required rate of 140/20 = "7.0".
		gui.Label(102, 442, 400, 35, ""+ TEAMS[(PlayerPrefs.GetInt("isPlayerBatting") == 0 ? playerTeamIndex : opponentTeamIndex)] + " Need " + (InGamecontroller.SharedInstance.CurrentMatchRuns + 1) + " Runs to Win",20, myDefaultColor);
		gui.Label(101, 477, 400, 35, "Required R/R : " + ((float)(InGamecontroller.SharedInstance.CurrentMatchRuns + 1)/(float)InGamecontroller.SharedInstance.TotalOversToPlay).ToString("f1"), 18, myDefaultColor);

		// Continue tries the Session_End interstitial and clears the cached lists before
		// SetInningEndVariables, so the next innings starts with empty caches.
		if(gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE) || gui.isBackKeyPressed) {
			gui.isBackKeyPressed=false;
			isbackkey=false;
			if (RGAdSupportManager.IsInterstitialAvailable("Session_End"))
			{
				RGAdSupportManager.ShowInterstitialAd("Session_End", null);
			}
			else
			{
				ZalreLiaLogs.Log ("NoAdAvavaliable: Session_End");
			}
			playerSortedBattingTeamList.Clear();
			playerSortedBowlingTeamList.Clear();
			playerSortedBattingTeamList=null;
			playerSortedBowlingTeamList=null;			
			InGamecontroller.SharedInstance.SetInningEndVariables();
		}
	}

	/// <summary>
	/// Asks whether to quit to the main menu, with stronger wording during a tournament. "No" or
	/// the back key returns to GameStates.previousState.
	/// </summary>
	void Pause_Main_Menu() {
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture (206, 119, 547, 423, IMAGE_TYPE.TEX_COMMON_FRAME_BG);
		gui.DrawTexture (0, 33, 405, 56, IMAGE_TYPE.TEX_QUITGAME_TEXT);
		if (isPlayingTournament) {
			gui.Label (270, 199, 423, 250, "Your game progression will be lost. Do you want to quit the game?", 36, Color.black, TextAnchor.UpperCenter);
		} else {
			gui.Label (245, 225, 479, 250, "Do you want to return to Main Menu ?", 36, Color.black, TextAnchor.UpperCenter);
		}
		if (gui.Button (323, 427, 124, 55, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE)) {
			// Time.timeScale is global and survives a scene load, so a paused scale of 0 is put
			// back to 1 before MainMenu loads.
			if(Time.timeScale==0f) {
				Time.timeScale=1f;
			}
			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
			Application.LoadLevel ("MainMenu");
		}
		if (gui.Button (514, 427, 124, 55, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE) || gui.isBackKeyPressed) {
			GameStates.SetCurrent_State_TO (GameStates.previousState);
			gui.isBackKeyPressed=false;
			isbackkey=false;
		}
	}

	/// <summary>
	/// Shows the win, lose or tie image and registers the result with flags for tournament play and
	/// for a player win. It then prints the margin and coins, and the skip button moves the
	/// tournament or match flow on.
	/// </summary>
	void GameDecision() {
		gui.isBackKeyPressed = false;
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

		if (isMatchDraw) {
			gui.DrawTexture (94, 130, 744, 404, IMAGE_TYPE.TEX_MATCH_TIE);
		} else if (!isPlayerTeamWin) {
			if (isPlayingTournament) {
				RegisterMatchResultEvent (true, false);
			} else {
				RegisterMatchResultEvent (false, false);
			}
			gui.DrawTexture (94, 130, 744, 404, IMAGE_TYPE.TEX_LOSE);
		} else {
			if (isPlayingTournament) {
				RegisterMatchResultEvent (true, true);
			} else {
				RegisterMatchResultEvent (false, true);
			}
			gui.DrawTexture (94, 130, 744, 404, IMAGE_TYPE.TEX_WIN);
		}
		string message = string.Empty;
		// A side that wins batting second wins by wickets in hand. For example, with WicketCount
		// 3, 10 - 3 gives "By 7 Wickets".
		if (isMatchDraw == false && isPlayingTournament == false) {
			if (isPlayerTeamWin) {
				if (isPlayerBatting) {
					gui.Label (325, 555, 300, 55, "... By " + (10 - WicketCount) + " Wickets", 30, myDefaultColor, TextAnchor.LowerCenter);
				} else {
					// A win bowling second is counted in runs, the first innings total less the
					// second. Example: 150 and 130 gives "By 20 Runs".
					gui.Label (325, 555, 300, 55, "... By " + (TargetRuns - CurrentMatchRuns) + " Runs", 30, myDefaultColor, TextAnchor.LowerCenter);
				}
			} else {
				// When the player lost while bowling, the opponent chased, so the margin is given
				// in wickets; when the player lost while batting, it is given in runs.
				if (isPlayerBatting == false) {
					gui.Label (325, 555, 300, 55, "... By " + (10 - WicketCount) + " Wickets", 30, myDefaultColor, TextAnchor.LowerCenter);
				} else {
					gui.Label (325, 555, 300, 55, "... BY " + (TargetRuns - CurrentMatchRuns) + " Runs", 30, myDefaultColor, TextAnchor.LowerCenter);
				}
			}
		} else if (isPlayingTournament == true && playerTournamentRoundIndex < 4 && isMatchDraw == false) {
			if (isPlayerTeamWin) {
				if (isPlayerBatting) {
					gui.Label (325, 555, 300, 55, "... By " + (10 - WicketCount) + " Wickets", 30, myDefaultColor, TextAnchor.LowerCenter);
				} else {
					gui.Label (325, 555, 300, 55, "... By " + (TargetRuns - CurrentMatchRuns) + " Runs", 30, myDefaultColor, TextAnchor.LowerCenter);
				}
			} else {
				if (isPlayerBatting == false) {
					gui.Label (325, 555, 300, 55, "... By " + (10 - WicketCount) + " Wickets", 30, myDefaultColor, TextAnchor.LowerCenter);
				} else {
					gui.Label (325, 555, 300, 55, "... BY " + (TargetRuns - CurrentMatchRuns) + " Runs", 30, myDefaultColor, TextAnchor.LowerCenter);
				}
			}
		}

		// The sentence names teams with playerTeamIndex outside a tournament and with the
		// Tournament indices inside one; a draw leaves message empty.
		if (isMatchDraw == false && isPlayingTournament == false) {
			if (isPlayerTeamWin) {
				if (isPlayerBatting) {
					message = "I won by playing " + Teams_lowerCase [playerTeamIndex] + " team and defeated " + Teams_lowerCase [opponentTeamIndex] + " by " + (10 - WicketCount) + " wickets.";
				} else {
					message = "I won by playing " + Teams_lowerCase [playerTeamIndex] + " team and defeated " + Teams_lowerCase [opponentTeamIndex] + " by " + (TargetRuns - CurrentMatchRuns) + " runs.";

				}
			} else {
				if (isPlayerBatting == false) {
					message = "I lost by playing " + Teams_lowerCase [playerTeamIndex] + " team and  " + Teams_lowerCase [opponentTeamIndex] + " Won by " + (10 - WicketCount) + " wickets.";
				} else {
					message = "I lost by playing " + Teams_lowerCase [playerTeamIndex] + " team and  " + Teams_lowerCase [opponentTeamIndex] + " Won by " + (TargetRuns - CurrentMatchRuns) + " runs.";
				}
			}
		} else if (isPlayingTournament == true && isMatchDraw == false) {
		
			if (isPlayerTeamWin) {
				if (isPlayerBatting) {
					message = "I won by playing " + Teams_lowerCase [TournamentplayerTeamIndex] + " team and defeated " + Teams_lowerCase [TournamentOpponentTeamIndex] + " by " + (10 - WicketCount) + " wickets.";
				} else {
					message = "I won by playing " + Teams_lowerCase [TournamentplayerTeamIndex] + " team and defeated " + Teams_lowerCase [TournamentOpponentTeamIndex] + " by " + (TargetRuns - CurrentMatchRuns) + " runs.";
				}
			} else {
				if (isPlayerBatting == false) {
					message = "I lost by playing " + Teams_lowerCase [TournamentplayerTeamIndex] + " team and  " + Teams_lowerCase [TournamentOpponentTeamIndex] + " Won by " + (10 - WicketCount) + " wickets.";
				} else {
					message = "I lost by playing " + Teams_lowerCase [TournamentplayerTeamIndex] + " team and  " + Teams_lowerCase [TournamentOpponentTeamIndex] + " Won by " + (TargetRuns - CurrentMatchRuns) + " runs.";
				}
			}
		}


		gui.Label (60, 22, 350, 75, "TOTAL COINS : " + TotalCoinsEarned,20, myDefaultColor);
		gui.Label (695, 22, 350, 75, "COINS EARNED : " + CurrentCoinsEarned, 20, myDefaultColor);

		// Skip is hidden while the tournament-loss popup or the back-key popup is up. Both
		// textures are the normal skip image.
		if (TournamentLoseFlag == false && !isbackkey && gui.Button (5, 545, 91, 89, IMAGE_TYPE.BTN_SKIP_NORMAL, IMAGE_TYPE.BTN_SKIP_NORMAL)) {
			if (isBattingBowling) {				
				if (isPlayingTournament) {
					// An unlocked jump-to-semifinal at round 2 or below sets round 2 with 3 wins.
					// In that case the branch below then advances to round 3, and the win is not
					// counted separately.
					if (Store.SharedInstance.isUnLock (STORE.JUMP_TO_SEMIFINAL) && playerTournamentRoundIndex <= 2) {
						setJumpToSemiFinal_from_MatchEnd ();
					} else if (isPlayerTeamWin) {
						updateTournamentWinCount ();
					}
					// Rounds 0 and 1 are the group stage: points are tallied and the points table
					// is shown.
					if (playerTournamentRoundIndex < 2) {
						setGroupTablePoints ();
						updateTournamentRoundIndex ();
						setTournamentParameters ();
						GameStates.SetCurrent_State_TO (GAME_STATE.GROUP_POINTS_TABLE);
					} else if (playerTournamentWinCount >= 2 && playerTournamentRoundIndex == 2) {						
						updateTournamentRoundIndex ();
						setTournamentParameters ();
						GameStates.SetCurrent_State_TO (GAME_STATE.TOUR_TEAMS_MATCH);
					} else if (isPlayerTeamWin && playerTournamentRoundIndex == 3) {					
						updateTournamentRoundIndex ();
						setTournamentParameters ();
						GameStates.SetCurrent_State_TO (GAME_STATE.TOUR_TEAMS_MATCH);
					} else if (playerTournamentRoundIndex >= 4) {
						TournamentLoseFlag = false;
						resetTournament ();
						GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
						Application.LoadLevel ("MainMenu");
					} else {
						TournamentLoseFlag = true;
					}
				} else {
					GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
					Application.LoadLevel ("MainMenu");
				}
			} else if (isBattingOnly || isBowlingOnly) {
				GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
				Application.LoadLevel ("MainMenu");
			}
			// The Match_End interstitial is tried after any skip press, whatever branch ran.
			if (RGAdSupportManager.IsInterstitialAvailable ("Match_End")) {
				RGAdSupportManager.ShowInterstitialAd ("Match_End", null);
			} else {
				ZalreLiaLogs.Log ("NoAdAvavaliable: Match_End");
			}
		}

		// The popup stays drawn until TournamentLoseFlag is cleared; skip stays hidden meanwhile.
		if(TournamentLoseFlag){
			Tournament_Lose_PopUp();
		}	

		if(isbackkey) {
			BackKey_PopUp();          
		}
	}

	/// <summary>
	/// The value is read back from PlayerPrefs rather than the field before adding one, so the
	/// stored value is the source. Example: stored 1 becomes 2 in both the field and the store.
	/// </summary>
	void updateTournamentRoundIndex() {
		playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex") ;
		playerTournamentRoundIndex++;
		PlayerPrefs.SetInt("playerTournamentRoundIndex",playerTournamentRoundIndex);
	}

	/// <summary>
	/// Increments the stored win count the same way the round index is incremented.
	/// </summary>
	void updateTournamentWinCount(){
		playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");
		playerTournamentWinCount++;
		PlayerPrefs.SetInt("playerTournamentWinCount",playerTournamentWinCount);

	}

	/// <summary>
	/// Sets round 2 and 3 wins, which GameDecision's round-2 check then advances to round 3.
	/// Locking the store item makes the isUnLock check fail on later matches.
	/// </summary>
	void setJumpToSemiFinal_from_MatchEnd(){		
		PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);
		playerTournamentWinCount = 3;
		PlayerPrefs.SetInt("playerTournamentWinCount",playerTournamentWinCount);
		playerTournamentRoundIndex = 2;
		PlayerPrefs.SetInt("playerTournamentRoundIndex",playerTournamentRoundIndex);
		Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
	}

	/// <summary>
	/// Jumps straight to round 3 with 3 wins, because no round increment follows this call. Unlike
	/// the match-end version, it does not lock the store item or set the team-select flag.
	/// </summary>
	void setJumpToSemiFinal_From_Menu(){		
		playerTournamentWinCount = 3;
		PlayerPrefs.SetInt("playerTournamentWinCount",playerTournamentWinCount);
		playerTournamentRoundIndex =3;
		PlayerPrefs.SetInt("playerTournamentRoundIndex",playerTournamentRoundIndex);
	}

}
