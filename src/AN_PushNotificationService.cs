/// <summary>
/// Push notification service choice; Google, OneSignal, Parse get 0, 1, 2 implicitly.
/// </summary>
public enum AN_PushNotificationService  {
	Google,
	OneSignal,
	Parse
}
