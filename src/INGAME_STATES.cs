/// <summary>
/// Steps of a match inside the INGAME screen, advanced by InGamecontroller.UpdateState.
/// </summary>
public enum INGAME_STATES
{
	SELECT_FIRST_BATSMAN,
	E_BATS_MAN_SELECTION,
	BATSMAN_ENTERING_GROUND,
	SHOW_PITCH,
	SET_BALL_CURSOR
}
