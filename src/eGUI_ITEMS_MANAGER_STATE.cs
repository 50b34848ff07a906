using UnityEngine;

/// <summary>
/// The stages of a GUIItemsManager screen, from its entry fade to the end of its exit fade.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled,
	Exiting,
	ExitComplete
}
