using UnityEngine;
using GreedyGame.Runtime;
public partial class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Runs once per GUI pass while the quick-match setup screen is active. It draws the screen and
	/// handles the arrow and tile buttons in the same call, so a value changed by a click shows on
	/// the next pass. The continue button hands the choices to later screens through PlayerPrefs
	/// and the shared fields.
	/// </summary>
	void SelectTeam()
	{
		
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f,IMAGE_TYPE.TEX_COMMON_BG);
		
		//title and halfside boxes
		gui.DrawTexture(0.0f,10.0f,388.0f,56.0f,IMAGE_TYPE.TEX_QUICK_MATCH_TEXT);
		gui.DrawTexture(41.0f,109.0f,572.0f,402.0f,IMAGE_TYPE.TEX_SELECT_TEAM_BG);
		gui.DrawTexture(620.0f,109.0f,302.0f,402.0f,IMAGE_TYPE.TEX_SELECT_TEAM_OTHERSELCTION_BG);
		
		//player Team 
		gui.DrawTexture(215.0f,165.0f,223.0f,148.0f,IMAGE_TYPE.TEX_PLAYER_TEAM_INDIA + playerTeamIndex);
		if(gui.Button(132.0f,207.0f,48.0f,52.0f,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
		{
			// Stepping left skips the opponent's slot and wraps past 0. For example, with opponent
			// 7 and player 0: player becomes -1, which is below zero, so the loop starts at 7,
			// steps past the opponent to 6, and the player lands on 6.
			playerTeamIndex--;
			if(playerTeamIndex == opponentTeamIndex)
				playerTeamIndex--;
			// A second decrement above can also push the index below zero. For example, with
			// player 1 and opponent 0: the index goes 1→0, matches the opponent, and goes to -1.
			// It then wraps to 7.
			if(playerTeamIndex < 0)
			{
				int loopTemp = 7;
				while((loopTemp == opponentTeamIndex) && (loopTemp >=0))
				{
					loopTemp--;
				}
				playerTeamIndex = loopTemp;
			}
		}
		if(gui.Button(473.0f,207.0f,48.0f,52.0f,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
		{
			// This mirrors the left arrow. For example, with player 6 and opponent 7: the index
			// goes to 7, matches the opponent, and goes to 8. It then wraps to 0, or to 1 if the
			// opponent holds 0.
			playerTeamIndex++;
			if(playerTeamIndex == opponentTeamIndex)
				playerTeamIndex++;
			if(playerTeamIndex > 7)
			{
				int loopTemp = 0;
				while((loopTemp == opponentTeamIndex) && (loopTemp <=7))
				{
					loopTemp++;
				}
				playerTeamIndex = loopTemp;
			}
		}
		
		// Opponent Team 
		gui.DrawTexture(215.0f,360.0f,223.0f,148.0f,IMAGE_TYPE.TEX_PLAYER_TEAM_INDIA + opponentTeamIndex);
		
		if(gui.Button(132.0f,410.0f,48.0f,52.0f,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
		{
			// The opponent arrows use the same skip-and-wrap rule with the roles swapped, so the
			// two indices stay distinct and within 0 to 7.
			opponentTeamIndex--;
			if(opponentTeamIndex == playerTeamIndex)
				opponentTeamIndex--;
			if(opponentTeamIndex < 0)
			{
				int loopTemp = 7;
				while((loopTemp == playerTeamIndex) && (loopTemp >=0))
				{
					loopTemp--;
				}
				opponentTeamIndex = loopTemp;
			}
		}
		if(gui.Button(473.0f,410.0f,48.0f,52.0f,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
		{
			opponentTeamIndex++;
			if(playerTeamIndex == opponentTeamIndex)
				opponentTeamIndex++;
			
			if(opponentTeamIndex > 7)
			{
				int loopTemp = 0;
				while((loopTemp == playerTeamIndex) && (loopTemp <=7))
				{
					loopTemp++;
				}
				opponentTeamIndex = loopTemp;
			}
		}

		// The group is 69 px high and clips a 209-px-tall strip of ground names. Shifting the
		// strip up by 69 per index shows one name. For example, GroundIndex 2 draws it at y =
		// -138.
		gui.BeginGroup(661.0f,165.0f,221.0f,69.0f, string.Empty);
		gui.DrawTexture(0.0f,(-69)*GroundIndex,221.0f,209.0f,IMAGE_TYPE.TEX_GROUND_NAMES);
		gui.EndGroup();
		
		
		if(gui.Button(625.0f,182.0f,25.0f,38.0f,IMAGE_TYPE.BTN_OTHERSELCTION_GROUND_LEFT_ARROW_NORMAL,IMAGE_TYPE.BTN_OTHERSELCTION_GROUND_LEFT_ARROW_ACTIVE))
		{
			// The ground index wraps within 0 to 2, which matches the three 69-px bands the group
			// above can show.
			GroundIndex--;
			if(GroundIndex < 0)
			{
				GroundIndex = 2;
			}
		}
		if(gui.Button(891.0f,182.0f,25.0f,38.0f,IMAGE_TYPE.BTN_OTHERSELCTION_GROUND_RIGHT_ARROW_NORMAL,IMAGE_TYPE.BTN_OTHERSELCTION_GROUND_RIGHT_ARROW_ACTIVE))
		{
			GroundIndex++;
			if(GroundIndex > 2)
			{
				GroundIndex = 0;
			}
		}
		// These buttons have no label and GUIStyle.none, so they act only as hit areas. The switch
		// below draws the visible tile over the same rectangles. An OverIndex outside 0 to 3 would
		// leave the four tiles undrawn.
		if(gui.Button(628.0f,308.0f,66.0f,67.0f,string.Empty,GUIStyle.none)){
			OverIndex=0;
		}
		if(gui.Button(701.0f,308.0f,66.0f,67.0f,string.Empty,GUIStyle.none)){
			OverIndex=1;
		}
		if(gui.Button(774.0f,308.0f,66.0f,67.0f,string.Empty,GUIStyle.none)){
			OverIndex=2;
		}
		if(gui.Button(847.0f,308.0f,66.0f,67.0f,string.Empty,GUIStyle.none)){
			OverIndex=3;
		}
		
		switch(OverIndex){
			case 0:
				gui.DrawTexture(628.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_3_ACTIVE);
				gui.DrawTexture(701.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_5_NORMAL);
				gui.DrawTexture(774.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_10_NORMAL);
				gui.DrawTexture(847.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_20_NORMAL);
			break;
			case 1:
				gui.DrawTexture(628.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_3_NORMAL);
				gui.DrawTexture(701.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_5_ACTIVE);
				gui.DrawTexture(774.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_10_NORMAL);
				gui.DrawTexture(847.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_20_NORMAL);
			break;
			case 2:
				gui.DrawTexture(628.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_3_NORMAL);
				gui.DrawTexture(701.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_5_NORMAL);
				gui.DrawTexture(774.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_10_ACTIVE);
				gui.DrawTexture(847.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_20_NORMAL);
			break;
			case 3:
				gui.DrawTexture(628.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_3_NORMAL);
				gui.DrawTexture(701.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_5_NORMAL);
				gui.DrawTexture(774.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_10_NORMAL);
				gui.DrawTexture(847.0f,308.0f,66.0f,67.0f,IMAGE_TYPE.BTN_OVERS_20_ACTIVE);
			break;
			
		}
		// The difficulty tiles use the same pattern as the overs tiles: invisible hit areas, then
		// a switch that draws the active image for DifficultyIndex 0 to 2.
		if(gui.Button(627.0f,437.0f,93.0f,57.0f,string.Empty,GUIStyle.none)){
			DifficultyIndex=0;
		}
		if(gui.Button(724.0f,437.0f,93.0f,57.0f,string.Empty,GUIStyle.none)){
			DifficultyIndex=1;
		}
		if(gui.Button(822.0f,437.0f,93.0f,57.0f,string.Empty,GUIStyle.none)){
			DifficultyIndex=2;
		}
		
		switch(DifficultyIndex){
			case 0:
				gui.DrawTexture(627.0f,437.0f,93.0f,57.0f,IMAGE_TYPE.BTN_OVERS_EASY_ACTIVE);
				gui.DrawTexture(724.0f,437.0f,93.0f,57.0f,IMAGE_TYPE.BTN_OVERS_MEDIUM_NORMAL);
				gui.DrawTexture(822.0f,437.0f,93.0f,57.0f,IMAGE_TYPE.BTN_OVERS_HARD_NORMAL);
			break;
			case 1:
				gui.DrawTexture(627.0f,437.0f,93.0f,57.0f,IMAGE_TYPE.BTN_OVERS_EASY_NORMAL);
				gui.DrawTexture(724.0f,437.0f,93.0f,57.0f,IMAGE_TYPE.BTN_OVERS_MEDIUM_ACTIVE);
				gui.DrawTexture(822.0f,437.0f,93.0f,57.0f,IMAGE_TYPE.BTN_OVERS_HARD_NORMAL);
			break;
			case 2:
				gui.DrawTexture(627.0f,437.0f,93.0f,57.0f,IMAGE_TYPE.BTN_OVERS_EASY_NORMAL);
				gui.DrawTexture(724.0f,437.0f,93.0f,57.0f,IMAGE_TYPE.BTN_OVERS_MEDIUM_NORMAL);
				gui.DrawTexture(822.0f,437.0f,93.0f,57.0f,IMAGE_TYPE.BTN_OVERS_HARD_ACTIVE);
			break;
			
			
		}
		
		
		// Both back flags are cleared so that the same key press is not handled again by the main
		// menu on a later pass.
		if(gui.Button(5.0f,551.0f,86.0f,87.0f,IMAGE_TYPE.BTN_BACK_NORMAL,IMAGE_TYPE.BTN_BACK_ACTIVE)|| gui.isBackKeyPressed)
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			gui.isBackKeyPressed = false;
			isbackkey=false;
		}

		if(gui.Button(872.0f,551.0f,84.0f,86.0f,IMAGE_TYPE.BTN_CONTINUE_NORMAL,IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
		{
			// OverIndex picks entries from both overs and OversLimit, so the two arrays must stay
			// aligned with the four tiles.
			PlayerPrefs.SetInt("playerTeamIndex",playerTeamIndex);
			PlayerPrefs.SetInt("opponentTeamIndex",opponentTeamIndex);
			PlayerTeam=GetTeamInfo(playerTeamIndex); 
			OpponentTeam=GetTeamInfo(opponentTeamIndex); 
			PlayerPrefs.SetInt("GroundIndex",GroundIndex);
			PlayerPrefs.SetInt("TotalOversToPlay",overs[OverIndex]);
			
			OverLimit=OversLimit[OverIndex];
			
			PlayerPrefs.SetInt("DifficultyIndex",DifficultyIndex);
			
			GameStates.SetCurrent_State_TO(GAME_STATE.PLAY_MODE);
		}
		

	}

	
	void OtherSelection()
	{
		
	}

	/// <summary>
	/// Picks the match mode. Each button writes a set of mutually exclusive PlayerPrefs flags,
	/// sends an analytics event built from the selections made on the team screen, switches to
	/// INGAME and loads the "InGame" scene.
	/// </summary>
	void Playmode()
	{
		//background
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f,IMAGE_TYPE.TEX_COMMON_BG);
		
		//title
		gui.DrawTexture(189.0f,110.0f,584.0f,423.0f,IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.DrawTexture(0.0f,10.0f,328.0f,56.0f,IMAGE_TYPE.TEX_PLAY_MODE_TEXT);
		gui.DrawTexture(308.0f,122.0f,344.0f,19.0f,IMAGE_TYPE.TEX_PLAYMODE_SELECT_TEXT);

		if(gui.Button(306.0f,206.0f,348.0f,76.0f,IMAGE_TYPE.BTN_BATTING_ONLY_NORMAL,IMAGE_TYPE.BTN_BATTING_ONLY_ACTIVE))
		{
			// TEAMS, Ground_indian, overs and Difficulty are indexed with the stored selections,
			// so each array must cover the ranges the team screen allows: teams 0 to 7, grounds 0
			// to 2, overs 0 to 3 and difficulty 0 to 2.
			RGAnalyticsManager.SendEvent("Match_Start", "Quick_Match", "Batting_only", PlayerPrefs.GetInt("TotalQuickMatch").ToString(), TEAMS[playerTeamIndex].ToString(), TEAMS[opponentTeamIndex].ToString(),  Ground_indian[GroundIndex].ToString(),overs[OverIndex].ToString(),Difficulty[DifficultyIndex], "", "", "", "", "");
			PlayerPrefs.SetInt("isBattingOnly", 1);
			PlayerPrefs.SetInt("isBowlingOnly", 0);
			PlayerPrefs.SetInt("isBattingBowling", 0);
			PlayerPrefs.SetInt("isPlayerBatting", 1);
			m_MatchResultEvent = true;
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			
			LoadLevel("InGame");
		}
		if(gui.Button(306.0f,300.0f,348.0f,76.0f,IMAGE_TYPE.BTN_BOWLING_ONLY_NORMAL,IMAGE_TYPE.BTN_BOWLING_ONLY_ACTIVE))
		{
			RGAnalyticsManager.SendEvent("Match_Start", "Quick_Match", "Bowling_only", PlayerPrefs.GetInt("TotalQuickMatch").ToString(), TEAMS[playerTeamIndex].ToString(), TEAMS[opponentTeamIndex].ToString(),  Ground_indian[GroundIndex].ToString(),overs[OverIndex].ToString(),Difficulty[DifficultyIndex], "", "", "", "", "");
			PlayerPrefs.SetInt("isPlayerBatting", 0);
			PlayerPrefs.SetInt("isBattingOnly", 0);
			PlayerPrefs.SetInt("isBowlingOnly", 1);
			PlayerPrefs.SetInt("isBattingBowling", 0);
			m_MatchResultEvent = true;
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			LoadLevel("InGame");
		}
		if(gui.Button(306.0f,394.0f,348.0f,76.0f,IMAGE_TYPE.BTN_BAT_BOWL_NORMAL,IMAGE_TYPE.BTN_BAT_BOWL_ACTIVE))
		{
			RGAnalyticsManager.SendEvent("Match_Start", "Quick_Match", "Bat_n_Bowl", PlayerPrefs.GetInt("TotalQuickMatch").ToString(), TEAMS[playerTeamIndex].ToString(), TEAMS[opponentTeamIndex].ToString(),  Ground_indian[GroundIndex].ToString(),overs[OverIndex].ToString(),Difficulty[DifficultyIndex], "", "", "", "", "");
			PlayerPrefs.SetInt("isBattingOnly", 0);
			PlayerPrefs.SetInt("isBowlingOnly", 0);
			PlayerPrefs.SetInt("isBattingBowling", 1);
			m_MatchResultEvent = true;
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			LoadLevel("InGame");
		}
		if(gui.Button(5.0f,551.0f,86.0f,87.0f,IMAGE_TYPE.BTN_BACK_NORMAL,IMAGE_TYPE.BTN_BACK_ACTIVE)|| gui.isBackKeyPressed)
		{
			// Unlike the team screen, back here returns to whichever state was recorded as
			// previous rather than to a fixed menu.
			GameStates.SetCurrent_State_TO(GameStates.previousState);
			gui.isBackKeyPressed = false;
			isbackkey=false;
		}

	}
	
	/// <summary>
	/// Runs during play. It offers pause only while the controller reports the HUD as visible, and
	/// otherwise drives the controller's per-pass update.
	/// </summary>
	void InGame()
	{

		if(InGamecontroller.SharedInstance!=null && InGamecontroller.SharedInstance.isDisplayHud)
		{
		  if(gui.Button(893.0f,10.0f,61.0f,60.0f,IMAGE_TYPE.BTN_PAUSE_NORMAL,IMAGE_TYPE.BTN_PAUSE_ACTIVE)|| gui.isBackKeyPressed)
		 	{
				// Stopping time and returning at once means UpdateState is skipped on the pass
				// that opens the pause menu.
				Time.timeScale=0f;
		   
		  		GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
				gui.isBackKeyPressed = false;
				isbackkey=false;
				return;
		  	}
		}
		if(InGamecontroller.SharedInstance!=null)
		{
			// If play resumes with time still stopped, for example after the pause menu hands
			// control back, the time scale is restored before the controller updates.
			if (Time.timeScale == 0)
			{
				Time.timeScale = 1;
			}
			InGamecontroller.SharedInstance.UpdateState();
		}

	}

	/// <summary>
	/// Drawn on top of the group table while Tournament_PopUp_Flag is set. The flag is cleared by
	/// either answer, which gives the table's own back and continue buttons control again.
	/// </summary>
	void Tournament_PopUp()
	{
		
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f,IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(206.0f,119.0f,547.0f,423.0f,IMAGE_TYPE.TEX_COMMON_FRAME_BG);
		gui.Label(245.0f,225.0f,479.0f,250.0f,"Do you want to continue with same team?",36,Color.black,TextAnchor.UpperCenter);
		
		// While the back-key dialog is open, the yes and no buttons are not evaluated, so only
		// that dialog reacts to input.
		if(isbackkey ==false && gui.Button(323.0f,391.0f,124.0f,55.0f,IMAGE_TYPE.BTN_YES_NORMAL,IMAGE_TYPE.BTN_YES_ACTIVE))
		{
			isPlayingTournament=true;
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);
			Tournament_PopUp_Flag=false;
			setTournamentParameters();
			// A round index below 3 still belongs to the group stage. From 3 onward the flow goes
			// straight to the team match screen.
			if(SharedInstance.playerTournamentRoundIndex<3)
				GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
			else
				GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);

		}
		if(isbackkey ==false && gui.Button(514.0f,391.0f,124.0f,55.0f,IMAGE_TYPE.BTN_NO_NORMAL,IMAGE_TYPE.BTN_NO_ACTIVE))
		{
			isPlayingTournament=true;
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",0);
			Tournament_PopUp_Flag=false;
			GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
		}

		if(isbackkey)
		BackKey_PopUp();

	}
	/// <summary>
	/// Chooses the player's tournament team. The arrows wrap within 0 to 7 and, unlike the
	/// quick-match screen, have no opponent slot to skip.
	/// </summary>
	void SelectTeamTour()
	{
		//background
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f,IMAGE_TYPE.TEX_COMMON_BG);
		
		gui.DrawTexture(185f,104f,590f,433f,IMAGE_TYPE.TEX_TOURNAMENT_SELECT_TEAM_BG);
		gui.DrawTexture(0.0f,10.0f,288.0f,56.0f,IMAGE_TYPE.TEX_TOURNAMENT_MYTEAM);	
		gui.DrawTexture(348.0f,112.0f,263.0f,19.0f,IMAGE_TYPE.TEX_SELECT_YOUR_TEAM);
		//selected team box
		gui.DrawTexture(284f,168f,388f,292f,IMAGE_TYPE.TEX_TOURNAMENT_TEAM_INDIA + TournamentplayerTeamIndex);
			
		//left arrow
		if(gui.Button(236.0f,295.0f,48.0f,52.0f,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
		{
			if(TournamentplayerTeamIndex == 0)
				TournamentplayerTeamIndex= 7;
			else
				TournamentplayerTeamIndex--;
		}
		//Right arrow.
		if(gui.Button(676f,295f,48f,52f,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
		{
			if(TournamentplayerTeamIndex == 7)
				TournamentplayerTeamIndex = 0;
			else
				TournamentplayerTeamIndex++;
		}
		
		//back
		if(gui.Button(5.0f,551.0f,86.0f,87.0f,IMAGE_TYPE.BTN_BACK_NORMAL,IMAGE_TYPE.BTN_BACK_ACTIVE)|| gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			isbackkey=false;
			isPlayingTournament=false;
			resetTournament();
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
		
		//continue
		if(gui.Button(872.0f,551.0f,84.0f,86.0f,IMAGE_TYPE.BTN_CONTINUE_NORMAL,IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
		{
			// The tournament is reset before the unlock check. This ensures the semifinal jump and
			// setTournamentParameters start from fresh state.
			resetTournament();
			isPlayingTournament=true;
			
			if(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
			{	
				// The jump is applied before setTournamentParameters, so the parameters are
				// derived from the semifinal position.
				setJumpToSemiFinal_From_Menu();
				setTournamentParameters();
				GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
			}
			else
			{
				setTournamentParameters();
				GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
			}
		}
	}
	
	/// <summary>
	/// The table is 4 by 4, matching the four rows and four value columns drawn in
	/// GroupsPointTable.
	/// </summary>
	void ResetGroupsPointTable()
	{
		for(int i=0;i<4;i++){
			for(int j=0;j<4;j++){
				GroupTable[i,j]=0;
			}
		}
	}
	void saveGroupTable()
	{
		for(int i=0;i<4;i++){
			for(int j=0;j<4;j++){
				// The keys take the form "GroupTable{i}_{j}_". For example, row 2 and column 3 is
				// saved under "GroupTable2_3_". getGroupTableData reads the same keys, so both
				// formats must change together.
				string TempKey= "GroupTable" + i + "_" + j + "_";
				PlayerPrefs.SetInt(TempKey,GroupTable[i,j]);
			}
		}
	}
	void getGroupTableData()
	{
		for(int i=0;i<4;i++){
			for(int j=0;j<4;j++){
				string TempKey= "GroupTable" + i + "_" + j + "_";
				// PlayerPrefs.GetInt returns 0 for a key that was never saved, so loading before
				// any save gives an all-zero table.
				GroupTable[i,j]=PlayerPrefs.GetInt(TempKey);
			}
		}
	}

	/// <summary>
	/// Draws the group standings. The player's group picks the header and the name rows, the
	/// selection bar and star mark the player's row, and the tournament popup is overlaid when
	/// flagged.
	/// </summary>
	void GroupsPointTable()
	{
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f,IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(55.0f,120.0f,844.0f,386.0f,IMAGE_TYPE.TEX_TOURNAMENT_GROUP);
		
		gui.DrawTexture(0.0f,10.0f,509.0f,57.0f,IMAGE_TYPE.TEX_GROUPSTANDING_TEXT);
		if(isPlayerInGroupA)
		{
			gui.DrawTexture(386.0f,128.0f,137.0f,22.0f,IMAGE_TYPE.TEX_GROUP_A_TEXT);
			gui.DrawTexture(67.0f,205+groupRowHeight*playerTeamGroupIndex,347.0f,67.0f,IMAGE_TYPE.TEX_GROUPSTANDING_SELECTION);
			for(int i=0;i<4;i++)
			{
				gui.BeginGroup(95.0f,groupANameOffset-94+groupRowHeight*i,214,24,"0");
					// The name texture is 192 px high and holds eight 24-px bands. The 24-px group
					// shows one band, chosen by shifting the texture up by i*24. For example, i =
					// 2 draws it at y = -48, which shows the third band.
					gui.DrawTexture(0.0f,(0-(i*24)),214,192, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN_POINTTABLE);
				gui.EndGroup();
			}
		}
		else
		{
			gui.DrawTexture(386.0f,128.0f,137.0f,22.0f,IMAGE_TYPE.TEX_GROUP_B_TEXT);
			gui.DrawTexture(67.0f,205+groupRowHeight*playerTeamGroupIndex,347.0f,67.0f,IMAGE_TYPE.TEX_GROUPSTANDING_SELECTION);
			// Group B uses i = 4 to 7, so the strip offsets select the fifth to eighth bands. The
			// groupBNameOffset term has to offset the larger i in the vertical position.
			for(int i=4;i<8;i++)
			{
				gui.BeginGroup(95.0f,groupBNameOffset-94+groupRowHeight*i,214,24,"0");
				gui.DrawTexture(0.0f,(0-(i*24)),214,192, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN_POINTTABLE);
				gui.EndGroup();
			}
		}
		for(int i=0;i<4;i++)
		{
			for(int j=0;j<4;j++)
			{
				// Each cell is placed on a grid of 117-px columns and 73-px rows. For example, row
				// 1 and column 2 is drawn at (700, 283).
				gui.Label(466+j*117,210+i*73,118,50,""+GroupTable[i,j],36,myDefaultColor);
			}
		}

		// Astrix supplies a per-team horizontal nudge for the star, indexed by the tournament
		// team, so it needs eight entries.
		gui.DrawTexture(58+ Astrix[TournamentplayerTeamIndex],223+groupRowHeight*playerTeamGroupIndex,13,10,IMAGE_TYPE.TEX_TOURNAMENT_GROUP_STAR);

		
		if(Tournament_PopUp_Flag)
		Tournament_PopUp();
		
		// The flag is tested first, so the back and continue buttons are not even drawn while the
		// popup is showing.
		if( (Tournament_PopUp_Flag==false) && (gui.Button(5.0f,551.0f,86.0f,87.0f,IMAGE_TYPE.BTN_BACK_NORMAL,IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed) )
		{
			gui.isBackKeyPressed = false;
			isbackkey=false;
			isPlayingTournament=false;
			// A stored 0 means the player chose a new team, so back returns to tournament team
			// selection. Otherwise it goes to the main menu and reloads the "MainMenu" scene.
			if(PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen")==0)
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
			else{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				Application.LoadLevel("MainMenu");
			}
		}
		
		if( ( Tournament_PopUp_Flag==false) && ( gui.Button(872.0f,551.0f,84.0f,86.0f,IMAGE_TYPE.BTN_CONTINUE_NORMAL,IMAGE_TYPE.BTN_CONTINUE_ACTIVE) ))
		{
			isPlayingTournament=true;
			PlayerPrefs.SetInt("isBattingOnly",0);
			PlayerPrefs.SetInt("isBowlingOnly",0);
			PlayerPrefs.SetInt("isBattingBowling",1);


			// The tournament indices are copied into the quick-match index fields because
			// GetTeamInfo and the later match screens read those fields.
			playerTeamIndex=TournamentplayerTeamIndex;
			opponentTeamIndex= TournamentOpponentTeamIndex;

			PlayerTeam=GetTeamInfo(playerTeamIndex); 
			OpponentTeam=GetTeamInfo(opponentTeamIndex); 

			GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);

		}

		
	}
}
