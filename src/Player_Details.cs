using System;

public enum BATSMAN_TYPE
{
	RIGHT_HAND,
	LEFT_HAND
}

public enum BOWLER_TYPE
{
	NONE,
	FAST_BOWLER,
	MEDIUM_FAST_BOWLER,
	SPIN_BOWLER
}

/// <summary>
/// One player of a team with his batting and bowling figures for the match being played.
/// </summary>
public class Player_Details
{
	public int PlayerId;
	public string Name = string.Empty;
	public string BatsmanTypeLabel = string.Empty;
	public BATSMAN_TYPE batsManType;
	public string BowlerBowlingTypeLabel = string.Empty;
	public BOWLER_TYPE BowlerBowlingType = BOWLER_TYPE.NONE;

	public bool isAvailable = true;
	public bool isOut = false;
	public string outStatus = string.Empty;
	public int BatsmanRuns;
	public int BallsPlayed;

	public bool isBowlerAvailable = true;
	public int OverCount;
	public int Maidens;
	public int BowlerRuns;
	public int Wickets;
	public int goodBallsThrown;

	// Best first: most runs, then most wickets.
	public static int CompareByRuns(Player_Details a, Player_Details b)
	{
		return b.BatsmanRuns.CompareTo(a.BatsmanRuns);
	}

	public static int CompareByWickets(Player_Details a, Player_Details b)
	{
		return b.Wickets.CompareTo(a.Wickets);
	}
}
