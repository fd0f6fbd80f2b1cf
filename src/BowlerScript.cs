using UnityEngine;

/// <summary>
/// Holds the bowler of the current over: GameManager.BowlerIndex (a PlayerId) of the bowling
/// side.
/// </summary>
public class BowlerScript : MonoBehaviour
{
	private static BowlerScript _instance = null;

	public Player_Details bowler;

	public static BowlerScript SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(BowlerScript)) as BowlerScript;
			}
			return _instance;
		}
	}

	public void SetBowlerDetailsObject()
	{
		bowler = InGamecontroller.FindPlayer(InGamecontroller.SharedInstance.BowlingTeam, GameManager.SharedInstance.BowlerIndex);
	}

	public void ClearBowler()
	{
		bowler = null;
	}
}
