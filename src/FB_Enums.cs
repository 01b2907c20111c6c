/// <summary>
/// Enums for request state, HTTP method, permission status, profile image size and request action;
/// unnumbered members count from 0.
/// </summary>
public enum FB_AppRequestState : int {
	Pending,
	Deleted
}

public enum FB_HttpMethod : int {
	GET = 0,
	POST = 1,
	DELETE = 2
}

public enum FB_PermissionStatus : int {
	Granted,
	Declined
}

public enum FB_ProfileImageSize : int {
	large,
	normal,
	small,
	square
}

public enum FB_RequestActionType : int {
	Send = 0,
	AskFor = 1,
	Turn = 2,
	Undefined = 3
}
