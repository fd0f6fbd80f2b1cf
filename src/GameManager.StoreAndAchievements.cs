/*
 * Draws the game's store and achievements screens, one frame per call, with an immediate-mode GUI
 * in which each call both paints and reads that frame's taps. store() picks one of three tabs from
 * the Store_Batting_Tab and Store_Bowling_Tab flags. It lets the player buy power-ups with coins
 * or buy coin packs through in-app purchase. It shows at most one modal popup, chosen from four
 * shared flags, and those flags also suppress the buttons beneath it. The popup methods draw a
 * panel and clear their own flag, except the confirmation, which can also start a purchase.
 * Achievements() shows either a touch-scrolled in-game list with inertia on carrier builds or a
 * Google Play Games panel otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using ZalreLia;
using ZalreLia.InAppPurchase;

public partial class GameManager : MonoBehaviour {

    /// <summary>
    /// Each call paints one frame and handles its taps. Draw order matters because later textures
    /// cover earlier ones: tab art, then tab content, then the coin HUD, then popups, then Back and
    /// the power-up footer.
    /// </summary>
    void store() {

        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(0, 10, 215, 56, IMAGE_TYPE.TEX_STORE_TEXT);

        // This background and tab art suit the batting view; the bowling and coins branches paint
        // their own art at the same coordinates over it.
        gui.DrawTexture(129, 182, 684, 332, IMAGE_TYPE.TEX_STORE_COMMON_BG_BATTING);

        gui.DrawTexture(129, 127, 184, 59, IMAGE_TYPE.BTN_STORE_BATTING_NORMAL);

        gui.DrawTexture(316, 127, 184, 59, IMAGE_TYPE.BTN_STORE_BOWLING_ACTIVE);
        // Carrier builds hide the coins tab, both here and in the hit areas below, so the coins
        // tab cannot be reached from the other tabs.
        if (!m_CarrierBuild) {
            gui.DrawTexture(503, 127, 184, 59, IMAGE_TYPE.BTN_STORE_COINS_NORMAL);
        }

        // This four-flag check recurs before each live button: while any popup is up, the buttons
        // under it are not created, so a tap on the popup cannot also trigger a purchase or an ad
        // behind it.
        if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins) {
            if (gui.Button(430, 10, 261, 61, IMAGE_TYPE.BTN_FREE_COINS_NORMAL, IMAGE_TYPE.BTN_FREE_COINS_ACTIVE, false)) {
                // Plays the rewarded video for the "Free_Coins" placement when one is available;
                // otherwise it shows a short Android toast.
                if (RGAdSupportManager.IsVideoAvailable("Free_Coins")) {
                    RGAdSupportManager.ShowVideoRewardAd("Free_Coins");
                }
                else {
                    UnityAndroidExtras.instance.makeToast("Video Not Avliable", 1);
                }
            }
        }

        if (Store_Batting_Tab) {

            // Each pass handles one batting row, using indexes 0 to 3 of StoreProducts and
            // StoreCoinsBuyValue, with rows 72 units apart; for i = 2 the buy button sits at y =
            // 212 + 144 = 356.
            for (int i = 0; i < 4; i++) {
                // Invisible buttons over the tab images act as hit areas, and a tab change sets
                // exactly one of the three tab flags.
                if (gui.Button(316, 127, 184, 59, "", GUIStyle.none)) {
                    Store_Batting_Tab = false;
                    Store_Bowling_Tab = true;
                    Store_Buy_Coins_Tab = false;
                }
                if (!m_CarrierBuild) {
                    if (gui.Button(503, 127, 184, 59, "", GUIStyle.none)) {
                        Store_Batting_Tab = false;
                        Store_Bowling_Tab = false;
                        Store_Buy_Coins_Tab = true;
                    }
                }
                if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins) {
                    if (gui.Button(644, 212 + i * 72, 151, 56, IMAGE_TYPE.BTN_STORE_BUY_NORMAL, IMAGE_TYPE.BTN_STORE_BUY_ACTIVE, false)) {
                        // A product counts as owned when its PlayerPrefs key holds 1. An unset key
                        // reads as 0, so a new item is buyable, and tapping buy on an owned item
                        // does nothing.
                        if (PlayerPrefs.GetInt("" + StoreProducts[i]) == 0) {
                            // Casting the index to STORE makes the event label the enum member's
                            // name for that slot.
                            RGAnalyticsManager.SendEvent("Store_Menu", "Batting", "" + (STORE) i);
                            PuchaseByCoins = true;
                            PurchasePowerUp(i);
                        }
                    }
                }
                // The 75-high price label starts 12 units above the 56-high button, so its text
                // centre (237.5) sits about on the button's centre (240).
                gui.Label(644, 200 + i * 72, 200, 75, "" + StoreCoinsBuyValue[i], 33, Color.white, TextAnchor.MiddleCenter);
                // Owned items get a lock texture drawn after their buy button, covering it.
                if (PlayerPrefs.GetInt(StoreProducts[i]) == 1) {
                    gui.DrawTexture(644, 213 + i * 72, 151, 56, IMAGE_TYPE.TEX_STORE_LOCK);
                }
            }
        }
        else if (Store_Bowling_Tab) {
            if (gui.Button(129, 127, 184, 59, "", GUIStyle.none)) {
                Store_Batting_Tab = true;
                Store_Bowling_Tab = false;
                Store_Buy_Coins_Tab = false;
            }
            if (!m_CarrierBuild) {
                if (gui.Button(503, 127, 184, 59, "", GUIStyle.none)) {
                    Store_Batting_Tab = false;
                    Store_Bowling_Tab = false;
                    Store_Buy_Coins_Tab = true;
                }
            }
            // Drawn after the hit areas, these textures repaint the tab strip and panel for the
            // bowling view over the batting art painted at the top.
            gui.DrawTexture(129, 127, 184, 59, IMAGE_TYPE.BTN_STORE_BATTING_ACTIVE);
            gui.DrawTexture(316, 127, 184, 59, IMAGE_TYPE.BTN_STORE_BOWLING_NORMAL);

            if (!m_CarrierBuild) {
                gui.DrawTexture(503, 127, 184, 59, IMAGE_TYPE.BTN_STORE_COINS_NORMAL);
            }
            gui.DrawTexture(705, 99, 152, 28, IMAGE_TYPE.BTN_BUY_COINS_NORMAL);
            gui.DrawTexture(129, 182, 684, 332, IMAGE_TYPE.TEX_STORE_COMMON_BG_BOWLING);

            // Bowling products use indexes 4 to 6 of the shared arrays, while j counts display
            // rows from 0; for i = 5, j = 1 and the buy button lands at y = 212 + 72 = 284.
            for (int i = 4, j = 0; i < 7; i++, j++) {
                if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins) {
                    if (gui.Button(644, 212 + j * 72, 151, 56, IMAGE_TYPE.BTN_STORE_BUY_NORMAL, IMAGE_TYPE.BTN_STORE_BUY_ACTIVE, false)) {
                        if (PlayerPrefs.GetInt("" + StoreProducts[i]) == 0) {
                            RGAnalyticsManager.SendEvent("Store_Menu", "Bowling", "" + (STORE) i);
                            PuchaseByCoins = true;
                            PurchasePowerUp(i);
                        }
                    }
                }
                gui.Label(644, 200 + j * 72, 200, 75, "" + StoreCoinsBuyValue[i], 33, Color.white, TextAnchor.MiddleCenter);
                if (PlayerPrefs.GetInt(StoreProducts[i]) == 1) {
                    gui.DrawTexture(644, 213 + j * 72, 151, 56, IMAGE_TYPE.TEX_STORE_LOCK);
                }
            }
        }
        else {
            // The else-if allows at most one tab change per frame from this strip.
            if (gui.Button(129, 127, 184, 59, "", GUIStyle.none)) {
                Store_Batting_Tab = true;
                Store_Bowling_Tab = false;
                Store_Buy_Coins_Tab = false;
            }
            else if (gui.Button(316, 127, 184, 59, "", GUIStyle.none)) {
                Store_Batting_Tab = false;
                Store_Bowling_Tab = true;
                Store_Buy_Coins_Tab = false;
            }

            // These repaint the tab strip and panel for the coins view over the default art.
            gui.DrawTexture(129, 127, 184, 59, IMAGE_TYPE.BTN_STORE_BATTING_ACTIVE);
            gui.DrawTexture(316, 127, 184, 59, IMAGE_TYPE.BTN_STORE_BOWLING_ACTIVE);
            gui.DrawTexture(503, 127, 184, 59, IMAGE_TYPE.BTN_STORE_COINS_ACTIVE);
            gui.DrawTexture(129, 182, 684, 332, IMAGE_TYPE.TEX_STORE_COMMON_BG_COINS);
            if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins) {
                // Each of the four coin-pack buttons, at y 208, 280, 352 and 422, runs the same
                // steps with pack index 0 to 3. With no network it raises the network popup.
                // Otherwise it records the pack, logs it and starts the in-app purchase of
                // IN_App_Ids at that index at once, without the confirmation popup.
                if (gui.Button(650, 208, 150, 61, IMAGE_TYPE.BTN_BUY_STORE_COINS_NORMAL, IMAGE_TYPE.BTN_BUY_STORE_COINS_ACTIVE, false)) {
                    // Only NotReachable blocks the purchase; any other reachability state goes
                    // ahead.
                    if (Application.internetReachability == NetworkReachability.NotReachable) {
                        isNetworkCheck = true;
                    }
                    else {
                        InApp_CoinsPack_Index = 0;
                        // The analytics label is the in-app product id for the chosen pack.
                        RGAnalyticsManager.SendEvent("Store_Menu", "Coins", "" + IN_App_Ids[InApp_CoinsPack_Index]);
                        store_popup = false;

                        if (InApp_CoinsPack_Index == -1) {
                            Store.SharedInstance.UnLock(currentSelectedStore);
                        }
                        else {
                            InAppIntegration.SharedInstance.PurchaseInAppProduct(IN_App_Ids[InApp_CoinsPack_Index]);
                        }
                    }
                }
            }
            if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins) {
                if (gui.Button(650, 280, 150, 61, IMAGE_TYPE.BTN_BUY_STORE_COINS_NORMAL, IMAGE_TYPE.BTN_BUY_STORE_COINS_ACTIVE, false)) {
                    if (Application.internetReachability == NetworkReachability.NotReachable) {
                        isNetworkCheck = true;
                    }
                    else {
                        InApp_CoinsPack_Index = 1;
                        RGAnalyticsManager.SendEvent("Store_Menu", "Coins", "" + IN_App_Ids[InApp_CoinsPack_Index]);
                        store_popup = false;

                        if (InApp_CoinsPack_Index == -1) {
                            Store.SharedInstance.UnLock(currentSelectedStore);
                        }
                        else {
                            InAppIntegration.SharedInstance.PurchaseInAppProduct(IN_App_Ids[InApp_CoinsPack_Index]);
                        }
                    }
                }
            }
            if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins) {
                if (gui.Button(650, 352, 150, 61, IMAGE_TYPE.BTN_BUY_STORE_COINS_NORMAL, IMAGE_TYPE.BTN_BUY_STORE_COINS_ACTIVE, false)) {
                    if (Application.internetReachability == NetworkReachability.NotReachable) {
                        isNetworkCheck = true;
                    }
                    else {
                        InApp_CoinsPack_Index = 2;
                        RGAnalyticsManager.SendEvent("Store_Menu", "Coins", "" + IN_App_Ids[InApp_CoinsPack_Index]);
                        store_popup = false;

                        if (InApp_CoinsPack_Index == -1) {
                            Store.SharedInstance.UnLock(currentSelectedStore);
                        }
                        else {
                            InAppIntegration.SharedInstance.PurchaseInAppProduct(IN_App_Ids[InApp_CoinsPack_Index]);
                        }
                    }
                }
            }
            if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins) {
                if (gui.Button(650, 422, 150, 61, IMAGE_TYPE.BTN_BUY_STORE_COINS_NORMAL, IMAGE_TYPE.BTN_BUY_STORE_COINS_ACTIVE, false)) {
                    if (Application.internetReachability == NetworkReachability.NotReachable) {
                        isNetworkCheck = true;
                    }
                    else {
                        InApp_CoinsPack_Index = 3;
                        RGAnalyticsManager.SendEvent("Store_Menu", "Coins", "" + IN_App_Ids[InApp_CoinsPack_Index]);
                        store_popup = false;

                        if (InApp_CoinsPack_Index == -1) {
                            Store.SharedInstance.UnLock(currentSelectedStore);
                        }
                        else {
                            InAppIntegration.SharedInstance.PurchaseInAppProduct(IN_App_Ids[InApp_CoinsPack_Index]);
                        }
                    }
                }
            }
            // The coin-count labels read StoreCoinsBuyValue entries 0 to 3, and a "BUY" caption is
            // drawn over each of the four pack buttons above.
            for (int i = 0; i < 4; i++) {
                gui.Label(250, 200 + i * 72, 260, 75, "" + StoreCoinsBuyValue[i] + " Coins ", 36, Color.black, TextAnchor.MiddleLeft);
                gui.Label(625, 197 + i * 72, 200, 75, "BUY", 36, Color.white, TextAnchor.MiddleCenter);
            }
        }
        gui.DrawTexture(713, 10, 247, 61, IMAGE_TYPE.TEX_STORE_COINS_HUD);
        // The coin total comes from the PlayerPrefs key "TotalCoinsEarned", so a missing key shows
        // 0.
        gui.Label(788, -2, 225, 75, "" + PlayerPrefs.GetInt("TotalCoinsEarned"), 34, Color.white, TextAnchor.MiddleLeft);
        // These blocks keep at most one popup on screen, because each clears the other three
        // before drawing. Checked in order, store_popup beats success, success beats insufficient
        // coins, and insufficient coins beats not-successful. For example, if success and
        // not-successful are both set, the success block clears the other flag and only the
        // success popup is drawn.
        if (store_popup) {
            store_popup_success = false;
            store_popup_Not_Succesfull = false;
            store_popup_insufficient_coins = false;
            PopUp_Confirmation();

        }
        if (store_popup_success) {
            store_popup = false;
            store_popup_Not_Succesfull = false;
            store_popup_insufficient_coins = false;
            PopUP_Success();
        }
        if (store_popup_insufficient_coins) {
            store_popup = false;
            store_popup_success = false;
            store_popup_Not_Succesfull = false;
            PopUp_Insufficient_Coins();
        }
        if (store_popup_Not_Succesfull) {
            store_popup = false;
            store_popup_success = false;
            store_popup_insufficient_coins = false;
            PopUP_Not_SuccessFull();
        }

        // The network popup is drawn after the store popups, so it appears on top of them.
        if (isNetworkCheck) {
            NetworkPopUp();
        }

        if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins) {
            // Back, or the hardware back key, returns to whichever state was recorded before the
            // store. Both back flags are cleared so the same press is not handled again. Popups
            // run earlier in the frame and clear gui.isBackKeyPressed themselves, so with a popup
            // open a back press closes the popup instead.
            if (gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed) {
                GameStates.SetCurrent_State_TO(GameStates.previousState);
                gui.isBackKeyPressed = false;
                isbackkey = false;
            }
        }

        // The continue button and the ad footer exist only while showpowerups is set.
        if (showpowerups) {
            if (gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) {
                showpowerups = false;
                // "isPlayerBatting" chooses where the match resumes: 1 goes to the batsman
                // entering, and 0 (also what a missing key reads as) goes to showing the pitch.
                // Any other value changes no state, although showpowerups is already cleared.
                if (PlayerPrefs.GetInt("isPlayerBatting") == 1) {
                    InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_ENTERING_GROUND);
                    GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
                }

                else if (PlayerPrefs.GetInt("isPlayerBatting") == 0) {
                    InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
                    GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
                }
            }
            gui.Label(0 + A, 484 + 11 + B, 960 + C, 86 + D, "Watch an ad & get free powerup", 35, new Color(0.14901961f, 0.12156863f, 0.4862745f), TextAnchor.MiddleCenter);
            // This uses the separate "Power_UP" ad placement, with the same toast fallback as the
            // free-coins button.
            if (gui.Button(355 + A, 570 + B, 234 + C, 60 + D, IMAGE_TYPE.BTN_BUY_STORE_COINS_NORMAL, IMAGE_TYPE.BTN_BUY_STORE_COINS_ACTIVE, false)) {
                FreeCoinsTap = false;
                if (RGAdSupportManager.IsVideoAvailable("Power_UP")) {
                    RGAdSupportManager.ShowVideoRewardAd("Power_UP");
                }
                else {
                    UnityAndroidExtras.instance.makeToast("Video Not Avliable", 1);
                }
            }
            // The caption is drawn after the button so it appears over the button texture.
            gui.Label(355 + A, 570 + B, 234 + C, 60 + D, "Show Video", 30, Color.white, TextAnchor.MiddleCenter);


        }
    }

    /// <summary>
    /// Dims the whole screen and shows the message panel. OK or back clears isNetworkCheck, which
    /// store() checks each frame, so the popup stops being drawn from the next frame.
    /// </summary>
    private void NetworkPopUp() {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_TRANSPERANCY);
        gui.DrawTexture(192, 120, 568, 386, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(272, 218, 395, 90, "Network Not reachable. \nTry after sometime", 35, myDefaultColor, TextAnchor.MiddleCenter);
        if (gui.Button(425, 400, 121, 67, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false) || gui.isBackKeyPressed) {
            isNetworkCheck = false;
            gui.isBackKeyPressed = false;
            isbackkey = false;

        }


    }

    /// <summary>
    /// Closes only by clearing its own flag on OK or back; it changes no coins or purchase state.
    /// </summary>
    private void PopUp_Insufficient_Coins() {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_TRANSPERANCY);
        gui.DrawTexture(192, 120, 568, 386, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(375, 225, 350, 150, "Insufficient Coins", 26, myDefaultColor);
        if (gui.Button(425, 350, 121, 67, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false) || gui.isBackKeyPressed) {
            store_popup_insufficient_coins = false;
            gui.isBackKeyPressed = false;
            isbackkey = false;
        }

    }

    /// <summary>
    /// Yes closes the popup and then either unlocks currentSelectedStore through Store, when
    /// InApp_CoinsPack_Index is -1, or starts the in-app purchase of IN_App_Ids at that index.
    /// </summary>
    private void PopUp_Confirmation() {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_TRANSPERANCY);
        gui.DrawTexture(192, 120, 568, 386, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(350, 225, 250, 150, "Are You Sure You Want To Purchase ? ", 26, myDefaultColor, TextAnchor.UpperCenter);
        if (gui.Button(525, 350, 121, 67, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE, false)) {
            store_popup = false;

            if (InApp_CoinsPack_Index == -1) {
                Store.SharedInstance.UnLock(currentSelectedStore);
            }
            else {
                InAppIntegration.SharedInstance.PurchaseInAppProduct(IN_App_Ids[InApp_CoinsPack_Index]);
            }
        }
        if (gui.Button(300, 350, 121, 67, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false) || gui.isBackKeyPressed) {
            store_popup = false;
            // Resetting to -1 means a later Yes takes the Store unlock path unless a pack index is
            // set again.
            InApp_CoinsPack_Index = -1;
            gui.isBackKeyPressed = false;
            isbackkey = false;
        }

    }

    /// <summary>
    /// Shown after a successful purchase until OK or back clears store_popup_success.
    /// </summary>
    private void PopUP_Success() {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_TRANSPERANCY);
        gui.DrawTexture(192, 120, 568, 386, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(375, 225, 350, 150, "Purchase Successful.", 26, myDefaultColor);
        if (gui.Button(425, 350, 121, 67, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false) || gui.isBackKeyPressed) {
            store_popup_success = false;
            gui.isBackKeyPressed = false;
            isbackkey = false;
        }
    }

    /// <summary>
    /// Shown after a failed purchase until OK or back clears store_popup_Not_Succesfull.
    /// </summary>
    private void PopUP_Not_SuccessFull() {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_TRANSPERANCY);
        gui.DrawTexture(192, 120, 568, 386, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(375, 225, 350, 150, "Purchase Not Success.", 26, myDefaultColor);
        if (gui.Button(425, 350, 121, 67, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false) || gui.isBackKeyPressed) {
            store_popup_Not_Succesfull = false;
            gui.isBackKeyPressed = false;
            isbackkey = false;
        }
    }


    /// <summary>
    /// Carrier builds draw their own achievement list with tabs and touch scrolling. Other builds
    /// show a Google Play Games panel only while signed in, and otherwise leave for the main menu.
    /// </summary>
    private void Achievements() {
        if (m_CarrierBuild) {
            gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

            gui.DrawTexture(0, 10, 388, 56, IMAGE_TYPE.TEX_ACHIEVEMENT_TEXT);

            gui.DrawTexture(141, 143, 679, 423, IMAGE_TYPE.TEX_ACHIEVEMENT_BG);

            if (gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed) {
                gui.isBackKeyPressed = false;
                isbackkey = false;
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            }
            if (!Achievement_Batting_Tab) {
                gui.DrawTexture(140, 86, 184, 59, IMAGE_TYPE.BTN_STORE_BATTING_ACTIVE);
                gui.DrawTexture(327, 86, 184, 59, IMAGE_TYPE.BTN_STORE_BOWLING_NORMAL);
            }
            else {
                gui.DrawTexture(140, 86, 184, 59, IMAGE_TYPE.BTN_STORE_BATTING_NORMAL);
                gui.DrawTexture(327, 86, 184, 59, IMAGE_TYPE.BTN_STORE_BOWLING_ACTIVE);
            }
            if (gui.Button(140, 86, 184, 59, "", GUIStyle.none)) {
                Achievement_Batting_Tab = true;
                // Switching tabs resets the scroll to the top, so the other list does not open at
                // the old offset.
                scrollPosition.y = 0;
            }

            if (gui.Button(327, 86, 184, 59, "", GUIStyle.none)) {
                Achievement_Batting_Tab = false;
                scrollPosition.y = 0;
            }

            // windowRect is in 960x640 design units. For example, on a 1920x1080 screen touchZone
            // gets x = 282, width = 1352 and height = 708.75, and yMax 563 gives y = 1080 - 950.06
            // = 129.94.
            windowRect = new Rect(141, 143, 676, 420);
            // The list's area in screen pixels (y from the bottom), where touches are read.
            touchZone = new Rect(windowRect.x * Screen.width / 960f, Screen.height - windowRect.yMax * Screen.height / 640f, windowRect.width * Screen.width / 960f, windowRect.height * Screen.height / 640f);
            // Unity calls DoWindow to draw the window's contents inside windowRect.
            GUI.Window(0, windowRect, DoWindow, "", GUIStyle.none);

            // With zero or several touches no row stays selected, and the list coasts on the speed
            // left by the last flick.
            if (Input.touchCount != 1) {
                selected = -1;
                if (scrollVelocity != 0.0f) {
                    // slow down over time
                    float t = (Time.time - timeTouchPhaseEnded) / inertiaDuration;
                    float frameVelocity = Mathf.Lerp(scrollVelocity, 0, t);
                    scrollPosition.y += frameVelocity * Time.deltaTime;

                    // Coasting is cut off at half of inertiaDuration, when the speed is still half
                    // of scrollVelocity.
                    if (t >= 0.5f) {
                        scrollVelocity = 0.0f;
                    }
                }
                // Returning here skips touch handling, since there is no single touch to read.
                return;
            }

            Touch touch = Input.touches[0];

            if (touch.phase == TouchPhase.Began) {
                // A new touch records the row under the finger and stops any coasting.
                selected = TouchToRowIndex(touch.position);
                scrollVelocity = 0f;
            }
            else if (touch.phase == TouchPhase.Canceled) {

                selected = -1;

            }
            else if (touch.phase == TouchPhase.Moved) {
                // A drag inside the list cancels the selection and scrolls by the finger's
                // vertical move this frame; moves outside touchZone are ignored.
                if (touchZone.Contains(touch.position)) {
                    selected = -1;
                    scrollPosition.y += touch.deltaPosition.y;

                }
            }
            else if (touch.phase == TouchPhase.Ended) {

                // Only a release with no row selected can start coasting, and it needs at least 10
                // pixels of movement in the last frame. For example, 20 pixels over 0.016 s gives
                // 1250 after the int cast truncates. Slower releases keep the 0 set when the touch
                // began.
                if (selected <= -1) {
                    if (Mathf.Abs(touch.deltaPosition.y) >= 10.0f) {
                        scrollVelocity = (int) (touch.deltaPosition.y / touch.deltaTime);
                    }
                    timeTouchPhaseEnded = Time.time;
                }

            }


        }

        else {

            // Without a Google Play Games sign-in nothing is drawn, and the state switches
            // straight back to the main menu.
            if (Achievement.SharedInstance.IsGPGSLoggedIn()) {
                gui.setGUIScale();
                gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

                gui.DrawTexture(141, 143, 679, 423, IMAGE_TYPE.TEX_ACHIEVEMENT_BG);

                if (gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed) {
                    gui.isBackKeyPressed = false;
                    isbackkey = false;
                    GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                }

                gui.DrawTexture(180, 143, 679, 80, IMAGE_TYPE.TEX_ACHIEVEMENT_UNLOCK_STRIP);
                gui.DrawTexture(415, 230, 128, 128, IMAGE_TYPE.BTN_MENU_ACHIEVEMENT_ACTIVE);
                gui.Label(141, 143, 679, 80, "Google Play Games", 40, new Color(0.125f, 0.7f, 1f), TextAnchor.MiddleCenter);
                if (gui.Button(300, 380, 348, 59, IMAGE_TYPE.BTN_GPGS_NORMAL, IMAGE_TYPE.BTN_GPGS_ACTIVE)) {
                    // Opens the platform's own achievements UI through Unity's Social API.
                    Social.ShowAchievementsUI();
                }
                // Sign Out logs out, clears the back flags as Back does, and returns to the main
                // menu.
                if (gui.Button(300, 460, 348, 59, IMAGE_TYPE.BTN_GPGS_NORMAL, IMAGE_TYPE.BTN_GPGS_ACTIVE)) {
                    Achievement.SharedInstance.Logout();
                    gui.isBackKeyPressed = false;
                    isbackkey = false;
                    GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                }
                // The icon and captions are drawn after their buttons so they appear on top.
                gui.DrawTexture(310, 385, 50, 50, IMAGE_TYPE.BTN_GPGS_ACHIEVEMENTS);
                gui.Label(300, 380, 348, 59, "Achievements", 25, Color.white, TextAnchor.MiddleCenter);
                gui.Label(300, 460, 348, 59, "Sign Out", 25, Color.white, TextAnchor.MiddleCenter);
            }
            else {
                gui.isBackKeyPressed = false;
                isbackkey = false;
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            }
        }
    }
}
