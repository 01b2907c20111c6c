/// <summary>
/// Plus button sizes with explicit codes 0 to 3; SIZE_STANDARD is 3.
/// </summary>
public enum AN_PlusBtnSize : int {
		SIZE_SMALL = 0,
		SIZE_MEDIUM = 1,
		SIZE_TALL = 2,
		SIZE_STANDARD = 3
}
