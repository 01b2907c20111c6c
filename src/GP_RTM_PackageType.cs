/// <summary>
/// Package delivery mode using the same codes: RELIABLE 0, UNRELIABLE 1.
/// </summary>
public enum GP_RTM_PackageType : int {
		RELIABLE = 0,
		UNRELIABLE = 1
}
