/*
 * Draws the main menu and the spin-to-win, insufficient-coins and daily-bonus screens with
 * immediate-mode `gui` calls laid out on a 960×640 grid, so each method both draws its screen and
 * reacts to clicks every time it is called. Clicks move between screens only through
 * `GameStates.SetCurrent_State_TO`, and shared values travel through `GameManager` fields and
 * `PlayerPrefs` keys such as "TotalCoinsEarned", "totalBalls" and "TempCurrentDate". Spin-to-win
 * lets the player tick one row, charges its coin price, stores the ball count and loads the
 * mini-game scene, or routes to the insufficient-coins popup, which offers a rewarded video. The
 * daily bonus screen highlights the stored day, credits that day's coins on claim and persists a
 * new timer end. Leaving a screen clears `gui.isBackKeyPressed` and `isbackkey` so the same back
 * press is not handled again by the next screen.
 */
using UnityEngine;
using ZalreLia;

public partial class GameManager : MonoBehaviour
{
    private void MainMenu()
    {
        // Requested on every pass of the menu with its last argument set to true, and `isLoading`
        // is cleared each time the menu is shown.
        MySound.playSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform, true);
        isLoading = false;
      
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

        // The character backdrop's x and width depend on the real screen width. For example, a
        // 900-pixel-wide screen takes the middle branch and draws at x 74 with width 253. The
        // right edges land at 326, 327 and 336 for the three branches.
        if (Screen.width >= 1024)
        {
            gui.DrawTexture(80, 67, 246, 574, IMAGE_TYPE.TEX_MENU_CHARACTER_BG);
        }
        else if (Screen.width < 1024 && Screen.width >= 800)
        {
            gui.DrawTexture(74, 67, 253, 574, IMAGE_TYPE.TEX_MENU_CHARACTER_BG);
        }
        else
        {
            gui.DrawTexture(65, 67, 271, 574, IMAGE_TYPE.TEX_MENU_CHARACTER_BG);
        }

        gui.DrawTexture(0, 409, 729, 261, IMAGE_TYPE.TEX_MENU_CHARACTER_EFFECT);

        gui.DrawTexture(713, 10, 247, 61, IMAGE_TYPE.TEX_STORE_COINS_HUD);

        // The balance is read from `PlayerPrefs` on every draw rather than from a field. `GetInt`
        // yields 0 when the key has never been written, so a new player sees 0.
        gui.Label(788, -2, 225, 75, "" + PlayerPrefs.GetInt("TotalCoinsEarned"), 34, Color.white, TextAnchor.MiddleLeft);

                // Quick match always clears `isPlayingTournament` before the team screen opens. It
                // also increments the persisted "TotalQuickMatch" counter, which starts from 0
                // when absent.
                if (gui.Button(335f, 128f, 292f, 214f, IMAGE_TYPE.BTN_QUICK_MATCH_NORMAL, IMAGE_TYPE.BTN_QUICK_MATCH_ACTIVE))
                {
                    GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
                    isPlayingTournament = false;
                    RGAnalyticsManager.SendEvent("Home_Menu", "Quick_Match", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                    PlayerPrefs.SetInt("TotalQuickMatch", PlayerPrefs.GetInt("TotalQuickMatch") + 1);
                }

                if (gui.Button(335f, 345f, 292f, 135f, IMAGE_TYPE.BTN_STORE_NORMAL, IMAGE_TYPE.BTN_STORE_ACTIVE))
                {
                    // The three store popup flags are reset so the store opens on the batting tab
                    // without a result popup left over from an earlier visit. The interstitial is
                    // shown only when the ad manager reports one ready for "Store".
                    Store_Batting_Tab = true;
                    store_popup_success = false;
                    store_popup_Not_Succesfull = false;
                    store_popup_insufficient_coins = false;
                    GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
                    
                    RGAnalyticsManager.SendEvent("Home_Menu", "Store", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

                    if (RGAdSupportManager.IsInterstitialAvailable("Store"))
                    {
                        RGAdSupportManager.ShowInterstitialAd("Store");
                    }
                }

                if (gui.Button(632.0f, 128.0f, 296.0f, 351.0f, IMAGE_TYPE.BTN_TOURNAMENT_NORMAL, IMAGE_TYPE.BTN_TOURNAMENT_ACTIVE))
                {
                    isPlayingTournament = true;
                    
                    RGAnalyticsManager.SendEvent("Home_Menu", "Tournament", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                    
                    // A stored "ShowTournamentTeamSelectScreen" of 0, which is also the value when
                    // the key is absent, sends the player to tournament team selection. Any other
                    // value resumes the tournament already in progress.
                    m_MatchResultEvent = true;

                    if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
                    {
                        Tournament_PopUp_Flag = false;
                        GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
                    }
                    else
                    {
                        // The semifinal jump runs before `setTournamentParameters`, so the round
                        // index tested below is read after both have run. Indices 0, 1 and 2 open
                        // the points table, and 3 or more opens the team match screen.
                        if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
                        {
                            setJumpToSemiFinal_From_Menu();
                        }

                        setTournamentParameters();
                        Tournament_PopUp_Flag = true;
                        if (SharedInstance.playerTournamentRoundIndex < 3)
                        {
                            GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
                        }
                        else
                        {
                            GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
                        }
                    }
                }

                // Because of the short-circuit, a carrier build never calls `gui.Button` here, so
                // the more-games button is neither drawn nor clickable.
                if (!m_CarrierBuild && gui.Button(335f, 480f, 449f, 76f, IMAGE_TYPE.BTN_MORE_GAMES_NORMAL, IMAGE_TYPE.BTN_MORE_GAMES_ACTIVE))
                {
                    Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
                }

                // `PingPong` makes `animSize` move between 0 and 0.12 and back once every 0.96
                // seconds of `Time.time`. The bonus button therefore pulses from 77×95 up to about
                // 86×106. It is anchored at its top-left corner, so it grows right and down.
                float animSize = Mathf.PingPong(Time.time * 0.25f, 0.12f);

                         if (gui.Button(7f, 493f, 77 * (1 + animSize), 95 * (1 + animSize), IMAGE_TYPE.BTN_BONUSGAME_NORMAL, IMAGE_TYPE.BTN_BONUSGAME_ACTIVE))
                         {
                             RGAnalyticsManager.SendEvent("Home_Menu", "spin&win", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                             GameStates.SetCurrent_State_TO(GAME_STATE.SPIN_TO_WIN);
                         }

                // Free coins plays a rewarded video only when one is available for "Free_Coins";
                // otherwise it shows a toast and grants nothing here.
                if (gui.Button(430.0f, 10.0f, 261.0f, 61.0f, IMAGE_TYPE.BTN_FREE_COINS_NORMAL, IMAGE_TYPE.BTN_FREE_COINS_ACTIVE))
                {
                    if (RGAdSupportManager.IsVideoAvailable("Free_Coins"))
                    {
                        RGAdSupportManager.ShowVideoRewardAd("Free_Coins");    
                    }
                    else{
                        UnityAndroidExtras.instance.makeToast("Video Not Available");
                    }
                }

                // `ToggleButton` returns the toggled state, and it is fed straight back into
                // `setSoundMode` on every pass. The stored `soundON` therefore decides which icon
                // is drawn next time.
                MySound.SharedInstance.setSoundMode(gui.ToggleButton(10f, 5f, 57f, 57f, IMAGE_TYPE.BTN_SOUND_OFF, IMAGE_TYPE.BTN_SOUND_ON, MySound.SharedInstance.soundON));
                

      
                    if (gui.Button(10f, 70f, 58f, 58f, IMAGE_TYPE.BTN_ABOUT_US_NORMAL, IMAGE_TYPE.BTN_ABOUT_US_ACTIVE))
                    {
                        RGAnalyticsManager.SendEvent("Home_Menu", "info", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                        GameStates.SetCurrent_State_TO(GAME_STATE.ABOUT_US);
                    }

                    if (gui.Button(10f, 135f, 58f, 57f, IMAGE_TYPE.BTN_HELP_NORMAL, IMAGE_TYPE.BTN_HELP_ACTIVE))
                    {
                        RGAnalyticsManager.SendEvent("Home_Menu", "Questions", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                        GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
                    }

                        if (gui.Button(10f, 200f, 58f, 58f, IMAGE_TYPE.BTN_FB_NORMAL, IMAGE_TYPE.BTN_FB_ACTIVE))
                        {
                            RGAnalyticsManager.SendEvent("Home_Menu", "Facebook", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                            Application.OpenURL("http://game.example/social/fb.php");
                        }
                      // When the extra store-link button is hidden in a carrier build, the 65-unit
                      // shift moves the achievements button from y 330 up to 265, into the freed
                      // slot.
                      float achievementShift = 65f;
            if (! m_CarrierBuild)
            {
                achievementShift = 0f;
                if (gui.Button(10f, 265f, 58f, 58f, IMAGE_TYPE.BTN_MENU_GARDETRA_NORMAL, IMAGE_TYPE.BTN_MENU_GARDETRA_ACTIVE))
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.teamapp");
                }
            }

            if (gui.Button(10f, 330f - achievementShift, 72f, 72f, IMAGE_TYPE.BTN_MENU_ACHIEVEMENT_NORMAL, IMAGE_TYPE.BTN_MENU_ACHIEVEMENT_ACTIVE))
            {
                RGAnalyticsManager.SendEvent("Home_Menu", "Achievements", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                // Carrier builds open the local achievements screen on its batting tab. Other
                // builds first require network reachability and then a Google Play Games login.
                if (m_CarrierBuild)
                {
                    Achievement_Batting_Tab = true;
                    GameStates.SetCurrent_State_TO(GAME_STATE.ACHIEVEMENTS);
                }
                else
                {
                    if (Application.internetReachability == NetworkReachability.NotReachable)
                    {
                        GameStates.SetCurrent_State_TO(GAME_STATE.POPUP_NO_INTERNET);
                    }
                    else
                    {
                        if (Achievement.SharedInstance.IsGPGSLoggedIn())
                        {
                            GoToAchievementPage();
                        }
                        else
                        {
                            // The handler is assigned before `Login()` is called, so a login that
                            // succeeds goes on to the achievements page just as an existing
                            // session does.
                            Achievement.SharedInstance.Loginsuccesshandler = null;
                            Achievement.SharedInstance.Loginsuccesshandler = GoToAchievementPage;
                            Achievement.SharedInstance.Login();
                        }
                    }
                }
            }
    }

    /// <summary>
    /// Each of the `buttonList` rows shows a coin price from `DeductCoins`, a ball count from
    /// `ballCount` and a reward factor from `rewardList`, all read at the same index. Setting
    /// `isgatchGame` marks that this screen was entered.
    /// </summary>
    public void Spin_To_Win()
    {
        isgatchGame = true;
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

        gui.DrawTexture(0, 10, 304, 57, IMAGE_TYPE.TEX_SPIN_TO_WIN_TEXT);
        gui.DrawTexture(75, 118, 812, 421, IMAGE_TYPE.TEX_SPINTOWIN_BG_1);

        gui.DrawTexture(330, 155, 33, 33, IMAGE_TYPE.TEX_SPINTOWIN_COINS);
        gui.Label(220, 155, 102, 32, "COINS", 30, mySpinToWinColor, TextAnchor.MiddleCenter);
        gui.DrawTexture(520, 155, 39, 39, IMAGE_TYPE.TEX_SPINTOWIN_BALLS);
        gui.Label(410, 155, 102, 32, "BALLS", 30, mySpinToWinColor, TextAnchor.MiddleCenter);
        gui.DrawTexture(755, 155, 37, 39, IMAGE_TYPE.TEX_SPINTOWIN_REWARDS);
        gui.Label(590, 155, 162, 32, "REWARDS", 30, mySpinToWinColor, TextAnchor.MiddleCenter);

        for (int i = 0; i < buttonList.Length; i++)
        {
            toggleBtn = buttonList[i];

            // Rows are spaced 52 units apart, with the checkbox at y 52·i + 206 and its labels 5
            // units higher. For example, row 2 puts its checkbox at 310 and its labels at 305.
            gui.Label(240, 52 * (i) + 248 - 42 - 5, 110, 45, "" + DeductCoins[i], 28, Color.white);//Coins
            gui.Label(433, 52 * (i) + 248 - 42 - 5, 110, 45, "" + ballCount[i], 28, Color.white);//Balls
            gui.Label(571, (52 * (i) + 248) - 42 - 5, 260, 45, "Runs x " + rewardList[i] + " Coins", 28, Color.white);//Runs coins

            gui.DrawTexture(155, 52 * (i) + 248 - 42, 34, 34, IMAGE_TYPE.TEX_SPINTOWIN_CHECKBOX_BG);
            // An unstyled `GUI.Toggle` over `toggleBtn.position` supplies the click area, while
            // the checkbox and tick graphics are drawn separately with `gui.DrawTexture`.
            toggleBtn.isSelected = GUI.Toggle(toggleBtn.position, toggleBtn.isSelected, string.Empty, GUIStyle.none);

            if (toggleBtn.isSelected)
            {
                gui.DrawTexture(155, 52 * (i) + 248 - 42, 34, 34, IMAGE_TYPE.TEX_SPINTOWIN_TICK_SIGN);

                // `currentValue` must hold an integer string, since `int.Parse` throws otherwise.
                // The row that is processed last while selected decides `purchasedBalls` and
                // `currentIndex`, and `resetOtherButtons` then clears the other rows so the newly
                // clicked one becomes the single choice.
                purchasedBalls = int.Parse(toggleBtn.currentValue);//get balls value
                currentIndex = i;
                this.resetOtherButtons(currentIndex);
            }
        }

        // Continue is allowed when any of `buttonList[0]` through `buttonList[5]` is selected.
        if (buttonList[0].isSelected || buttonList[1].isSelected || buttonList[2].isSelected || buttonList[3].isSelected || buttonList[4].isSelected || buttonList[5].isSelected)
        {
            isAllowContinue = true;
        }
        else
        {
            isAllowContinue = false;
        }

        // Both back flags are cleared on the way out, so the main menu does not act on the same
        // back press.
        if (gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            SharedInstance.isbackkey = false;
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }

        // `GUI.enabled` disables the continue button while no row is ticked. It is set back to
        // true afterwards so that GUI drawn later in the frame is not left disabled.
        GUI.enabled = isAllowContinue;
        if (gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
        {
            // Spending exactly the whole balance is allowed. For example, 500 coins against a
            // price of 300 leaves 200, which is saved before the scene loads. The analytics event
            // sends the balance after the deduction.
            if (TotalCoinsEarned >= DeductCoins[currentIndex])
            {
                gui.isBackKeyPressed = false;
                isbackkey = false;
                TotalCoinsEarned = TotalCoinsEarned - DeductCoins[currentIndex];
                PlayerPrefs.SetInt("TotalCoinsEarned", TotalCoinsEarned);
                // The chosen ball count is handed to the mini-game through the "totalBalls" key.
                // The state switches to `NONE`, whose handler draws nothing, while
                // "MINI_GAME_GECHA" loads.
                PlayerPrefs.SetInt("totalBalls", purchasedBalls);
                GameStates.SetCurrent_State_TO(GAME_STATE.NONE);

                isLoading = true;
                RGAnalyticsManager.SendEvent("Spin&Win", "Currency_Spent", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "sink", "1", "" + DeductCoins[currentIndex], "" + TotalCoinsEarned);

                Application.LoadLevel("MINI_GAME_GECHA");
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.INSUFFICIENT_COINS_POPUP);
            }
        }
        GUI.enabled = true;

    }

    /// <summary>
    /// Clears `isSelected` on every row except `ignoreThisNumber`. An index outside the array
    /// clears all rows.
    /// </summary>
    private void resetOtherButtons(int ignoreThisNumber)
    {
        for (int i = 0; i < buttonList.Length; i++)
        {
            if (i != ignoreThisNumber)
            {
                buttonList[i].isSelected = false;
            }
        }
    }

    /// <summary>
    /// Draws nothing and handles no input.
    /// </summary>
    private void None()
    {
    }

    public void InsufficientCoinsPopUp()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

        gui.DrawTexture(72, 88, 812, 421, IMAGE_TYPE.TEX_SPINTOWIN_BG_1);
        gui.DrawTexture(165, 132, 638, 57, IMAGE_TYPE.TEX_POPUP_INSUFFICIENT_COINS_TEXT);
        gui.DrawTexture(168, 235, 617, 36, IMAGE_TYPE.TEX_POPUP_INSUFFICIENT_COINS_DESCRIPTION);

        if (gui.Button(820, 90, 60, 58, IMAGE_TYPE.BTN_POPUP_INSUFFICIENT_COINS_CLOSE_NORMAL, IMAGE_TYPE.BTN_POPUP_INSUFFICIENT_COINS_CLOSE_ACTIVE) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            isbackkey = false;
            // Closing returns to whichever screen `GameStates` recorded as previous, so the popup
            // works from any screen that opens it.
            GameStates.SetCurrent_State_TO(GameStates.previousState);
            MySound.playSound(SOUND_CLIP.BUTTON_CLICK, MySound.SharedInstance.transform);

        }
        if (gui.Button(360, 392, 232, 64, IMAGE_TYPE.BTN_POPUP_INSUFFICIENT_COINS_CONTINUE_NORMAL, IMAGE_TYPE.BTN_POPUP_INSUFFICIENT_COINS_CONTINUE_ACTIVE))
        {
            // `FreeCoinsTap` is set on every continue tap, but a video is offered only when
            // `m_CurrentAdtype` is `AdType.VMAX`. Reachability is checked first, so an offline
            // device gets the connection toast even if a video reports ready.
            FreeCoinsTap = true;
            if(m_CurrentAdtype == AdType.VMAX)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    UnityAndroidExtras.instance.makeToast("No Internet Connection");
                }
                else if (RGAdSupportManager.IsVideoAvailable("Free_Coins"))
                {
                    RGAnalyticsManager.SendEvent("Spin&Win", "Watch_Video", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "source", "1", "1000", "" + PlayerPrefs.GetInt("TotalCoinsEarned"));
                    RGAdSupportManager.ShowVideoRewardAd("Free_Coins");
                }
                else
                {
                    UnityAndroidExtras.instance.makeToast("Video Not Available");
                }
            }
            
            MySound.playSound(SOUND_CLIP.BUTTON_CLICK, MySound.SharedInstance.transform);
        }
    }

    public void DailyBonus()
    {
        // The hardware back flag is discarded on every pass, so this screen can only be left by
        // claiming. The `isbackkey` popup at the end is handled separately.
        gui.isBackKeyPressed = false;

        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

        gui.DrawTexture(126, 115, 679, 345, IMAGE_TYPE.TEX_DAILY_BONUS_BG);

        // Seven day columns sit 95 units apart starting at x 138, so the last one (i = 6) starts
        // at 708.
        for (int i = 0; i < 7; i++)
        {
            gui.DrawTexture(138 + i * 95, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_NORMAL);

            gui.DrawTexture(138 + i * 95, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_NORMAL);

            gui.Label(155 + i * 95, 183, 50, 23, "" + Days[i], 16, Color.white, TextAnchor.MiddleCenter);

            gui.Label(143 + i * 95, 318, 70, 30, "" + DailyCoins[i], 26, Color.white, TextAnchor.MiddleCenter);
            gui.Label(143 + i * 95, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
        }

        // The stored day index redraws its column with the active textures and a "TODAY" label.
        // Each case uses the loop's coordinates for that index; for example, case 3 gives 138 +
        // 3·95 = 423. A value outside 0 to 6 matches no case, and no column is highlighted.
        switch (PlayerPrefs.GetInt("TempCurrentDate"))
        {
            case 0:
                gui.DrawTexture(138, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(138, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
                gui.Label(145, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);

                gui.Label(155, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(143, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(143, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;

            case 1:
                gui.DrawTexture(233, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(233, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
                gui.Label(240, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);

                gui.Label(250, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(238, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(238, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;

            case 2:
                gui.DrawTexture(328, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(328, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
                gui.Label(335, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);

                gui.Label(345, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(333, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(333, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;

            case 3:
                gui.DrawTexture(423, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(423, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
                gui.Label(430, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);

                gui.Label(440, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(428, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(428, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;

            case 4:
                gui.DrawTexture(518, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(518, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
                gui.Label(525, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);

                gui.Label(535, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(523, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(523, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;

            case 5:
                gui.DrawTexture(613, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(613, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
                gui.Label(620, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);

                gui.Label(630, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(618, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(618, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;

            case 6:
                gui.DrawTexture(708, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(708, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
                gui.Label(715, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);

                gui.Label(725, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(713, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(713, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;
        }

        gui.Label(210, 390, 450, 38, "PLAY EVERYDAY TO EARN BONUS COINS", 20, Color.black, TextAnchor.MiddleCenter);
        if (gui.Button(652, 387, 94, 51, IMAGE_TYPE.BTN_DAILY_BONUS_CLAIM_NORMAL, IMAGE_TYPE.BTN_DAILY_BONUS_CLAIM_ACTIVE))
        {
            gui.isBackKeyPressed = false;
            isbackkey = false;
            // Claiming persists "BonusClaimed" and "GameFirstStart" and credits that day's
            // `DailyCoins` entry through `updateTotalcoinsEarned`. Only then does it read
            // "TotalCoinsEarned" again for the analytics balance.
            PlayerPrefs.SetInt("BonusClaimed", 1);
            PlayerPrefs.SetInt("GameFirstStart", 2);
            updateTotalcoinsEarned(DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")]);
            RGAnalyticsManager.SendEvent("Daily_Bonus", "dailybonus", ""+PlayerPrefs.GetInt("TempCurrentDate"), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "1", "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], "" + PlayerPrefs.GetInt("TotalCoinsEarned"));
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);


            isBonusAvailable = true;
            // After the claim for index 6, the stored day is set to -1. The other days are left
            // unchanged here.
            if (PlayerPrefs.GetInt("TempCurrentDate") == 6)
                PlayerPrefs.SetInt("TempCurrentDate", -1);
            // The next bonus time is measured from `UnbiasedTime` rather than the device clock:
            // now plus `timerValue` seconds, persisted under "unbiasedTimer" through
            // `WriteTimestamp`.
            unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(timerValue);
            WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
        }

        // When `isbackkey` is set, the back-key popup is drawn over the bonus screen in the same
        // pass.
        if (isbackkey)
            BackKey_PopUp();
    }
}
