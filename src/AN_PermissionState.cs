/// <summary>
/// Permission state codes: granted is 0 and denied is -1, not 1.
/// </summary>
public enum AN_PermissionState : int {
	PERMISSION_GRANTED = 0,
	PERMISSION_DENIED = -1
}
