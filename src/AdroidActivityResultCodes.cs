/// <summary>
/// Activity result codes where RESULT_OK is -1 and RESULT_CANCELED is 0.
/// </summary>
public enum AdroidActivityResultCodes : int {
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
}
