/// <summary>
/// Log levels ordered by severity, from VERBOSE at 0 to ERROR 3.
/// </summary>
public enum GPLogLevel {
		VERBOSE = 0,
		INFO = 1,
		WARNING = 2,
		ERROR = 3
}
