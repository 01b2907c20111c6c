/// <summary>
/// Dialog theme choices with explicit codes 0 to 4, one per theme.
/// </summary>
public enum AndroidDialogTheme  {
	ThemeDeviceDefaultDark = 0,
	ThemeDeviceDefaultLight = 1,
	ThemeHoloDark = 2,
	ThemeHoloLight = 3,
	ThemeTraditional = 4
}
