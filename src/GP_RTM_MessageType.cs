/// <summary>
/// Message delivery mode: Reliable is 0 and Unreliable is 1, fixed explicitly.
/// </summary>
public enum GP_RTM_MessageType {
		Reliable = 0,
		Unreliable = 1
}
