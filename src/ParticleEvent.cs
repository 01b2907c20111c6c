/* Specifies type of Event (e.g. for AttackEvent there Attack, etc.) 
*/
using UnityEngine;

/// <summary>
/// None is 0, so an unset field means no event.
/// </summary>
public enum ParticleEvent : int {
	None = 0,
	Attack = 1,
	UI = 2
		
}
