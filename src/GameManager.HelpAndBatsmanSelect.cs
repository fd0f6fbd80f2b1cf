/*
 * Draws several immediate-mode GUI screens for the game manager: a scrolling achievements window,
 * the About and Help screens, and two batting scoreboards, one for the start of an innings and one
 * for later batsman changes. Every method here runs on each GUI pass, so work that must happen
 * only once per visit is guarded by selectBatsman. The Continue buttons set selectBatsman back to
 * true so the next visit selects again. The methods share BatsManIndex, RunnerIndex, the plate y
 * positions and the back-key flags. On the two batting screens the back key never leaves the
 * screen; it only shows a toast through BackKey_PopUp.
 */
using UnityEngine;
using System.Collections;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Converts a touch position, whose origin is bottom-left, into a row of the scrolled list. It
	/// flips y to GUI space, adds the scroll offset, removes both margins and divides by row
	/// height. Example: Screen.height 640 and touch y 500 give 140; scroll 60 gives 200; margins of
	/// 20 and 20 give 160; a rowSize.y of 80 gives row 2.
	/// </summary>
	private int TouchToRowIndex(Vector2 touchPos)
	{
		// Invert y
		float inputY = Screen.height - touchPos.y;
		
		// Adjust for scroll pos
		inputY += scrollPosition.y;
		
		// Adjust relative to list position
		inputY -= windowMargin.y;
		inputY -= listMargin.y;
		
		// Identify row
		int rowIndex = (int)(inputY / rowSize.y);
		// Only an upper cap is applied here, and the int cast above truncates toward zero.
		rowIndex = Mathf.Min(rowIndex, numRows);
		
		return rowIndex;
	}
	/// <summary>
	/// Window callback for the achievements list. Both tabs use the same view and scroll rectangles
	/// and the shared scrollPosition. The batting tab shows achievements 0–12 and the other tab
	/// shows 13–25, with rows spaced 82 px apart.
	/// </summary>
	private void DoWindow(int windowID)
	{
		if(Achievement_Batting_Tab)
		{
			// The "visible" boundaries of our list, relative to the whole window
			Rect viewRect = new Rect(26, 20, 649, 383);      // Adjust for margins
			
			// A rectangle of the same dimensions as the list, but with 0 relative to itself
			Rect listRectRelativeToView = new Rect(0, 0, 80, 290 + (numRows * 60));  
			
			// Start our scrolled area
			scrollPosition = GUI.BeginScrollView(viewRect, scrollPosition, listRectRelativeToView, false, false);
			
			// The row count is fixed at 13, so AchievementIcons and AchievementIconsDetail need at
			// least 13 entries for this tab and 26 for the other.
			for (int i = 0; i < 13; i++)
			{
				// rowRect is used only for culling. Row i spans i*82 to i*82+53 and is drawn if it
				// overlaps scrollPosition.y to scrollPosition.y+383. Example: with scroll 300,
				// rows 4 to 8 are drawn, because row 3 ends at 299 and row 9 starts at 738.
				Rect rowRect = new Rect(0, i * 82, (541-27), 53);
				
				// Only display the rows that are visible within the scroll view
				if (rowRect.yMax >= scrollPosition.y && rowRect.yMin <= scrollPosition.y + viewRect.height)
				{
					gui.DrawTexture(-10, 0 + (i*82), 678, 83,IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
					// Only the text before '#' is shown as the title, while the whole string
					// serves as the PlayerPrefs key below.
					gui.Label(73, 0 + (i*82), 534, 53, " " + AchievementIcons[i].Split('#')[0], 32, myCountryTextColor);
					gui.Label(75, 40 + (i*82), 514, 53, " " + AchievementIconsDetail[i], 23, myDefaultColor);
					// The 53x55 group clips an icon strip 1378 px wide, which holds 26 frames of
					// 53 px. Shifting the strip left by i*53 brings frame i into view.
					gui.BeginGroup(0, 15+(i*82), 53, 55, string.Empty);
					gui.DrawTexture(0-(i*53), 0, 1378, 55, IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS);
					gui.EndGroup();
					// PlayerPrefs.GetInt returns 0 for a missing key, so an achievement that was
					// never saved is drawn with a lock.
					if(PlayerPrefs.GetInt(AchievementIcons[i]) == 0)
					{
						gui.DrawTexture(545, 20 + (i*82), 33, 43, IMAGE_TYPE.TEX_LOCK);
					}
					else
					{
						gui.DrawTexture(30, 0 + (i * 82), 678, 81, IMAGE_TYPE.TEX_ACHIEVEMENT_UNLOCK_STRIP);
						gui.DrawTexture(560, 10 + (i * 82), 50, 48, IMAGE_TYPE.TEX_ACHIEVEMENT_UNLOCK);
					}
				}
			}
			GUI.EndScrollView();
		}
		if(!Achievement_Batting_Tab)
		{
			// The "visible" boundaries of our list, relative to the whole window
			Rect viewRect = new Rect(26, 20, 649, 383);      // Adjust for margins
			
			// A rectangle of the same dimensions as the list, but with 0 relative to itself
			Rect listRectRelativeToView = new Rect(0, 0, 80, 290 + (numRows * 60));  
			
			// Start our scrolled area
			scrollPosition = GUI.BeginScrollView(viewRect, scrollPosition, listRectRelativeToView, false, false);
			
			// k is the on-screen row and starts at 0, so this tab's list begins at the top. i
			// remains the achievement index for titles, details, PlayerPrefs keys and the icon
			// frame.
			int k = 0;
			for (int i = 13; i < 26; i++)
			{
				Rect rowRect = new Rect(0, k*82, 514 , 53);
				
				// Only display the rows that are visible within the scroll view
				if (rowRect.yMax >= scrollPosition.y && rowRect.yMin <= scrollPosition.y + viewRect.height)
				{
					gui.DrawTexture(-10, 0 + (k*82), 678, 83,IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
					gui.Label(73, 0 + (k*82), 534, 53, " " + AchievementIcons[i].Split('#')[0], 32, myCountryTextColor);
					gui.Label(75, 40 + (k*82), 514, 53, " " + AchievementIconsDetail[i], 23, myDefaultColor);
					gui.BeginGroup(0, 15+(k*82), 53, 55, string.Empty);
					gui.DrawTexture(0-(i*53), 0, 1378, 55, IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS);
					gui.EndGroup();
					if(PlayerPrefs.GetInt(AchievementIcons[i]) == 0)
					{
						gui.DrawTexture(545, 20 + (k*82), 33, 43, IMAGE_TYPE.TEX_LOCK);
					}
					else
					{
						gui.DrawTexture(30, 0 + (k * 82), 678, 81, IMAGE_TYPE.TEX_ACHIEVEMENT_UNLOCK_STRIP);
						gui.DrawTexture(560, 10 + (k * 82), 50, 48, IMAGE_TYPE.TEX_ACHIEVEMENT_UNLOCK);
					}
				}
				k++;
			}
			GUI.EndScrollView();
		}
	}
	/// <summary>
	/// Static credits screen. Either the drawn Back button or the hardware back key returns to the
	/// main menu. Both back flags are cleared so the same press is not handled again on the next
	/// pass.
	/// </summary>
	void AboutUs()
	{
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(175, 80, 605, 469, IMAGE_TYPE.TEX_COMMON_FRAME_BG);
		gui.DrawTexture(0, 10, 318, 56, IMAGE_TYPE.TEX_ABOUTUS_TEXT);
		gui.Label(136, 135, 675, 45, "Harbor Falcons - Official T20 Cricket Game", 26, myDefaultColor, TextAnchor.MiddleCenter);
		gui.Label(400, 180, 150, 25, "Version: 2.0.56", 20 , myDefaultColor, TextAnchor.MiddleCenter);
		gui.Label(235, 215, 488, 245, "The game and all its assets are the property of \nNorthwind Electronics Co. For Northwind devices and \nBrightleaf Studios Co. for development \n& distribution purposes. No part of the game \nmay be copied, reproduced or distributed \nwithout the prior written permission.", 22 , myDefaultColor, TextAnchor.MiddleCenter);
		
		// Because of short-circuit evaluation, a Back click skips the isBackKeyPressed check, but
		// both routes reach the same reset.
		if (gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false,null, string.Empty) || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			isbackkey = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			
		}
	}
	
	/// <summary>
	/// Help screen with batting and bowling tabs. The tab images are first drawn in the
	/// batting-active look, and the bowling branch draws over them with the looks swapped. An
	/// invisible button over the inactive tab flips Help_batting_Tab.
	/// </summary>
	void help()
	{
		
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(175, 80, 605, 469, IMAGE_TYPE.TEX_COMMON_FRAME_BG);
		gui.DrawTexture(0, 10, 169, 56, IMAGE_TYPE.TEX_HELP_TEXT);
		gui.DrawTexture(212, 86, 152, 38, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE);
		gui.DrawTexture(391, 86, 152, 38, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_NORMAL);
		
		if (Help_batting_Tab) {
			// The hit area starts 5 px higher and is 5 px taller than the 38 px tab image drawn at
			// y 86.
			if (gui.Button (391, 81, 152, 43, string.Empty, GUIStyle.none)) {
				Help_batting_Tab = false;	
			}
			gui.DrawTexture (217, 140, 514, 375, IMAGE_TYPE.TEX_HELP_BATTING_DETAILS);
			
		} else {
			if (gui.Button (212, 81, 152, 43, string.Empty, GUIStyle.none)) {
				Help_batting_Tab = true;	
			}
			gui.DrawTexture(212, 86, 152, 38, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_NORMAL);
			gui.DrawTexture(391, 86, 152, 38, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE);
			gui.DrawTexture(217, 140, 514, 375, IMAGE_TYPE.TEX_HELP_BOWLING_DETAILS);
		}
		
		// The hardware back flag is tested first, so on a back-key frame the Back button is not
		// drawn. Leaving returns to GameStates.previousState instead of a fixed screen.
		if (gui.isBackKeyPressed || gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false,null, string.Empty))
		{
			GameStates.SetCurrent_State_TO(GameStates.previousState);
			gui.isBackKeyPressed = false;
			isbackkey = false;
		}
	}
	void GameCenter()
	{
		
	}

	/// <summary>
	/// Scoreboard for bringing in the next batsman. When isPlayerBatting is 0, the opponent picks a
	/// random available batsman and a state change is scheduled with a delay argument of 4.
	/// Otherwise the first available player is preselected, and the user can click any available
	/// row before pressing Continue.
	/// </summary>
	void BatsmanSelectScreen()
	{
		// Clearing the flag on every pass means the hardware back key cannot leave this screen.
		// isbackkey drives the toast at the end instead.
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0, 0 , 960, 640,IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(0, 17, 324, 57, IMAGE_TYPE.TEX_SCOREBOARD_TEAM_BG);
		gui.DrawTexture(65, 90 , 825, 468, IMAGE_TYPE.TEX_SCOREBOARD_BG);
		gui.DrawTexture(0, 90, 960, 42, IMAGE_TYPE.TEX_SCOREBOARD_HEADER_BG);
		gui.DrawTexture(70, 475 , 817, 72, IMAGE_TYPE.TEX_SCOREBOARD_BOTTOM_BG);
		
		if(PlayerPrefs.GetInt("isPlayerBatting") == 0)
		{
			if(UnityEngine.Screen.width == 2048)
			{
				gui.DrawTexture(2,12,88,67,IMAGE_TYPE.TEX_FLAG_IND + opponentTeamIndex);
			}
			else	
			{
				gui.DrawTexture(2,12,88,67,IMAGE_TYPE.TEX_FLAG_IND + opponentTeamIndex);
			}
			// Shows one 24 px slice of a 214x192 strip of team names, which holds 8 slices. For
			// example, team index 3 offsets the strip by -72.
			gui.BeginGroup(97,37,214,24,string.Empty);
			gui.DrawTexture(0,-24*opponentTeamIndex,214,192,IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			gui.Label(275, 88, 181, 45, "BATSMAN", 30, Color.white);
			gui.Label(659, 88, 181, 45, "RUNS", 30, Color.white);
			gui.Label(774, 88, 181, 45, "BALLS", 30, Color.white);
			gui.DrawTexture(327,17,195,57,IMAGE_TYPE.TEX_BATTING_TEXT);
			gui.DrawTexture(70, (BatsMan_Selected_plate_y-10), 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			// One-shot selection: it runs on the first pass after selectBatsman becomes true, then
			// stays off until Continue sets the flag again.
			if(selectBatsman)
			{
				if(Player_Available == null)
				{
					Player_Available = new ArrayList();
				}
				// The candidate list is rebuilt from the team on each selection and is cleared and
				// set to null afterwards, so no entries carry over to the next one.
				for(int i=0;i<OpponentTeam.Count;i++)
				{
					if(OpponentTeam[i].isAvailable)
					{
						Player_Available.Add(OpponentTeam[i]);
					}
				}
				// Random.Range with ints excludes its upper bound, so any candidate can be picked.
				// At least one batsman must be available, because indexing an empty ArrayList
				// throws.
				BatsManIndex = ((Player_Details)Player_Available[UnityEngine.Random.Range(0,Player_Available.Count)]).PlayerId ;

				BatsmanScript.SharedInstance.setBatsManDetailsObject();
				// The highlight treats the selected value as a row number. With firstRowY 100 and
				// a value of 3, the plate y is 192 and the plate is drawn at 182.
				BatsMan_Selected_plate_y = firstRowY + (BatsManIndex*30)+2;
				// OverChange chooses the state the game moves to after the delay: INGAME or
				// BOWLER_RETURN_TOP.
				setGameStateAfter(OverChange ? GAME_STATE.INGAME:GAME_STATE.BOWLER_RETURN_TOP,4);
				selectBatsman = false;
				Player_Available.Clear();
				Player_Available = null;
			}
			gui.DrawTexture(327,17,195,57,IMAGE_TYPE.TEX_BATTING_TEXT);
			
			for(int i=0;i<OpponentTeam.Count;i++)
			{
				// Row i is drawn at firstRowY - 12 + i*30, and this line strip sits 2 px above it.
				gui.DrawTexture(68, firstRowY + 22 - 32 + (i*30), 817, 29, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_LINES);
				// Row i is drawn at firstRowY - 12 + i*30.
				gui.Label(99,firstRowY - 12 + (i*30),296,43, OpponentTeam[i].Name + " ("+OpponentTeam[i].BatsmanTypeLabel+")" , 18, myDefaultColor);
				// Rows that are out and rows that are unavailable get the same shading, and both
				// show outStatus.
				if(OpponentTeam[i].isOut)
				{
					gui.DrawTexture(68,firstRowY - 12 + (i*30),815,31,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					gui.Label(425,(firstRowY - 12 + (i*30)) -2,175,75,""+OpponentTeam[i].outStatus, 18, myDefaultColor);
				}
				else if(!OpponentTeam[i].isAvailable)
				{
					gui.DrawTexture(68,firstRowY - 12 + (i*30),815,31,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					gui.Label(425,(firstRowY - 12 + (i*30)) -2,175,75,""+OpponentTeam[i].outStatus, 18, myDefaultColor);
				}
				gui.Label(707,(firstRowY - 12 + (i*30)) -2,221,43,""+OpponentTeam[i].BatsmanRuns, 18, myDefaultColor);
				gui.Label(812,(firstRowY - 12 + (i*30)) -2,221,43,""+OpponentTeam[i].BallsPlayed, 18, myDefaultColor);
			}
		}
		else
		{
			if(selectBatsman)
			{
				if(Player_Available == null)
				{
					Player_Available = new ArrayList();
				}
				for(int i=0;i<PlayerTeam.Count;i++)
				{
					if(PlayerTeam[i].isAvailable)
					{
						Player_Available.Add(PlayerTeam[i]);
					}
				}
				// On the user's side the first available player in team order is preselected
				// instead of a random one, and the user can change this below.
				BatsManIndex = ((Player_Details)Player_Available[0]).PlayerId ;

				BatsMan_Selected_plate_y = firstRowY + (BatsManIndex*30)+2;
				selectBatsman = false;
				Player_Available.Clear();
				Player_Available = null;

			}
			if(UnityEngine.Screen.width == 2048)
			{
				gui.DrawTexture(2,12,88,67,IMAGE_TYPE.TEX_FLAG_IND + playerTeamIndex);
			}
			else	
			{
				gui.DrawTexture(2,12,88,67,IMAGE_TYPE.TEX_FLAG_IND + playerTeamIndex);
			}
			gui.BeginGroup(97,37,214,24,string.Empty);
			gui.DrawTexture(0,-24*playerTeamIndex,214,192,IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			gui.Label(275, 88, 181, 45, "BATSMAN", 30, Color.white);
			gui.Label(659, 88, 181, 45, "RUNS", 30, Color.white);
			gui.Label(774, 88, 181, 45, "BALLS", 30, Color.white);
			gui.DrawTexture(327,17,195,57,IMAGE_TYPE.TEX_BATTING_TEXT);
			gui.DrawTexture(70, (BatsMan_Selected_plate_y-10), 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			for(int i=0;i<PlayerTeam.Count;i++)
			{
				gui.DrawTexture(68, firstRowY + 22 - 32 + (i*30), 817, 29, IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				gui.Label(99,firstRowY - 12 + (i*30),296,43, PlayerTeam[i].Name + " ("+PlayerTeam[i].BatsmanTypeLabel+")" , 18, myDefaultColor);
				if(PlayerTeam[i].isOut)
				{
					gui.DrawTexture(68,firstRowY - 12 + (i*30),815,31,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					gui.Label(425,(firstRowY - 12 + (i*30))-2,175,75,""+PlayerTeam[i].outStatus, 18, myDefaultColor);
				}
				else if(!PlayerTeam[i].isAvailable)
				{
					gui.DrawTexture(68,firstRowY - 12 + (i*30),815,31,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					gui.Label(425,(firstRowY - 12 + (i*30)) - 2,175,75,"Not out", 18, myDefaultColor);
				}
				gui.Label(707,(firstRowY - 12 + (i*30)) - 2,221,43,""+PlayerTeam[i].BatsmanRuns, 18, myDefaultColor);
				gui.Label(812,(firstRowY - 12 + (i*30)) -2,221,43,""+PlayerTeam[i].BallsPlayed, 18, myDefaultColor);
				// Only available rows can be clicked. A click sets BatsManIndex to the row index
				// and places the plate at firstRowY + i*30, without the +2 used by the automatic
				// selection.
				if(PlayerTeam[i].isAvailable && gui.Button(68,3+(firstRowY - 12 + (i*30))-2,815,31,string.Empty,GUIStyle.none))
				{
					BatsMan_Selected_plate_y = firstRowY + (i*30);
					BatsManIndex = i;
				}
			}
		}
		// Without an in-game controller the labels appear without values and in a smaller font.
		if(InGamecontroller.SharedInstance != null)
		{
			gui.Label(120,484,400,100,"EXTRAS : "+InGamecontroller.SharedInstance.TotalGameExtras, 30,Color.white);
			// Overs are shown as completed overs, then a dot, then good balls; 4 overs and 3 balls
			// read "4.3".
			gui.Label(423,484,400,100,"OVERS : "+InGamecontroller.SharedInstance.NoOfOversDone +"."+InGamecontroller.SharedInstance.goodBallCnt, 30,Color.white);
			gui.Label(733,484,400,100,"RUNS : "+InGamecontroller.SharedInstance.CurrentMatchRuns, 30,Color.white);
		}
		else
		{
			gui.Label(120,484,400,100,"EXTRAS : ", 20,Color.white);
			gui.Label(423,484,400,100,"OVERS : " , 20,Color.white);
			gui.Label(733,484,400,100,"RUNS : ", 20,Color.white);
		}
		// The Continue button is not drawn while a back press is pending. It re-arms selectBatsman
		// for the next visit. On the user's batting side the batsman details are set here, because
		// the user may have changed the choice. On the opponent's side they were already set
		// during auto-selection.
		if(!isbackkey && gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false,null, string.Empty))
		{
			selectBatsman = true;
			if(PlayerPrefs.GetInt("isPlayerBatting")==1)
			{
				BatsmanScript.SharedInstance.setBatsManDetailsObject();
			}
			stopAllCoroutine = false;
			// Stops every coroutine running on this GameManager before the state changes.
			StopAllCoroutines();
			if(InGamecontroller.SharedInstance != null)
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			GameStates.SetCurrent_State_TO(OverChange ? 	GAME_STATE.INGAME:GAME_STATE.BOWLER_RETURN_TOP);
		}
		// A back press on this screen only shows the toast and clears the flags.
		if(isbackkey)
		{
			BackKey_PopUp();
		}
	}
	/// <summary>
	/// Scoreboard at the start of an innings, where a striker and a non-striker are chosen. For the
	/// opponent they are fixed to rows 0 and 1 and the game moves on after a delay argument of 1.2.
	/// For the user they start on rows 0 and 1 and can be changed by clicking. Runs and balls are
	/// shown as 0 for every row.
	/// </summary>
	void StartBatsmanSelectScreen()
	{
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0, 0 , 960, 640,IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(0, 17, 324, 57, IMAGE_TYPE.TEX_SCOREBOARD_TEAM_BG);
		gui.DrawTexture(65, 90 , 825, 468, IMAGE_TYPE.TEX_SCOREBOARD_BG);
		gui.DrawTexture(0, 90, 960, 42, IMAGE_TYPE.TEX_SCOREBOARD_HEADER_BG);
		gui.DrawTexture(70, 475 , 817, 72, IMAGE_TYPE.TEX_SCOREBOARD_BOTTOM_BG);
		
		if(PlayerPrefs.GetInt("isPlayerBatting") == 0)
		{
			if(UnityEngine.Screen.width == 2048)
			{
				gui.DrawTexture(2,12,73,67,IMAGE_TYPE.TEX_FLAG_IND + opponentTeamIndex);
			}
			else	
			{
				gui.DrawTexture(2,12,73,67,IMAGE_TYPE.TEX_FLAG_IND + opponentTeamIndex);
			}
			gui.BeginGroup(97,37,214,24,string.Empty);
			gui.DrawTexture(0,-24*opponentTeamIndex,214,192,IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			gui.DrawTexture(327,17,195,57,IMAGE_TYPE.TEX_BATTING_TEXT);
			gui.Label(275, 88, 181, 45, "BATSMAN", 30, Color.white);
			gui.Label(659, 88, 181, 45, "RUNS", 30, Color.white);
			gui.Label(774, 88, 181, 45, "BALLS", 30, Color.white);

			if(selectBatsman)
			{
				// The opponent's openers are always the first two rows, and their plates are
				// placed at firstRowY+2 and firstRowY+32.
				BatsManIndex = 0;
				RunnerIndex = 1;
				BatsmanScript.SharedInstance.setBatsManDetailsObject();
				BatsMan_Selected_plate_y = firstRowY + (BatsManIndex*30) +2;
				Runner_Selected_plate_y = firstRowY + (RunnerIndex*30) +2;
				setGameStateAfter(GAME_STATE.INGAME,1.2f);
				selectBatsman = false;
			}
			gui.DrawTexture(70, (BatsMan_Selected_plate_y-10), 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			gui.Label(445, (BatsMan_Selected_plate_y-10-4), 115, 30, "STRIKER",21, Color.white , TextAnchor.MiddleCenter);
			gui.DrawTexture(70, (Runner_Selected_plate_y-10), 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NONSTRIKER_SELECTED);
			gui.Label(427, (Runner_Selected_plate_y-10-4), 150, 30, "NON STRIKER",21, Color.white , TextAnchor.MiddleCenter);

			for(int i=0;i<OpponentTeam.Count;i++)
			{
				gui.DrawTexture(68, firstRowY + 22 - 32 + (i*30), 817, 29, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_LINES);
				gui.Label(84,2+firstRowY - 18 + (i*30),296,43, OpponentTeam[i].Name + " ("+OpponentTeam[i].BatsmanTypeLabel+")" , 24, myDefaultColor);
				gui.Label(707,(3+firstRowY - 18 + (i*30)) - 2,221,43,"0", 24, myDefaultColor);
				gui.Label(821,(3+firstRowY - 18 + (i*30)) -2,221,43,"0", 24, myDefaultColor);
			}
		}
		else
		{
			if(selectBatsman)
			{
				BatsManIndex = 0;
				RunnerIndex = 1;
				BatsMan_Selected_plate_y = firstRowY + (BatsManIndex*30) +2;
				Runner_Selected_plate_y = firstRowY + (RunnerIndex*30) +2;
				selectBatsman = false;
				
			}
			if(UnityEngine.Screen.width == 2048)
			{
				gui.DrawTexture(2,12,88,67,IMAGE_TYPE.TEX_FLAG_IND + playerTeamIndex);
			}
			else	
			{
				gui.DrawTexture(2,12,88,67,IMAGE_TYPE.TEX_FLAG_IND + playerTeamIndex);
			}
			gui.BeginGroup(97,37,214,24,string.Empty);
			gui.DrawTexture(0,-24*playerTeamIndex,214,192,IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			gui.DrawTexture(327,17,195,57,IMAGE_TYPE.TEX_BATTING_TEXT);
			gui.Label(275, 88, 181, 45, "BATSMAN", 30, Color.white);
			gui.Label(659, 88, 181, 45, "RUNS", 30, Color.white);
			gui.Label(774, 88, 181, 45, "BALLS", 30, Color.white);
			gui.DrawTexture(70, (BatsMan_Selected_plate_y-10), 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			gui.Label(445, (BatsMan_Selected_plate_y-10-4), 115, 30, "STRIKER",21, Color.white , TextAnchor.MiddleCenter);
			gui.DrawTexture(70, (Runner_Selected_plate_y-10), 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NONSTRIKER_SELECTED);
			gui.Label(427, (Runner_Selected_plate_y-10-4), 150, 30, "NON STRIKER",21, Color.white , TextAnchor.MiddleCenter);
			for(int i=0;i<PlayerTeam.Count;i++)
			{
				gui.DrawTexture(68, firstRowY + 22 - 32 + (i*30), 817, 29, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_LINES);
				gui.Label(84,2+firstRowY - 18 + (i*30),296,43, PlayerTeam[i].Name + " ("+PlayerTeam[i].BatsmanTypeLabel+")" , 24, myDefaultColor);

				// selectOpener decides which role the next click sets. When it is true, a click on
				// any available row other than the non-striker's becomes the striker, and the flag
				// turns false. Otherwise a click on a row other than the striker's becomes the
				// non-striker, and the flag turns true. Example: striker 0 and non-striker 1 with
				// the flag true; clicking row 3 makes 3 the striker; then clicking row 0 makes 0
				// the non-striker.
				if(selectOpener && PlayerTeam[i].isAvailable && i != RunnerIndex && gui.Button(70,firstRowY -10+(i*30)-2,812,27,string.Empty,GUIStyle.none))
				{
					BatsMan_Selected_plate_y = firstRowY + (i*30);
					BatsManIndex = i;
					selectOpener = false;
				}
				else if(PlayerTeam[i].isAvailable && BatsManIndex != i && gui.Button(70,firstRowY -10+(i*30)-2,812,27,string.Empty,GUIStyle.none))
				{
					Runner_Selected_plate_y = firstRowY + (i*30);
					RunnerIndex = i;
					selectOpener = true;
				}
				gui.Label(707,(3+firstRowY - 18 + (i*30)) - 2,221,43,"0", 24, myDefaultColor);
				gui.Label(821,(3+firstRowY - 18 + (i*30)) -2,221,43,"0", 24, myDefaultColor);
			}
		}

		// These labels read InGamecontroller.SharedInstance without a null check, so it must exist
		// whenever this screen is drawn.
		gui.Label(120,484,400,100,"EXTRAS : "+InGamecontroller.SharedInstance.TotalGameExtras, 30,Color.white);
		gui.Label(423,484,400,100,"OVERS : "+InGamecontroller.SharedInstance.NoOfOversDone +"."+InGamecontroller.SharedInstance.goodBallCnt, 30,Color.white);
		gui.Label(733,484,400,100,"RUNS : "+InGamecontroller.SharedInstance.CurrentMatchRuns, 30,Color.white);
		// When the user is batting, PowerUpLogic runs and may set showpowerups, which opens the
		// power-up panel instead of starting play. When showpowerups is false, play starts with
		// the batsman entering the ground. On the opponent's side showpowerups is not touched
		// here, so its existing value decides.
		if(!isbackkey && gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false,null, string.Empty))
		{
			selectBatsman = true;
			if(PlayerPrefs.GetInt("isPlayerBatting")==1)
			{
				
				BatsmanScript.SharedInstance.setBatsManDetailsObject();
				PowerUpLogic();
				if(showpowerups)
				{
					ShowPowerUpPanel();
				}
			}
			stopAllCoroutine = false;
			StopAllCoroutines();
			if(!showpowerups)
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_ENTERING_GROUND);
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			}
		}
		if(isbackkey)
		{
			BackKey_PopUp();
		}
	}
	
	/// <summary>
	/// Shows an Android toast with a duration argument of 2 and clears both back flags, so each
	/// press produces one toast.
	/// </summary>
	public void BackKey_PopUp()
	{
		UnityAndroidExtras.instance.makeToast("Back key will not work on this screen",2);	
		isbackkey = false;
		gui.isBackKeyPressed = false;
	}

}
