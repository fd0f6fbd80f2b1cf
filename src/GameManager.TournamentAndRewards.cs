/*
 * Runs the tournament flow, the rewarded-ad rewards and match-result analytics for the game
 * manager, keeping most progress in PlayerPrefs so it survives scene loads.
 * setTournamentParameters reads the saved round, works out the player's group and calls
 * GetTournamentOpponentTeam, which picks the opponent and ground for rounds 0–2 (group stage), 3
 * (semi-final) or 4 (final). After a group match, setGroupTablePoints updates and saves the group
 * table. Finished video ads come in through OnRewardAdCompletion or OnVMaxVideoGratified, which
 * either add coins or call GiveFreePowerUps to unlock a random power-up and resume the match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZalreLia.AdMediation;
using ZalreLia.Utilities;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Chooses the ad path. AdInit starts AdMob only for ADMOB and logs an analytics event for
    /// ADMOFI. Any value other than NONE lets PowerUpLogic offer video power-ups.
    /// </summary>
    public enum AdType{
		NONE,
		ADMOB,
		ADMOFI,
		VMAX
	}

	/// <summary>
	/// Drawn on the 960x640 GUI layout. OK, or a back-key press, leaves the tournament: it clears
	/// the saved tournament progress and reloads the MainMenu scene.
	/// </summary>
	private void Tournament_Lose_PopUp()
	{
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(192, 120, 568, 386, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(278, 182, 405, 150, "You are not qualified for next round", 36,myDefaultColor ,TextAnchor.MiddleCenter);
		
		// By operator precedence this reads (!isbackkey && OK pressed) || isBackKeyPressed, so a
		// pending back key closes the popup even while the OK button is disabled.
		if(!isbackkey && gui.Button(425, 350, 121, 67, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, string.Empty) || gui.isBackKeyPressed)
		{

			gui.isBackKeyPressed = false;
			isbackkey = false;
			TournamentLoseFlag  = false;
			resetTournament();
			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
			Application.LoadLevel("MainMenu");
		}
		// While the back-key flag is set, the back-key popup is drawn on top of the lose popup.
		if(isbackkey && TournamentLoseFlag) {
			BackKey_PopUp();
		}
	}
    /// <summary>
    /// Column 0 counts wins, 1 losses, 2 draws and 3 points, at 2 per win and 1 per draw. The
    /// player's match is applied to both teams, then the two other group teams get a simulated
    /// result before the table is saved.
    /// </summary>
    private void setGroupTablePoints()
    {
        //add player team winning points to player team group
        //if lose then no points

        if (isPlayerTeamWin)
        {
            GroupTable[playerTeamGroupIndex, 0]++;
            GroupTable[playerTeamGroupIndex, 3] += 2;
            GroupTable[opponentTeamGroupindex, 1]++;
        }

        else if (isMatchDraw)
        {
            GroupTable[playerTeamGroupIndex, 2]++;
            GroupTable[opponentTeamGroupindex, 2]++;
            GroupTable[playerTeamGroupIndex, 3]++;
            GroupTable[opponentTeamGroupindex, 3]++;
        }
        else if (!isPlayerTeamWin)
        {
            GroupTable[playerTeamGroupIndex, 1]++;
            GroupTable[opponentTeamGroupindex, 0]++;
            GroupTable[opponentTeamGroupindex, 3] += 2;
        }
        // Range(0, 100) returns 0–99, so this is a 60% chance. Even then the other team only wins
        // if the 2 points keep it at or below the player's total. Example: player on 4, other team
        // on 2 gives 4 <= 4, so it wins and ties at 4; other team on 4 gives 6 > 4, so it loses.
        if (UnityEngine.Random.Range(0, 100) < 60)//as other teams are most probaly win let it win
        {
            if (GroupTable[otherGroupTeam_1, 3] + 2 <= GroupTable[playerTeamGroupIndex, 3])
            {
                GroupTable[otherGroupTeam_1, 0]++;
                GroupTable[otherGroupTeam_1, 3] += 2;
            }
            else
            {
                GroupTable[otherGroupTeam_1, 1]++;
            }
        }
        else
        {
            GroupTable[otherGroupTeam_1, 1]++;
        }
        if (UnityEngine.Random.Range(0, 100) < 60)  //as other teams are most probaly win let it win
        {
            if (GroupTable[otherGroupTeam_2, 3] + 2 <= GroupTable[playerTeamGroupIndex, 3])
            {
                GroupTable[otherGroupTeam_2, 0]++;
                GroupTable[otherGroupTeam_2, 3] += 2;
            }
            else
            {
                GroupTable[otherGroupTeam_2, 1]++;
            }
        }
        else
        {
            GroupTable[otherGroupTeam_2, 1]++;
        }

        saveGroupTable();
    }
    /// <summary>
    /// Each team has three '#'-separated strings (names, batting hands, bowling types) that line up
    /// by position. The name list sets the player count, so the other two need at least as many
    /// entries.
    /// </summary>
    private List<Player_Details> GetTeamInfo(int TeamIndex)
    {
        List<Player_Details> p_info = new List<Player_Details>();
        char[] delim = { '#' };
        string temp = Team[(string)TEAMS[TeamIndex]];
        string[] _players = temp.Split(delim);
        temp = BatsMan_Type[(string)TEAMS[TeamIndex]];
        string[] _bats = temp.Split(delim);
        temp = Bowler_Bowling_Type[(string)TEAMS[TeamIndex]];
        string[] _bowling_type = temp.Split(delim);
        for (int i = 0; i < _players.Length; i++)
        {
            Player_Details p = new Player_Details();
            p.PlayerId = i;
            p.Name = _players[i];
            p.BatsmanTypeLabel = _bats[i];
            // Only "RH" maps to right-handed; any other label becomes left-handed.
            p.batsManType = p.BatsmanTypeLabel.Equals("RH") ? BATSMAN_TYPE.RIGHT_HAND : BATSMAN_TYPE.LEFT_HAND;
            p.BowlerBowlingTypeLabel = _bowling_type[i];
            // A bowling label that is none of the three cases leaves BowlerBowlingType at its
            // default value.
            switch (_bowling_type[i])
            {
                case "Fast":
                    p.BowlerBowlingType = BOWLER_TYPE.FAST_BOWLER;
                    break;
                case "Medium Fast":
                    p.BowlerBowlingType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
                    break;
                case "Spin":
                    p.BowlerBowlingType = BOWLER_TYPE.SPIN_BOWLER;
                    break;
            }
            p_info.Add(p);
        }
        return p_info;
    }

    /// <summary>
    /// Order matters here. The saved round index must be loaded and isPlayerInGroupA set before
    /// GetTournamentOpponentTeam runs, because it reads both. GroundIndex is saved afterwards
    /// because that call sets TourGroundIndex.
    /// </summary>
    public void setTournamentParameters(){
        playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
        playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");
        PlayerPrefs.SetInt("TournamentplayerTeamIndex",TournamentplayerTeamIndex );
        if (Group_A.Contains(TEAMS[TournamentplayerTeamIndex]))
        {
            isPlayerInGroupA = true;
            // Stores 0 when the player is in group A and 1 when in group B.
            PlayerPrefs.SetInt("isPlayerInGroupA", 0);
            playerTeamGroupIndex = Group_A.IndexOf(TEAMS[TournamentplayerTeamIndex]);
        }
        else
        {
            isPlayerInGroupA = false;
            PlayerPrefs.SetInt("isPlayerInGroupA", 1);
            playerTeamGroupIndex = Group_B.IndexOf(TEAMS[TournamentplayerTeamIndex]);
        }
        TournamentOpponentTeamIndex = GetTournamentOpponentTeam((string)TEAMS[TournamentplayerTeamIndex]);
        PlayerPrefs.SetInt("GroundIndex", TourGroundIndex);
        PlayerPrefs.SetInt("TournamentOppenentTeamIndex", TournamentOpponentTeamIndex);
    }
    /// <summary>
    /// Returns the opponent's index in TEAMS for the current round. Semi-final and final opponents
    /// come from the other group's list and are drawn once, then kept in PlayerPrefs so a reload
    /// gives the same team. Past round 4 the tournament is reset and 0 is returned.
    /// </summary>
    private int GetTournamentOpponentTeam(string Player)
    {
        updatePlayerTournamentRoundIndex = true;
        ArrayList _qualifiedTeams = isPlayerInGroupA == true ? Group_B : Group_A;

        if (playerTournamentRoundIndex <= 2)
        {
            // The match string holds the three group opponents in entries 0–2 and their grounds in
            // entries 3–5, so round r plays entry r at ground entry r+3.
            string[] Match_teams = Matches[Player].Split(new char[] { '#' });
            TourGroundIndex = GROUND.IndexOf(Match_teams[playerTournamentRoundIndex + 3]);
            ArrayList _groupteams = isPlayerInGroupA == true ? Group_A : Group_B;
            opponentTeamGroupindex = _groupteams.IndexOf(Match_teams[playerTournamentRoundIndex]);
            // The two group teams not playing the player this round become the pair that
            // setGroupTablePoints simulates. Example: in round 1 the player meets entry 1, so
            // entries 2 and 0 are the others.
            switch (playerTournamentRoundIndex)
            {
                case 0:
                    otherGroupTeam_1 = _groupteams.IndexOf(Match_teams[1]);
                    otherGroupTeam_2 = _groupteams.IndexOf(Match_teams[2]);
                    break;
                case 1:
                    otherGroupTeam_1 = _groupteams.IndexOf(Match_teams[2]);
                    otherGroupTeam_2 = _groupteams.IndexOf(Match_teams[0]);
                    break;
                case 2:
                    otherGroupTeam_1 = _groupteams.IndexOf(Match_teams[0]);
                    otherGroupTeam_2 = _groupteams.IndexOf(Match_teams[1]);
                    break;
            }

            // Clearing both knockout picks during the group stage forces a fresh draw when round 3
            // and round 4 begin.
            PlayerPrefs.SetInt("SemiFinalTeamIndex", -1);
            PlayerPrefs.SetInt("FinalTeamIndex", -1);
            return TEAMS.IndexOf(Match_teams[playerTournamentRoundIndex]);

        }
        else if (playerTournamentRoundIndex == 3)
        {
            if (PlayerPrefs.GetInt("SemiFinalTeamIndex") == -1)
            {
                // Range(0, 100) <= 50 is true for 51 of the 100 values, so the first half
                // (positions 0–1) is picked slightly more often than the second half (2–3).
                if (UnityEngine.Random.Range(0, 100) <= 50)
                {
                    selectFromPart1(_qualifiedTeams);
                }
                else
                {
                    selectFromPart2(_qualifiedTeams);
                }
                // Semi-final opponents from positions 0–1 play on ground 0 and those from
                // positions 2–3 on ground 2.
                if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
                {
                    TourGroundIndex = 0;
                }
                else
                {
                    TourGroundIndex = 2;
                }

                return TEAMS.IndexOf(_qualifiedTeams[PlayerPrefs.GetInt("SemiFinalTeamIndex")]);
            }
            else
            {
                if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
                {
                    TourGroundIndex = 0;
                }
                else
                {
                    TourGroundIndex = 2;
                }
                return TEAMS.IndexOf(_qualifiedTeams[PlayerPrefs.GetInt("SemiFinalTeamIndex")]);

            }
        }
        else if (playerTournamentRoundIndex == 4)
        {
            TourGroundIndex = 1;
            if (PlayerPrefs.GetInt("FinalTeamIndex") == -1)
            {
                // The final opponent comes from the half of the other group that did not supply
                // the semi-final opponent. A semi-final pick of 1 gives a final pick of 2 or 3,
                // and a pick of 3 gives 0 or 1.
                if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
                {
                    selectFromFinalPart2();
                }
                else
                {
                    SelectFromFinalPart1();
                }
                return TEAMS.IndexOf(_qualifiedTeams[PlayerPrefs.GetInt("FinalTeamIndex")]);
            }

            return TEAMS.IndexOf(_qualifiedTeams[PlayerPrefs.GetInt("FinalTeamIndex")]);
        }
        else
        {
            resetTournament();
        }

        return 0;

    }
    /// <summary>
    /// Puts the saved tournament back at round 0 with no wins and no knockout picks, clears the
    /// in-memory counters, then zeroes and saves the group table.
    /// </summary>
    private void resetTournament()
    {
        PlayerPrefs.SetInt("TournamentplayerTeamIndex", 0);
        PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
        PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
        PlayerPrefs.SetInt("SemiFinalTeamIndex", -1);
        PlayerPrefs.SetInt("FinalTeamIndex", -1);
        PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
        PlayerPrefs.SetInt("playerTournamentWinCount", 0);
        playerTournamentWinCount = 0;
        playerTournamentRoundIndex = 0;

        ResetGroupsPointTable();
        saveGroupTable();
    }
    /// <summary>
    /// Writes position 0 or 1 to SemiFinalTeamIndex, with 0 on 51 of 100 rolls. The group argument
    /// is not read.
    /// </summary>
    private void selectFromPart1(ArrayList Group)
    {
        //0 or 1
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 0);

        }
        else
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 1);

        }
    }
    private void selectFromPart2(ArrayList Group)
    {
        //2 or 3
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 2);

        }
        else
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 3);

        }
    }
    /// <summary>
    /// Writes position 0 or 1 to FinalTeamIndex, with 0 on 51 of 100 rolls.
    /// </summary>
    private void SelectFromFinalPart1()
    {
        //0 or 1
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 0);

        }
        else
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 1);

        }
    }
    /// <summary>
    /// Writes position 2 or 3 to FinalTeamIndex, with 2 on 51 of 100 rolls.
    /// </summary>
    private void selectFromFinalPart2()
    {
        //2 or 3
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 2);

        }
        else
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 3);

        }
    }

    /// <summary>
    /// The saved total grows by each award, while the in-game controller, if present, gets only
    /// this award for display.
    /// </summary>
    public void updateTotalcoinsEarned(int coinsEarned)
    {
        TotalCoinsEarned += coinsEarned;
        PlayerPrefs.SetInt("TotalCoinsEarned", TotalCoinsEarned);

        if (InGamecontroller.SharedInstance != null)
        {
            InGamecontroller.SharedInstance.CurrentCoinsEarned = coinsEarned;
        }
    }

    public void AdInit()
	{
        if (m_CurrentAdtype == AdType.ADMOB)
            AdmobManager.Init(AdmobManager.CarrierType.GOOGLE_PLAY_STORE);
        else if (m_CurrentAdtype == AdType.ADMOFI)
            Analytics.FlurryAndroid.LogEvent("START");
	}
    private void GoToAchievementPage()
    {
        GameStates.SetCurrent_State_TO(GAME_STATE.ACHIEVEMENTS);
    }

    /// <summary>
    /// Unlike the tournament lose popup, this only changes the game state and does not reload a
    /// scene.
    /// </summary>
    private void NoInternetPopUp()
	{
		gui.DrawTexture(0,0,960,640,IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(192, 120, 568, 386, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(375, 225, 350, 150, "No Internet Connection", 26, myDefaultColor); 
	
		if(gui.Button(425, 350, 121, 67, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, string.Empty) || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			isbackkey = false;
			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
		}
	}
    /// <summary>
    /// Sends at most one event per arming of m_MatchResultEvent, because the flag is cleared
    /// whether or not an event was sent. Mode stays empty if no play-mode flag is set.
    /// </summary>
    private void RegisterMatchResultEvent(bool tournament, bool win)
    {
        
        if (m_MatchResultEvent)
        {
            string Mode = string.Empty;

            if (isBattingOnly)
                Mode = "Batting_only";
            else if (isBowlingOnly)
                Mode = "Bowling_Only";
            else if (isBattingBowling)
                Mode = "Bat_n_Bowl";

            string match_type;
            string result;
            // Nine rewards in three run-rate bands per difficulty, indexed as difficulty*3 + band;
            // the index stays in range for DifficultyIndex 0–2. Example: difficulty 1 at run rate
            // 7 gives index 4, so 300 points.
            int[] points_reward = { 150, 175, 200, 250, 300, 350, 400, 450, 500 };
            int points=0;
            if (InGamecontroller.SharedInstance.RunRate <= 5)
            {
                points = points_reward[((PlayerPrefs.GetInt("DifficultyIndex")) * 3)+0];
            }
            else if (InGamecontroller.SharedInstance.RunRate > 5 && InGamecontroller.SharedInstance.RunRate <= 10)
            {
                points = points_reward[((PlayerPrefs.GetInt("DifficultyIndex")) * 3) + 1];
            }
            else if (InGamecontroller.SharedInstance.RunRate > 10)
            {
                points = points_reward[((PlayerPrefs.GetInt("DifficultyIndex"))  * 3) + 2];
            }

            if (win == true)
                result = "Win";
            else
                result = "Lose";

            if (tournament == true)
            {
                match_type = "tournament";
                if (win == true)
                {
                    // Tournament events always report Bat_n_Bowl as the mode, and only wins carry
                    // the points and the saved coin total.
                    RGAnalyticsManager.SendEvent("Match_Result", match_type, "Bat_n_Bowl", string.Empty, TEAMS[TournamentplayerTeamIndex].ToString(), TEAMS[TournamentOpponentTeamIndex].ToString(), Ground_indian[TourGroundIndex].ToString(), overs[OverIndex].ToString(), Difficulty[DifficultyIndex], result, "source", 1.ToString(), points.ToString(), PlayerPrefs.GetInt("TotalCoinsEarned").ToString());
                }
                else
                    RGAnalyticsManager.SendEvent("Match_Result", match_type, "Bat_n_Bowl", string.Empty, TEAMS[TournamentplayerTeamIndex].ToString(), TEAMS[TournamentOpponentTeamIndex].ToString(), Ground_indian[TourGroundIndex].ToString(), overs[OverIndex].ToString(), Difficulty[DifficultyIndex], result, string.Empty, string.Empty, string.Empty, string.Empty);
                    

            }
            else
            {
                match_type = "Quick_Match";
                if (win == true)
                {
                    RGAnalyticsManager.SendEvent("Match_Result", match_type, Mode, PlayerPrefs.GetInt("TotalQuickMatch").ToString(), TEAMS[playerTeamIndex].ToString(), TEAMS[opponentTeamIndex].ToString(), Ground_indian[GroundIndex].ToString(), overs[OverIndex].ToString(), Difficulty[DifficultyIndex], result, "source", 1.ToString(), points.ToString(), PlayerPrefs.GetInt("TotalCoinsEarned").ToString());
                }
                else
                    RGAnalyticsManager.SendEvent("Match_Result", match_type, Mode, PlayerPrefs.GetInt("TotalQuickMatch").ToString(), TEAMS[playerTeamIndex].ToString(), TEAMS[opponentTeamIndex].ToString(), Ground_indian[GroundIndex].ToString(), overs[OverIndex].ToString(), Difficulty[DifficultyIndex], result, string.Empty, string.Empty, string.Empty, string.Empty);
                   
            }
        }

        m_MatchResultEvent = false;
    }
    /// <summary>
    /// Both branches give the same result: the power-up offer is shown whenever ads are enabled and
    /// a "Power_UP" video is ready. The batting check only changes the log text.
    /// </summary>
    void PowerUpLogic()
    {
        showpowerups = false;
        if (m_CurrentAdtype != AdType.NONE && RGAdMediationManager.IsVideoAdAvailable("Power_UP"))
        {
            if (PlayerPrefs.GetInt("isPlayerBatting") == 1)
            {
                Debug.Log("### PowerUpLogic am bating");
                Debug.Log("### PowerUpLogic first time");
                showpowerups = true;
            }
            else
            {
                Debug.Log("### PowerUpLogic am bowling");
                Debug.Log("### PowerUpLogic first time");
                showpowerups = true;
            }
        }
        
    }
    /// <summary>
    /// Opens the store on the batting or the bowling tab, matching the saved batting flag. Only the
    /// bowling branch clears the other tab flag.
    /// </summary>
    void ShowPowerUpPanel()
    {
        if (PlayerPrefs.GetInt("isPlayerBatting") == 1)
        {
            Store_Batting_Tab = true;
        }
        else
        {
            Store_Batting_Tab = false;
            Store_Bowling_Tab = true;
        }
        store_popup_success = false;
        GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
    }
    /// <summary>
    /// A coins tap takes priority over a pending power-up offer. int.Parse throws if the reward
    /// string is not a whole number.
    /// </summary>
    public void OnVMaxVideoGratified(string reward) {
        if(FreeCoinsTap){
            updateTotalcoinsEarned(int.Parse(reward));
        }else if(showpowerups){
            GiveFreePowerUps();
        }
    }
    /// <summary>
    /// Batting players get a random store item 0–3 and re-enter at the batsman-entering state.
    /// Bowlers get item 4–6 (Range's upper bound is exclusive) and re-enter at the pitch view. Both
    /// clear showpowerups so the reward is not offered again.
    /// </summary>
    public void GiveFreePowerUps()
    {
        string Gamemode;
        if (isPlayingTournament == true)

            Gamemode = "Tournament";
        else
            Gamemode = "QuickMatch";

        string Mode = string.Empty;

        if (isBattingOnly)
            Mode = "Batting_only";
        else if (isBowlingOnly)
            Mode = "Bowling_Only";
        else if (isBattingBowling)
            Mode = "Bat_n_Bowl";

        if (PlayerPrefs.GetInt("isPlayerBatting") == 1)
        {
            PlayerPrefs.SetInt("BatsmanPower", 1);
            int i = UnityEngine.Random.Range(0, 4);
            UnityAndroidExtras.instance.makeToast("FREE POWERUP " + store_Names[i] + " RECEIVED", (int)(SIZES.SMALL));
            PuchaseByCoins = false;
            PurchasePowerUp(i);
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_ENTERING_GROUND);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);

            RGAnalyticsManager.SendEvent("PreMatch_Ads", Gamemode, Mode, store_Names[i], string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }
        else
        {
            PlayerPrefs.SetInt("BowlerPower", 1);
            int i = UnityEngine.Random.Range(4, 7);
            UnityAndroidExtras.instance.makeToast("FREE POWERUP "+store_Names[i]+" RECEIVED", (int)(SIZES.SMALL));
            PuchaseByCoins = false;
            PurchasePowerUp(i);
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);

            RGAnalyticsManager.SendEvent("PreMatch_Ads", Gamemode, Mode, store_Names[i], string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }
        showpowerups = false;
    }
    /// <summary>
    /// The int is cast straight to STORE, so it must be a valid store position, and the matching
    /// item is unlocked through Store.
    /// </summary>
    void PurchasePowerUp(int i)
    {
        currentSelectedStore = (STORE)i;
        InApp_CoinsPack_Index = -1;
        store_popup = false;
        if (InApp_CoinsPack_Index == -1)
            Store.SharedInstance.UnLock(currentSelectedStore);
    }

    /// <summary>
    /// The reward is released only when the request succeeded and the ad asks for it. Exceptions
    /// inside the reward handling are logged rather than thrown.
    /// </summary>
    private void OnRewardAdCompletion(AdRequestInfo reqInfo)
    {
        try
        {


            ZalreLiaLogs.Log("onAdCompletion reqInfo.IsRequestFailed :- " + reqInfo.IsRequestFailed + "  reqInfo.ShouldReleaseReward :- " + reqInfo.ShouldReleaseReward);
            if (!reqInfo.IsRequestFailed && reqInfo.ShouldReleaseReward)
            {
                if (reqInfo.PlacementKey.Equals("Free_Coins"))
                {
                    // Does the same coin bookkeeping as updateTotalcoinsEarned and also shows a
                    // toast.
                    SharedInstance.TotalCoinsEarned += reqInfo.Quantity;
                    PlayerPrefs.SetInt("TotalCoinsEarned", SharedInstance.TotalCoinsEarned);
                    if (InGamecontroller.SharedInstance != null)
                    {
                        InGamecontroller.SharedInstance.CurrentCoinsEarned = reqInfo.Quantity;
                    }
                    UnityAndroidExtras.instance.makeToast(reqInfo.Quantity.ToString() + " COINS RECEIVED", (int)(SIZES.SMALL));
                }
                else if (reqInfo.PlacementKey.Equals("Power_UP"))
                {
                    GiveFreePowerUps();
                }

                ZalreLiaLogs.Log("on ad complete number of coins " + reqInfo.Quantity);
            }
            else
                ZalreLiaLogs.Log("Failure on video ads");
        }
        catch (Exception e)
        {
            ZalreLiaLogs.Log(e.Message);
        }
        // Sits outside the try block, so the next video for the same placement is preloaded after
        // a success, a failure or a caught exception.
        RGAdMediationManager.PreloadVideoAd(reqInfo.PlacementKey);
    }
}
