/// <summary>
/// Two-choice flag; by declaration order Yes is 0 and No is 1.
/// </summary>
public enum AN_Bool {
	Yes,
	No
}
