/// <summary>
/// Service availability codes; values are not sequential, e.g. SERVICE_UPDATING is 18.
/// </summary>
public enum GP_PlayServicesStatus : int {
		SUCCESS = 0,
		SERVICE_MISSING = 1,
		SERVICE_UPDATING = 18,
		SERVICE_VERSION_UPDATE_REQUIRED = 2,
		SERVICE_DISABLED = 3,
		SERVICE_INVALID = 9
}
