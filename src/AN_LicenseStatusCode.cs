/// <summary>
/// Outcome of a license check: allow is 0, don't allow 1, error 2.
/// </summary>
public enum AN_LicenseStatusCode : int {
	RESULT_ALLOW = 0,
	RESULT_DONTALLOW = 1,
	RESULT_ERROR = 2
}
