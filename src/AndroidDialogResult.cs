/// <summary>
/// Dialog button outcomes with fixed codes from YES (0) to CLOSED (5).
/// </summary>
public enum AndroidDialogResult : int {
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5
}
