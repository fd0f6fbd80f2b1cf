using UnityEngine;
using System.Collections;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Points each screen state at the method GUIManager draws for it. SPLASH and ICC_TROPHY have
	/// no screen.
	/// </summary>
	void RegisterGameStates()
	{
		GameStates.RegisterState(GAME_STATE.MAIN_MENU, MainMenu);
		GameStates.RegisterState(GAME_STATE.DAILY_BONUS, DailyBonus);
		GameStates.RegisterState(GAME_STATE.SPIN_TO_WIN, Spin_To_Win);
		GameStates.RegisterState(GAME_STATE.INSUFFICIENT_COINS_POPUP, InsufficientCoinsPopUp);
		GameStates.RegisterState(GAME_STATE.NONE, None);
		GameStates.RegisterState(GAME_STATE.ABOUT_US, AboutUs);
		GameStates.RegisterState(GAME_STATE.HELP, help);
		GameStates.RegisterState(GAME_STATE.STORE, store);
		GameStates.RegisterState(GAME_STATE.ACHIEVEMENTS, Achievements);
		GameStates.RegisterState(GAME_STATE.POPUP_NO_INTERNET, NoInternetPopUp);
		GameStates.RegisterState(GAME_STATE.SELECT_TEAM, SelectTeam);
		GameStates.RegisterState(GAME_STATE.PLAY_MODE, Playmode);
		GameStates.RegisterState(GAME_STATE.SELECT_TEAM_TOUR, SelectTeamTour);
		GameStates.RegisterState(GAME_STATE.GROUP_POINTS_TABLE, GroupsPointTable);
		GameStates.RegisterState(GAME_STATE.TOUR_TEAMS_MATCH, Tour_Teams_Match);
		GameStates.RegisterState(GAME_STATE.INGAME, InGame);
		// The bowler walking back to his mark is part of the match screen.
		GameStates.RegisterState(GAME_STATE.BOWLER_RETURN_TOP, InGame);
		GameStates.RegisterState(GAME_STATE.START_BATSMAN_SELECT_SCREEN, StartBatsmanSelectScreen);
		GameStates.RegisterState(GAME_STATE.BATSMAN_SELECT_SCREEN, BatsmanSelectScreen);
		GameStates.RegisterState(GAME_STATE.BOWLER_SELECT_SCREEN, BowlerSelectScreen);
		GameStates.RegisterState(GAME_STATE.PAUSE_MENU, PauseMenu);
		GameStates.RegisterState(GAME_STATE.PAUSE_TO_MAIN_MENU, Pause_Main_Menu);
		GameStates.RegisterState(GAME_STATE.SCORE_BOARD, ScoreBoard);
		GameStates.RegisterState(GAME_STATE.INNINGS_END, InningsEnd);
		GameStates.RegisterState(GAME_STATE.GAME_DECISION, GameDecision);
	}

	/// <summary>
	/// Fills the teams, grounds, groups and fixtures, the spin & win rows and the group table star
	/// offsets, then loads what was saved: coins, tournament team and group table.
	/// </summary>
	void setGameData()
	{
		// Team order is fixed: the flag and team textures are picked by this index.
		string[] teams = { "India", "Pakistan", "Australia", "South Africa", "England", "New Zealand", "Sri Lanka", "West Indies" };

		// Eleven players per team, index-aligned with the batting hand and the bowling type.
		string[] players = {
			"Aarav Deshkar#Kiran Malvade#Nikhil Hampiwal#Varun Hebbal#Manav Kulkar#Tarun Sethwal#Rajat Oberkar#Ishan Thakkal#Pranav Doshan#Yash Mehrule#Aditya Ranebur",
			"Adeel Sarwani#Hamza Lodhran#Haris Mardanvi#Faraz Qadeeri#Usman Chakwali#Zain Hunzai#Saad Okarvi#Talha Swatkhel#Owais Jhelumi#Hassan Kalamvi#Noman Bannuwal",
			"Liam Carraway#Josh Thornbury#Callum Birchfield#Nathan Wexley#Tom Ashgrove#Riley Dunmore#Jack Pendleton#Sam Kirrawee#Cooper Lindqvist#Brody Tallis#Declan Yarrow",
			"Thabo Mathebe#Johan Kleinveld#Riaan Bezuidt#Sipho Dlamuze#Dewald Steynberg#Lungile Ndabeni#Francois Mareek#Themba Ngcobe#Wian Oosthuys#Ruan Pretzer#Lwazi Kuruman",
			"Oliver Ashcombe#Harry Blenkin#George Pembury#Alfie Thursby#Charlie Wyndcroft#Freddie Ollerton#Archie Bexley#Toby Grantham#Jamie Halstow#Ed Fairbourne#Will Carnaby",
			"Hamish Rotherby#Lachlan Kerridge#Finn Matagi#Corey Tawhiri#Blair Wanaka#Logan Ferrier#Mason Kaihu#Ethan Ruapehu#Reuben Tasman#Angus Dunstall#Tama Whareroa",
			"Kasun Dissawela#Nuwan Rathmalage#Dilan Heenkenda#Ruwan Pathiragoda#Tharindu Welikala#Sahan Elpitiya#Isuru Madampe#Dinesh Kotalawa#Pasan Hiniduma#Malith Ambewela#Chathura Deniyaya",
			"Tyrese Arima#Jalen Mayaro#Marcus Couva#Devon Chaguanas#Nigel Sauteurs#Omari Bathsheba#Kyle Speyside#Rashad Linstead#Darnell Portland#Jermaine Soufriere#Akeem Runaway"
		};
		string[] battingHands = {
			"RH#LH#RH#RH#LH#RH#RH#RH#LH#RH#RH",
			"RH#RH#LH#RH#RH#LH#RH#RH#RH#LH#RH",
			"LH#RH#RH#LH#RH#RH#RH#LH#RH#RH#RH",
			"RH#LH#RH#RH#RH#LH#RH#RH#RH#RH#LH",
			"RH#RH#RH#LH#RH#RH#LH#RH#RH#LH#RH",
			"LH#RH#RH#RH#LH#RH#RH#RH#LH#RH#RH",
			"LH#LH#RH#RH#RH#RH#LH#RH#RH#RH#LH",
			"LH#RH#LH#RH#RH#RH#RH#LH#RH#RH#RH"
		};
		// Six bowlers a team: twenty overs need five at the limit of four overs each.
		string[] bowlingTypes = {
			"-#-#-#-#Spin#-#Medium Fast#Spin#Fast#Fast#Medium Fast",
			"-#-#-#-#-#Medium Fast#Spin#Fast#Spin#Fast#Fast",
			"-#-#-#-#Medium Fast#-#Spin#Fast#Medium Fast#Fast#Spin",
			"-#-#-#-#-#Medium Fast#Fast#Spin#Fast#Medium Fast#Fast",
			"-#-#-#-#Spin#-#Medium Fast#Fast#Spin#Fast#Medium Fast",
			"-#-#-#-#-#Medium Fast#Fast#Medium Fast#Spin#Fast#Fast",
			"-#-#-#-#Spin#-#Medium Fast#Spin#Fast#Spin#Medium Fast",
			"-#-#-#-#-#Fast#Medium Fast#Spin#Fast#Fast#Spin"
		};

		TEAMS.Clear();
		GROUND.Clear();
		Group_A.Clear();
		Group_B.Clear();

		for (int i = 0; i < teams.Length; i++)
		{
			TEAMS.Add(teams[i]);
			Team[teams[i]] = players[i];
			BatsMan_Type[teams[i]] = battingHands[i];
			Bowler_Bowling_Type[teams[i]] = bowlingTypes[i];
			if (i < 4)
			{
				Group_A.Add(teams[i]);
			}
			else
			{
				Group_B.Add(teams[i]);
			}
		}
		GROUND.AddRange(Ground_indian);

		// Group fixtures by place in the group: each round, the two pairs meet, the first pair at
		// ground r, the second at ground r+1. Matches holds a team's opponents for rounds 0..2,
		// then the grounds of those rounds.
		int[,,] rounds = {
			{ { 0, 1 }, { 2, 3 } },
			{ { 0, 2 }, { 1, 3 } },
			{ { 0, 3 }, { 1, 2 } }
		};
		ArrayList[] groups = { Group_A, Group_B };
		foreach (ArrayList group in groups)
		{
			for (int team = 0; team < group.Count; team++)
			{
				string[] opponents = new string[3];
				string[] grounds = new string[3];
				for (int round = 0; round < 3; round++)
				{
					for (int pair = 0; pair < 2; pair++)
					{
						int first = rounds[round, pair, 0];
						int second = rounds[round, pair, 1];
						if (first == team || second == team)
						{
							opponents[round] = (string)group[first == team ? second : first];
							grounds[round] = (string)GROUND[(round + pair) % GROUND.Count];
						}
					}
				}
				Matches[(string)group[team]] = string.Join("#", opponents) + "#" + string.Join("#", grounds);
			}
		}

		// Spin & win packs: the checkbox of row i sits where Spin_To_Win draws it.
		buttonList = new ToggleAction[ballCount.Length];
		for (int i = 0; i < buttonList.Length; i++)
		{
			buttonList[i] = new ToggleAction();
			buttonList[i].position = new Rect(155, 52 * i + 206, 34, 34);
			buttonList[i].currentValue = "" + ballCount[i];
		}

		// The star sits just left of the team name in the group table, the same for every team.
		Astrix = new int[] { 20, 20, 20, 20, 20, 20, 20, 20 };

		TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned");
		TournamentplayerTeamIndex = PlayerPrefs.GetInt("TournamentplayerTeamIndex");
		getGroupTableData();
	}

	/// <summary>
	/// Shows the loading overlay until the new scene's screen clears isLoading.
	/// </summary>
	public void LoadLevel(string name)
	{
		isLoading = true;
		Application.LoadLevel(name);
	}
}
