using UnityEngine;

/// <summary>
/// A GUIItem that can be disabled; a disabled button ignores clicks.
/// </summary>
public class GUIItemButton : GUIItem
{
	public void setDisabled(bool bDisabled)
	{
		mbDisabled = bDisabled;
	}
}
