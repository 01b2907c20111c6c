/// <summary>
/// Gender codes starting at 1: Male is 1, Female is 2.
/// </summary>
public enum FB_Gender : int {
	Male = 1,
	Female = 2
}
