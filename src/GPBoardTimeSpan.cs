/// <summary>
/// Time spans declared from widest to narrowest; TODAY is 0, ALL_TIME 2.
/// </summary>
public enum GPBoardTimeSpan {
		ALL_TIME = 2,
		WEEK = 1,
		TODAY = 0
}
