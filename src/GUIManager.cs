/*
 * Draws the game's immediate-mode UI each frame by running the current game state's draw callback,
 * then layering a main-menu exit confirmation, a loading screen and an optional welcome callback
 * on top. Update turns the Escape key into a back-key flag outside the splash state. On the main
 * menu, OnGUI consumes that flag to open the exit popup and try an interstitial ad. OnGUI and
 * PopUp_Exit share the popup state in store_popup_exit and backkeypresscount, and both set and
 * reset it.
 */
using UnityEngine;
using ZalreLia.Utilities;

public class GUIManager : MonoBehaviour
{
    public delegate void Welcome();
    public bool store_popup_exit = false;
    int backkeypresscount=0;
    public static Welcome OnWelcome;

    private static int msgIndex = 0;
    static string[] LoadingMessages =
                new string[6]{
                "Next upgrade coming soon",
                "Earn coins to buy the Cricket Goodies in the next upgrade",
                "Multiplayer Coming Soon",
                "Advertisement supports us. Thanks for your cooperation",
                "Thank you for downloading our game",
                "Please post your feedback on Google play or on the facebook page",
                };


    static GUIManager _instance = null;
    /// <summary>
    /// Finds the scene's GUIManager on first access and caches it; while none exists in the scene
    /// this returns null and searches again on the next access.
    /// </summary>
    public static GUIManager SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(GUIManager)) as GUIManager;
            }
            return _instance;
        }
    }
    public int Xpos;
    public int Ypos;
    void Start()
    {
        gui.SetQualityLevel();
       
    }
    public int A;
    public int B;
    public int TempCount = 0;

    void PopUp_Exit()
    {
        // The full-screen layer covers the whole 960 by 640 layout before the dialog panel is
        // drawn over it.
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_TRANSPERANCY);
        gui.DrawTexture(192, 120, 568, 386, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(350, 225, 250, 150, "Do you want to exit from the game ? ", 26, GameManager.SharedInstance.myDefaultColor, TextAnchor.UpperCenter);
        if (gui.Button(525, 350, 121, 67, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE, false, null, string.Empty))
        {
            // For guest logins, these saved flags are reset to 0 before quitting.
            if(PlayerPrefs.GetInt("isLoginAsGuest") == 1)
            {
                PlayerPrefs.SetInt("QisShowGameSaveDataPopup",0);
                PlayerPrefs.SetInt("TisShowGameSaveDataPopup",0);
                PlayerPrefs.SetInt("HisShowGameSaveDataPopup",0);

                PlayerPrefs.SetInt("isPlayingTournamentSET",0);
                PlayerPrefs.SetInt("isFunModeSET",0);
            }
            Application.Quit();
            store_popup_exit = false;
            
        }
        // Pressing No, or a back press seen here, closes the popup and restarts the back-press
        // count at 0.
        if (gui.Button(300, 350, 121, 67, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, string.Empty) || gui.isBackKeyPressed)
        {
            store_popup_exit = false;
            backkeypresscount = 0;
        }
    }
    void OnGUI()
    {

        if (GameStates.currentState == GAME_STATE.MAIN_MENU)
        {
            GameManager.SharedInstance.CheckTimeDuration();
        }
        gui.setGUIScale();

        // While the exit popup is open, the state screen is still drawn but its controls are
        // disabled; GUI.enabled is turned back on just before the popup itself is drawn.
        if(store_popup_exit)
            GUI.enabled = false;

        if (GameStates._currentState != null)
        {
            GameStates._currentState();
        }

        if (gui.isBackKeyPressed && GameStates.currentState ==GAME_STATE.SPLASH && !Application.isEditor)
        {
            store_popup_exit = false;
        }
        else if (gui.isBackKeyPressed && GameStates.currentState == GAME_STATE.MAIN_MENU)
        {
            // The first back press on the main menu opens the popup with the count at 1, and
            // clearing the flag stops later code this frame from acting on it again. A second
            // press raises the count to 2, and the check below then closes the popup.
            backkeypresscount++;
            store_popup_exit = true;
            gui.isBackKeyPressed = false;

            if (RGAdSupportManager.IsInterstitialAvailable("Exit"))
            {
                RGAdSupportManager.ShowInterstitialAd("Exit", null);
            }
            else
            {
                ZalreLiaLogs.Log("NoAdAvavaliable:Exit");
            }
        }

        if (store_popup_exit)
        {
            GUI.enabled = true;
            PopUp_Exit();
        }
        if (store_popup_exit && backkeypresscount >= 2)
        {
            backkeypresscount = 0;
            store_popup_exit = false;
        }

        // The loading screen is drawn after the state screen and the popup, so it covers both.
        if (GameManager.SharedInstance.isLoading == true)
        {
            gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
            gui.DrawTexture(0f, 480f, 960, 57, IMAGE_TYPE.TEX_LOADING_SCREEN);
            gui.DrawTexture(550, 510, 18, 18, IMAGE_TYPE.TEX_LOADING_ACTIVE);
            gui.DrawTexture(570, 510, 18, 18, IMAGE_TYPE.TEX_LOADING_ACTIVE);
            gui.DrawTexture(590, 510, 18, 18, IMAGE_TYPE.TEX_LOADING_ACTIVE);
            gui.DrawTexture(610, 510, 18, 18, IMAGE_TYPE.TEX_LOADING_ACTIVE);
        }



        if (OnWelcome != null)
        {
            OnWelcome();
        }
    }
    void Update()
    {
        // Escape is ignored on the splash screen; elsewhere it raises the back flags that OnGUI
        // and GameManager read.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameStates.currentState != GAME_STATE.SPLASH)
            {
                gui.isBackKeyPressed = true;
                gui.backKeycount++;
                GameManager.SharedInstance.isbackkey = true;
            }
        }
    }



    /// <summary>
    /// Advances msgIndex and wraps to 0 after the last of the six messages, so index 5 becomes 0.
    /// </summary>
    public void displayMessage()
    {
        msgIndex++;
        if (msgIndex >= LoadingMessages.Length)
            msgIndex = 0;
    }
}
