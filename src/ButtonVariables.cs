using UnityEngine;

/// <summary>
/// Holds the level index of a level button in the menu's grid.
/// </summary>
public class ButtonVariables : MonoBehaviour {

	public int index;
}
