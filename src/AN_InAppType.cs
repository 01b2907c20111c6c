/// <summary>
/// Purchase kinds: consumable, non-consumable or subscription, numbered 0, 1, 2 by order.
/// </summary>
public enum AN_InAppType  {
	Consumable,
	NonConsumable,
	Subscription
}
