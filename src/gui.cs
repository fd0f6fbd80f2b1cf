using UnityEngine;

/// <summary>
/// Draws the 960x640 design over Unity's GUI. Every rect is given in design units; setGUIScale
/// maps them to the real screen, and every texture comes from Images.
/// </summary>
public static class gui
{
	// Set by GUIManager when the back key goes down; the screen that handles it clears it.
	public static bool isBackKeyPressed = false;
	public static int backKeycount = 0;

	public static void setGUIScale()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 960f, Screen.height / 640f, 1f));
	}

	public static void SetQualityLevel()
	{
		// The screens are flat 2D art, so the fastest level is enough.
		QualitySettings.SetQualityLevel(0);
	}

	public static void DrawTexture(float x, float y, float width, float height, IMAGE_TYPE image)
	{
		GUI.DrawTexture(new Rect(x, y, width, height), Images.getTexture(image));
	}

	public static void Label(float x, float y, float width, float height, string text, int fontSize, Color color, TextAnchor anchor = TextAnchor.UpperLeft)
	{
		GUIStyle style = new GUIStyle();
		style.fontSize = fontSize;
		style.normal.textColor = color;
		style.alignment = anchor;
		style.wordWrap = true;
		GUI.Label(new Rect(x, y, width, height), text, style);
	}

	/// <summary>
	/// An image button: normal shows at rest, active while pressed. A disabled button is drawn
	/// but never reports a click.
	/// </summary>
	public static bool Button(float x, float y, float width, float height, IMAGE_TYPE normal, IMAGE_TYPE active, bool disabled = false, GUIStyle style = null, string text = "")
	{
		// A caller's style is copied, so its own backgrounds stay as they were.
		GUIStyle buttonStyle = style != null ? new GUIStyle(style) : new GUIStyle();
		buttonStyle.normal.background = Images.getTexture(normal);
		buttonStyle.active.background = Images.getTexture(active);

		if (!disabled)
		{
			return GUI.Button(new Rect(x, y, width, height), text, buttonStyle);
		}

		bool wasEnabled = GUI.enabled;
		GUI.enabled = false;
		GUI.Button(new Rect(x, y, width, height), text, buttonStyle);
		GUI.enabled = wasEnabled;
		return false;
	}

	public static bool Button(float x, float y, float width, float height, string text, GUIStyle style)
	{
		return GUI.Button(new Rect(x, y, width, height), text, style);
	}

	/// <summary>
	/// Shows the on texture while value is true and the off texture otherwise; returns the value
	/// after this pass, flipped when the toggle was clicked.
	/// </summary>
	public static bool ToggleButton(float x, float y, float width, float height, IMAGE_TYPE off, IMAGE_TYPE on, bool value, GUIStyle style = null)
	{
		GUIStyle toggleStyle = style != null ? new GUIStyle(style) : new GUIStyle();
		toggleStyle.normal.background = Images.getTexture(off);
		toggleStyle.onNormal.background = Images.getTexture(on);
		return GUI.Toggle(new Rect(x, y, width, height), value, string.Empty, toggleStyle);
	}

	public static void BeginGroup(float x, float y, float width, float height, string text)
	{
		GUI.BeginGroup(new Rect(x, y, width, height), text);
	}

	public static void EndGroup()
	{
		GUI.EndGroup();
	}
}
