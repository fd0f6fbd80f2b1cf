using UnityEngine;

/// <summary>
/// One row of the spin & win pack list: its checkbox rect and the ball count it buys.
/// </summary>
public class ToggleAction
{
	public bool isSelected;
	public Rect position;
	public string currentValue = string.Empty;
}
