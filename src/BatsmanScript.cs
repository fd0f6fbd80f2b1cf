using UnityEngine;

/// <summary>
/// Holds the two batsmen at the crease: the striker (GameManager.BatsManIndex) and the
/// non-striker (GameManager.RunnerIndex), both PlayerIds of the side batting now.
/// </summary>
public class BatsmanScript : MonoBehaviour
{
	private static BatsmanScript _instance = null;

	public Player_Details striker;
	public Player_Details nonStriker;

	public static BatsmanScript SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(BatsmanScript)) as BatsmanScript;
			}
			return _instance;
		}
	}

	public void setBatsManDetailsObject()
	{
		InGamecontroller controller = InGamecontroller.SharedInstance;
		Player_Details newStriker = InGamecontroller.FindPlayer(controller.BattingTeam, GameManager.SharedInstance.BatsManIndex);
		Player_Details newNonStriker = InGamecontroller.FindPlayer(controller.BattingTeam, GameManager.SharedInstance.RunnerIndex);

		// A batsman who leaves the crease without being out (openers picked again after going back
		// from the power-up store) may still come in later.
		ReleaseIfReplaced(striker, newStriker, newNonStriker);
		ReleaseIfReplaced(nonStriker, newStriker, newNonStriker);

		striker = newStriker;
		nonStriker = newNonStriker;
		if(striker != null)
		{
			striker.isAvailable = false;
		}
		if(nonStriker != null)
		{
			nonStriker.isAvailable = false;
		}
	}

	void ReleaseIfReplaced(Player_Details previous, Player_Details newStriker, Player_Details newNonStriker)
	{
		if(previous != null && !previous.isOut && previous != newStriker && previous != newNonStriker)
		{
			previous.isAvailable = true;
		}
	}

	/// <summary>
	/// The batsmen change ends; GameManager's indices follow so the select screens replace the
	/// right one.
	/// </summary>
	public void SwapStrike()
	{
		Player_Details temp = striker;
		striker = nonStriker;
		nonStriker = temp;
		if(striker != null)
		{
			GameManager.SharedInstance.BatsManIndex = striker.PlayerId;
		}
		if(nonStriker != null)
		{
			GameManager.SharedInstance.RunnerIndex = nonStriker.PlayerId;
		}
	}

	public void ClearBatsmen()
	{
		striker = null;
		nonStriker = null;
	}
}
