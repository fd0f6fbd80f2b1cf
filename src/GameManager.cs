/*
 * Acts as the persistent game controller: it keeps one instance alive across scene loads, sets up
 * ads, analytics and plugins, and holds the shared match, tournament, store and achievement data
 * as fields that other code reads and writes. A daily-bonus countdown is stored in PlayerPrefs as
 * a binary DateTime under "unbiasedTimer". It is read in Awake and on resume, written on pause and
 * quit, and checked by CheckTimeDuration to pick the bonus day or reset it. Screen changes go
 * through setGameStateAfter, which waits and then switches the state unless the GAME_DECISION
 * state or stopAllCoroutine blocks it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZalreLia.AdMediation;
using ZalreLia;

public partial class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Backing field for SharedInstance, filled lazily by a scene search; it is separate from
	/// current, which Awake sets.
	/// </summary>
	private static GameManager _instance;
	private const float inertiaDuration = 0.5f;
	public Transform myTransform;

	public static AdType m_CurrentAdtype;

	public static bool m_CarrierBuild = false;

	public bool PuchaseByCoins = false;
	public bool FreeCoinsTap=false;

	public bool m_MatchResultEvent=false;
	public bool showpowerups;
	/// <summary>
	/// Moment the daily-bonus countdown ends, measured on the unbiased clock; CheckTimeDuration
	/// compares the current time against it.
	/// </summary>
	private DateTime unbiasedTimerEndTimestamp;

	/// <summary>
	/// Countdown length in seconds, also used as the grace window in CheckTimeDuration: with 15, an
	/// end time up to 15 seconds in the past keeps the bonus streak, and anything older resets it.
	/// </summary>
	public int timerValue=15;
	public bool ResetDataBase=false;
	private static Dictionary<string, int> rs;
	private string[] Difficulty = { "Easy", "Medium", "Hard" };
	private string[] Ground_indian = { "Rajkot", "Mohali", "Delhi"};
	Dictionary<string, string> Team = new Dictionary<string, string>();
	Dictionary<string, string> BatsMan_Type = new Dictionary<string, string>();
	Dictionary<string, string> Run_Rate = new Dictionary<string, string>();
	Dictionary<string, string> Bowler_Type = new Dictionary<string, string>();
	Dictionary<string, string> Bowler_Average = new Dictionary<string, string>();
	Dictionary<string, string> Bowler_Bowling_Type = new Dictionary<string, string>();
	public ArrayList TEAMS = new ArrayList();
	int[] overs = { 3,5,10,20, 50 };
	int[] OversLimit = { 1, 2, 3, 4, 10 };
	Dictionary<string, string> Matches = new Dictionary<string, string>();
	public ArrayList GROUND = new ArrayList();
	int[] DeductCoins = { 500, 1000, 1500, 2000, 2500, 3000 };
	int[] ballCount = { 5, 12, 20, 28, 36, 50 };
	int[] rewardList = { 100, 100, 100, 150, 150, 200 };
	/// <summary>
	/// Seven day labels, matching the seven amounts in DailyCoins.
	/// </summary>
	public string[] Days = { "DAY 1", "DAY 2", "DAY 3", "DAY 4", "DAY 5", "DAY 6", "DAY 7" };
	public int[] DailyCoins ={500,1000,1500,2000,2500,3000,3500};
	public int opponentTeamIndex = 1;
	public ArrayList Group_A = new ArrayList();
	public ArrayList Group_B = new ArrayList();
	//Use this reference to do any thing related to GameManager script
	public static GameManager current = null;
	public List<Player_Details> PlayerTeam = new List<Player_Details>();
	public List<Player_Details> OpponentTeam = new List<Player_Details>();
	int groupRowHeight = 72;
	int groupANameOffset = 325;
	int groupBNameOffset = 41;
	public float StartTime;
	public bool stopAllCoroutine=false;
	/// <summary>
	/// A 4x4 table of integers.
	/// </summary>
	public int[,] GroupTable = new int[4, 4];
	int firstRowY = 147;
	public int TotalCoinsEarned = 0;
	public bool battingScoreBoard = true;
	bool Store_Batting_Tab = true;
	bool Store_Bowling_Tab = false;
	bool Store_Buy_Coins_Tab = false;
	public STORE currentSelectedStore;
	/// <summary>
	/// StoreProducts, store_Names, StoreProductDetails, StoreCoinsDetails and StoreCoinsBuyValue
	/// each have seven entries in the same order, so one index describes one store item.
	/// </summary>
	public string[] StoreProducts = {"SPRING BAT", "VAMPIRE BATSMAN", "MAD UMPIRE",
		"WALKOVER TO SEMIs", "SUPERFAST BALL", "FIRE BALL", "BOWLER REVIEW"};
	public string[] store_Names = { "SPRING BAT", "VAMPIRE BATSMAN", "MAD UMPIRE",
		"WALKOVER TO SEMIs", "SUPERFAST BALL", "FIRE BALL", "BOWLER REVIEW"};
	string[] StoreProductDetails = {"Always hit a four","Always hit a six",
		"Decision in your favour","Jump to Semi-finals","Bowl at max speed",
		"Always get a wicket","Decision in your favour"};
	public int[] StoreCoinsDetails ={
		1500,3500,5000,
		10000,1500,3500,5000
	};
	public int[] StoreCoinsBuyValue ={
		1500,3500,5000,
		10000,1500,3500,5000
	}; 
	/// <summary>
	/// Four price slots, one for each of the four entries in IN_App_Ids, starting at "0.0".
	/// </summary>
	public string[] StoreBuyProducts = { "0.0", "0.0", "0.0", "0.0" };
	string currencySymbol=string.Empty;
	string[] IN_App_Ids = {"com.ralletec.t20.coinpack_1","com.ralletec.t20.coinpack_2",
	"com.ralletec.t20.coinpack_3","com.ralletec.t20.coinpack_4"
	};
	bool Achievement_Batting_Tab = true;
	/// <summary>
	/// AchievementIcons, AchievementIconsDetail and AchievementIds each hold 26 entries in the same
	/// order, so a title, its condition text and its id share one index.
	/// </summary>
	public string[] AchievementIcons = {
		"HARD HITTER","BOUNDARY BLASTER","POWER HITTER","SUPER SMASHER","BALL BLASTER",
		"PINCH HITTER","QUICK 50","FASTEST 50","QUICK CENTURY","MASTER BLASTER",
		"LITTLE MASTER","GRAND MASTER","CRICKET GOD","STRIKE 3","HAT-TRICK",
		"DOUBLE HAT-TRICK","STRIKE 4","WICKET TAKER","BATSMAN'S NIGHTMARE",
		"MASTER BOWLER","BOWLER OF THE TOURNAMENT","MAIDEN OVER","DOUBLE MAIDEN",
		"TRIPLE MAIDEN","HAT-TRICK MAIDEN","OUTSTANDING BOWL OUT"

	};
	public string[] AchievementIconsDetail = {
		"Score 6 boundaries in an Over","Score 3 boundaries in an Over","Score 3 Sixes in an Over",
		"Score 6 Sixes in an Over","Score more than 20 Runs in an Over","Score more than 30 Runs in an Over",
		"Score a Half Century in 20 balls","Score a Half Century in 10 balls","Score a Century in 40 balls",
		"Score a Century in 25 balls","Score a Total of 500 Runs","Score a Total of 2000 Runs",
		"Collect all Gold Achievements","Get 3 wickets in same over","Get a Hat-Trick of wickets",
		"Get a double Hat-Trick","Get 4 wickets in same over","Get a total of 70 wickets in a Tournament","Get a total of 100 wickets",
		"Get a total of 200 wickets","Get a total of 500 wickets","Bowl a maiden","Bowl 2 maiden overs consecutively",
		"Bowl 3 maiden overs consecutively","Bowled a maiden over with a Hat-Trick","Get the opponents all out in 10-20 runs"
	};
	public string[] AchievementIds = {
		"serialhitter","boundaryblaster","powerhitter","thunderblade","ballblaster","goldenover",
		"quickhitter","raisethebat","runmachine","masterblaster","littlemaster","blademaster",
		"godofcricket","thedesolator","batsmensdilemma","batsmensnightmare","thewreckingball","masteroftheball",
		"wicketslayer","wicketmaster","thegoldenhand","raisetheball","thebowlonator","dotking","bowlgoldenover","nuker"
	};
	int selected = -1;
	public bool Achievement_Btn_Flag=true;
	bool Help_batting_Tab = true;
	public int currentDatetemp = 0;
	public int Today = 0;
	public ArrayList Player_Available = new ArrayList();
	public int playerTeamIndex = 0;
	public int BatsMan_Selected_plate_y = 147;
	public int Bowler_Selected_plate_y = 147;
	public int BatsManIndex = 2;
	public bool selectBatsman = true;
	public bool selectOpener = true;
	public bool selectBowler = true;
	Rect windowRectTeam;
	public ToggleAction[] buttonList;
	ToggleAction toggleBtn;
	public bool isgatchGame;
	public bool isAllowContinue = false;
	public bool isbackkey = false;
	public int GroundIndex = 0;
	public int OverIndex=0;
	public int OverLimit=2;
	int currentIndex = 0;
	public int DifficultyIndex = 0;
	int purchasedBalls;
	public bool Tournament_PopUp_Flag=false;
	public int TempFont;
	public int playerTournamentRoundIndex=0;
	public int playerTournamentWinCount = 0;
	int TournamentplayerTeamIndex = 0;
	public int Group_A_Index = 0;
	public int Group_B_Index = 0;
	public int TourGroundIndex = 0;
	public bool isPlayingTournament = false;
	int TournamentOpponentTeamIndex = 0;
	public int playerTeamGroupIndex = 0;
	public int opponentTeamGroupindex = 0;
	bool updatePlayerTournamentRoundIndex = true;
	public int[] Astrix;
	bool isBonusAvailable = false;
	int TempCount=0;
	public int TempX=0;
	public int TempY=0;
	string[] Teams_lowerCase = {"Sri Lanka","South Africa","West Indies","England","Bangladesh","India","Pakistan","Australia","New Zealand","Zimbabwe"};
	
	public int teamMember = 0;
	public bool isLoading = false;
	public int PlayerCurrentIndex = 0;
	public bool isPlayerInGroupA;
	private float tempDate;
	Player_Details[] TempBattingTeam;
	Player_Details[] TempBowlingTeam;
	public int A;
	public int B;
	public int C;
	public int D;
	public int E;
	public int F;
	public int G;
	public int H;
	Player_Details playerObject;
	public int Runner_Selected_plate_y;
	public int RunnerIndex;
	public bool OverChange = false;
	public int BowlerIndex = 0;
	int timer = 0;
	public List<Player_Details> playerSortedBattingTeamList;
	public List<Player_Details> playerSortedBowlingTeamList;
	public bool isMatchDraw = false;
	public bool isPlayerTeamWin = false;
	public bool isPlayerBatting = false;
	public bool isBattingOnly = false;
	public bool isBowlingOnly = false;
	public bool isBattingBowling = false;
	public int CurrentMatchRuns = 0;
	public int TargetRuns = 0;
	public int WicketCount = 0;
	public int CurrentCoinsEarned = 0;
	bool TournamentLoseFlag = false;
	public int otherGroupTeam_1 = 0;
	public int otherGroupTeam_2 = 0;
	public Color myDefaultColor;
	public Color myCountryTextColor;
	public Color NewMenuCoinColor;
	public Color newPlayerFontColor;
	public Color mySpinToWinColor;
	Rect touchZone;
	public bool isNetworkCheck = false;
	public bool store_popup = false;
	public bool store_popup_success = false;
	public bool store_popup_insufficient_coins = false;
	public bool store_popup_Not_Succesfull = false;
	public int InApp_CoinsPack_Index = 0;
	public GUISkin V_Slider_skin;
	float vSliderValue1 = 0;
	float scrollVelocity = 0.0f;
	float timeTouchPhaseEnded = 0.0f;
	public Vector2 scrollPosition;
	Rect windowRect;
	public int numRows;
	public Vector2 rowSize;
	public Vector2 windowMargin;
	public Vector2 listMargin;
	public int TempA;
	public int TempB;
	public int TempW;
	public int TempH;
	/// <summary>
	/// The first instance to wake becomes current and is kept across scene loads; any later
	/// instance has its GameObject destroyed.
	/// </summary>
	public void Awake(){
		ZalreLiaManager.Initialize();
		if (current != null && current != this){
        	Destroy(gameObject);
        }else{
       		DontDestroyOnLoad(gameObject);
        	current = this;
			myTransform = transform;
        }
		// Adds a GUIManager to this object if none is attached, so only one is added no matter how
		// many times this runs.
		if(myTransform.gameObject.GetComponent<GUIManager>()==null){
			myTransform.gameObject.AddComponent<GUIManager>();
		}
		// Reset on every wake, so AdInitialization takes the VMAX branch unless other code sets
		// the flag during the two-second wait.
		m_CarrierBuild = false;
		StartCoroutine(AdInitialization());
		// If nothing is saved yet, the countdown defaults to now plus timerValue seconds, and
		// ReadTimestamp raises the GameFirstStart flag that Start reads.
		unbiasedTimerEndTimestamp=ReadTimestamp("unbiasedTimer",UnbiasedTime.Instance.Now().AddSeconds(timerValue));
		if (!Analytics.MonoSingleton<GreedyGameManager>.Instance.isActiveAndEnabled)
		{
			Debug.Log("### First time initializing Greedy Game");
			Analytics.MonoSingleton<GreedyGameManager>.Instance.Init();
		}
	}

	/// <summary>
	/// The two-second delay runs before the ad type is picked and before ads and achievements are
	/// initialised.
	/// </summary>
	IEnumerator AdInitialization(){
		yield return new WaitForSeconds(2f);
		if (m_CarrierBuild){
			m_CurrentAdtype = AdType.NONE;
		}else{
			m_CurrentAdtype = AdType.VMAX;
			AdInit();
			Achievement.SharedInstance.Init();
		}
	}

	/// <summary>
	/// Lazy accessor: the first call searches the loaded scene for a GameManager and caches it; it
	/// returns null if none exists.
	/// </summary>
	public static GameManager SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof (GameManager)) as GameManager;
			}
			return _instance;
		}
	}
	/// <summary>
	/// Wires OnRewardAdCompletion as the reward-ad callback, builds the UI colours by scaling 0–255
	/// channel values into Unity's 0–1 range, loads the game data and registers states before any
	/// state is set.
	/// </summary>
	void Start () {
		PluginsManager.InitializeRGAnalytics();
		PluginsManager.RegisterRGPushNotification();
		PluginsManager.InitializeRGGameVariablesPlugin();
		RGAdMediationManager.Initialize();
		RGAdSupportManager.OnRewardAdCompletion = OnRewardAdCompletion;
		myDefaultColor=new Color(44f / 255f, 58f / 255f, 105f / 255f);
		myCountryTextColor = new Color(255f / 255f, 108f / 255f, 0f / 255f);
		NewMenuCoinColor = new Color(255f / 255f, 221f / 255f, 34f / 255f);
		newPlayerFontColor = new Color(110f / 255f, 29f / 255f, 159f / 255f);
		mySpinToWinColor = new Color(16f/255f, 204f/255f, 196f/255f);
		setGameData();
		StartTime = Time.time;
		RegisterGameStates();
		// A missing key reads as 0, so the firstLaunch event is sent only once per install.
		if(PlayerPrefs.GetInt("FirstLaunch")==0){
			RGAnalyticsManager.SendEvent("firstLaunch","firstLaunch");
			PlayerPrefs.SetInt("FirstLaunch",1);
		}
		// MAIN_MENU is set first; on a first start it is replaced right away by DAILY_BONUS, which
		// begins at day index 0.
		GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		if(PlayerPrefs.GetInt("GameFirstStart")==1){
			PlayerPrefs.SetInt("TempCurrentDate",0);
			RGAnalyticsManager.SendEvent("Home_Menu","dailybonus","0");
			GameStates.SetCurrent_State_TO(GAME_STATE.DAILY_BONUS);
		}
	}
	/// <summary>
	/// The difference is the end time minus now, so a value of zero or below means the countdown
	/// has run out. For example, with timerValue 15 and an end at 10:00:00, a check at 10:00:10
	/// gives -10. That is within -15, so the day index advances if the last bonus was claimed. A
	/// check at 10:00:20 gives -20, which resets the day index to 0. Both branches clear
	/// BonusClaimed and open DAILY_BONUS. While the difference is positive, nothing happens.
	/// </summary>
	public void CheckTimeDuration()
	{
		TimeSpan difference = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
		if (difference.TotalSeconds <= 0)
		{
			if(difference.TotalSeconds>=-timerValue){
				if(PlayerPrefs.GetInt("BonusClaimed")==1){
					PlayerPrefs.SetInt("TempCurrentDate",PlayerPrefs.GetInt("TempCurrentDate")+1);
				}
				PlayerPrefs.SetInt("BonusClaimed",0);
				GameStates.SetCurrent_State_TO(GAME_STATE.DAILY_BONUS);
				RGAnalyticsManager.SendEvent("Home_Menu","dailybonus",PlayerPrefs.GetInt("TempCurrentDate").ToString());
			}else{
				PlayerPrefs.SetInt("BonusClaimed",0);
				PlayerPrefs.SetInt("TempCurrentDate",0);
				GameStates.SetCurrent_State_TO(GAME_STATE.DAILY_BONUS);
				RGAnalyticsManager.SendEvent("Home_Menu","dailybonus",PlayerPrefs.GetInt("TempCurrentDate").ToString());
			}
		}
	}
	/// <summary>
	/// Saves the end time when the app is paused and reloads it on resume, so the countdown
	/// survives a suspend. The same default as in Awake applies if nothing was stored.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
		}
		else
		{
			unbiasedTimerEndTimestamp=ReadTimestamp("unbiasedTimer",UnbiasedTime.Instance.Now().AddSeconds(timerValue));
		}
	}

	void OnApplicationQuit()
	{
		WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
	}
	/// <summary>
	/// Reads a DateTime saved as the string form of DateTime.ToBinary. The default "0" marks a
	/// missing key, which also sets GameFirstStart to 1. A stored string that is not a number makes
	/// Convert.ToInt64 throw.
	/// </summary>
	DateTime ReadTimestamp(string key, DateTime defaultValue)
	{
		Int64 longValue = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
		if (longValue == 0)
		{
			// Probably no timestamp given back, assuming first time.
			PlayerPrefs.SetInt("GameFirstStart",1);
			return defaultValue;
		}
		else
		{
			return DateTime.FromBinary(longValue);
		}
	}
	/// <summary>
	/// ToBinary keeps the DateTime's Kind along with its ticks, so FromBinary in ReadTimestamp gets
	/// back the same value.
	/// </summary>
	void WriteTimestamp(string key, DateTime time)
	{
		PlayerPrefs.SetString(key, time.ToBinary().ToString());
	}
	/// <summary>
	/// Clears stopAllCoroutine before the delay, so the state change goes through unless the flag
	/// is set again while it waits.
	/// </summary>
	public void setGameStateAfter(GAME_STATE state, float sec){
		stopAllCoroutine = false;
		StartCoroutine(StateDelay(state, sec));
	}
	IEnumerator StateDelay(GAME_STATE state, float sec)
	{
		yield return new WaitForSeconds(sec);
		// Tournament parameters are set up before the group points table is shown.
		if(state == GAME_STATE.GROUP_POINTS_TABLE){
			setTournamentParameters();
		}
		// If the player-select screens are involved, either as the current state or the target,
		// both selection flags are re-armed. The in-game controller is then sent to the
		// first-batsman or batsman-selection step, depending on showPlayerSelectScreenAtStart.
		if(GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN ||
		   GameStates.currentState == GAME_STATE.BOWLER_SELECT_SCREEN ||
		   state == GAME_STATE.BATSMAN_SELECT_SCREEN ||
		   state == GAME_STATE.BOWLER_SELECT_SCREEN ||
		   state == GAME_STATE.START_BATSMAN_SELECT_SCREEN ||
		   GameStates.currentState == GAME_STATE.START_BATSMAN_SELECT_SCREEN){
			selectBatsman = true;
			selectBowler = true;
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(InGamecontroller.SharedInstance.showPlayerSelectScreenAtStart?INGAME_STATES.SELECT_FIRST_BATSMAN:INGAME_STATES.E_BATS_MAN_SELECTION);
		}
		// A pending change is dropped if the game has reached GAME_DECISION during the wait or if
		// stopAllCoroutine was set.
		if(GameStates.currentState != GAME_STATE.GAME_DECISION &&
		   !stopAllCoroutine)
		{
			GameStates.SetCurrent_State_TO (state);
		}
		// Returning to the main menu reloads the MainMenu scene, except while the ICC_TROPHY state
		// is showing.
		if(state == GAME_STATE.MAIN_MENU && GameStates.currentState != GAME_STATE.ICC_TROPHY){
			
			Application.LoadLevel("MainMenu");
		}
	}
}
