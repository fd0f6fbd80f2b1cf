/*
 * Shows a sliding banner when an achievement unlocks, stores unlocks in PlayerPrefs and reports
 * them to Google Play Games. UnLock writes the PlayerPrefs flags, reports at once on non-carrier
 * builds and queues the id. On carrier builds it starts moveAchievementPlate, which takes queued
 * ids one at a time and moves plateY. OnGUI reads plateY and currentAchievementId every frame to
 * draw the banner. Init activates Play Games and tries a single automatic login, and a successful
 * login re-sends every achievement already flagged in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using Analytics;


public class Achievement : MonoBehaviour 
{
	public bool showAchievement;
	

	int currentAchievementId;
	public int count;

	static Action<bool> rk;
	

	string teststring = "teststring";
	

	/// <summary>
	/// Indexed by the ACHIEVEMENTS value. Each entry is both the id reported to Play Games and a
	/// PlayerPrefs key set to 1 on unlock, so its order must match that enum and GameManager's icon
	/// arrays.
	/// </summary>
	public string[] AchievementArray = new string[]{"YOUR_ACHIEVEMENT_ID_01" 
													,"YOUR_ACHIEVEMENT_ID_02" 
													,"YOUR_ACHIEVEMENT_ID_03" 
													,"YOUR_ACHIEVEMENT_ID_04" 
													,"YOUR_ACHIEVEMENT_ID_05" 
													,"YOUR_ACHIEVEMENT_ID_06" 
													,"YOUR_ACHIEVEMENT_ID_07" 
													,"YOUR_ACHIEVEMENT_ID_08" 
													,"YOUR_ACHIEVEMENT_ID_09" 
													,"YOUR_ACHIEVEMENT_ID_10" 
													,"YOUR_ACHIEVEMENT_ID_11" 
													,"YOUR_ACHIEVEMENT_ID_12" 
													,"YOUR_ACHIEVEMENT_ID_13" 
													,"YOUR_ACHIEVEMENT_ID_14" 
													,"YOUR_ACHIEVEMENT_ID_15" 
													,"YOUR_ACHIEVEMENT_ID_16" 
													,"YOUR_ACHIEVEMENT_ID_17" 
													,"YOUR_ACHIEVEMENT_ID_18" 
													,"YOUR_ACHIEVEMENT_ID_19" 
													,"YOUR_ACHIEVEMENT_ID_20" 
													,"YOUR_ACHIEVEMENT_ID_21" 
													,"YOUR_ACHIEVEMENT_ID_22" 
													,"YOUR_ACHIEVEMENT_ID_23" 
													,"YOUR_ACHIEVEMENT_ID_24" 
													,"YOUR_ACHIEVEMENT_ID_25" 
													,"YOUR_ACHIEVEMENT_ID_26"
													};
													
													
	/// <summary>
	/// Queue of unlocked ACHIEVEMENTS values that still need a banner; moveAchievementPlate removes
	/// from index 0.
	/// </summary>
	ArrayList achievementList = new ArrayList();

	/// <summary>
	/// Banner top edge: -53 keeps the 53-high plate above the visible area, and 0 shows it fully.
	/// </summary>
	float plateY = -53;

	private static Achievement _instance = null;


	public static Achievement SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Achievement)) as Achievement;
			}
			return _instance;
		}
	}


	void Start()
	{
	}

	public void OnGUI()
	{
		gui.setGUIScale();
		
		if ( !showAchievement )
		{
			return;
		}
				
		gui.BeginGroup( 205, plateY + 8, 514, 53, "" );
		gui.DrawTexture( 0,0, 514,  53, IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN );
		gui.Label( 90 , 6 , 514 ,53 , " " + GameManager.SharedInstance.AchievementIcons[currentAchievementId] , 16 , Color.black );
		gui.Label( 90 , 27 , 514 ,53 , " " + GameManager.SharedInstance.AchievementIconsDetail[currentAchievementId] , 13 , Color.white );
		gui.EndGroup();

		gui.BeginGroup( 212, plateY-1, 53 , 55, "" );
		// The icon texture is a strip of 26 icons, each 53 wide, drawn inside a 53-wide group so
		// only one shows; for id 3 the strip starts at x = -159, exposing pixels 159 to 212.
		gui.DrawTexture( (0 - currentAchievementId) * 53, 0, 53*26,  55, IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS );
		gui.EndGroup();
	}


	public void UnLock( ACHIEVEMENTS achievementId )
	{
		// Two flags are written: the icon-name key read by isUnLock and the service-id key read by
		// ShowAllUnlockedAchievements.
		PlayerPrefs.SetInt( GameManager.SharedInstance.AchievementIcons[(int)achievementId], 1);

		PlayerPrefs.SetInt( AchievementArray[(int)achievementId], 1);					

		if(!GameManager.m_CarrierBuild)
		{
			UnlockAchievement((int)achievementId);	
		}

		achievementList.Add( achievementId );

		// Only carrier builds show the banner, and only when none is running; a running coroutine
		// takes later queued ids itself when it finishes.
		if ( !showAchievement && GameManager.m_CarrierBuild)
		{
			StartCoroutine(moveAchievementPlate());
		}
	}


	public bool isUnLock( ACHIEVEMENTS achievementId )
	{
		// GetInt gives 0 for a key that was never set, so an achievement never unlocked reads as
		// false.
		return PlayerPrefs.GetInt(GameManager.SharedInstance.AchievementIcons[(int)achievementId]) == 1 ? true :false;
	}


	IEnumerator moveAchievementPlate()
	{
		showAchievement = true;
		count++;

		currentAchievementId = (int)achievementList[0];
		achievementList.RemoveAt(0);

		plateY = -53;

		// At 150 units per second, sliding the 53 units in or out takes about 0.35 s, and the
		// plate holds for 1.4 s in between.
		while ( plateY <= 0 )
		{
			yield return new WaitForSeconds(0);
			plateY += Time.deltaTime*300/2;
		}

		yield return new WaitForSeconds(1.4f);

		while ( plateY >= -53)
		{
			yield return new WaitForSeconds(0);
			plateY -= Time.deltaTime* 300/2;
		}
		
		showAchievement = false;

		yield return new WaitForSeconds(0.5f);

		// The next banner is chained only after this one has fully slid out, unless an unlock
		// during the pause has already started it.
		if ( achievementList.Count > 0 && !showAchievement )
		{
			StartCoroutine(moveAchievementPlate());
		}
	}






	//==================================================================================================================================
	//==================================================================================================================================
	//								ACHIEVEMENTS


	public delegate void VoidHandler();
	public VoidHandler Loginsuccesshandler;



	public void Init ()
	{
		
		Loginsuccesshandler = null;
		
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;

		GooglePlayGames.PlayGamesPlatform.Activate();
		
		// Login sets this key to 1 before it tries, so the automatic login happens at most once,
		// even if that attempt fails.
		if (PlayerPrefs.GetInt("DontAskForLogin") == 0)
		{
			Login();
		}
	}
	
	
	public void Login()
	{
		PlayerPrefs.SetInt("DontAskForLogin", 1);
		
		if (!Social.localUser.authenticated)
		{
			((GooglePlayGames.PlayGamesLocalUser)Social.localUser).Authenticate((bool success) =>
			{
				if(success)
				{
					OnLoginSuccess();
				}
				else
				{
					OnLoginFailed();
				}
			});
		}
	}	
	
	public bool IsGPGSLoggedIn()
	{
		return Social.localUser.authenticated;
	}

	
	public void OnLoginSuccess()
	{
		if(Loginsuccesshandler != null)
		{
			Loginsuccesshandler();
		}

		// Unlocks recorded while signed out are sent once the login succeeds.
		ShowAllUnlockedAchievements();

	}
	
	public void OnLoginFailed()
	{
	}

	public void UnlockAchievement (int index)
	{
		// Reports full progress, which unlocks the achievement; the result of the report is
		// ignored.
		Social.ReportProgress(SharedInstance.AchievementArray[index], 100.0f, (bool success) => { });
	}

	public void ShowAllUnlockedAchievements()
	{
		for (int i = 0 ; i < Achievement.SharedInstance.AchievementArray.Length ; i++)
		{
			if (PlayerPrefs.GetInt(SharedInstance.AchievementArray[i]) == 1)
			{
				UnlockAchievement(i);
			}
		}
	}
	
	public void Logout()
	{
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
	}

}
