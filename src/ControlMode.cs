///ControlMode Script
///Used for switching gameplay
using UnityEngine;

/// <summary>
/// Numbering starts at 1, so the default 0 is neither simple nor touch.
/// </summary>
public enum ControlMode : int {
	//Simple - control with arrow keys
	//Touch - control with tap on left and right side of the screen
	simple = 1, touch = 2
	}
