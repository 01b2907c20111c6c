/*
 * Purchase states: purchased 0, canceled 1, refunded 2, each set explicitly.
 */
using UnityEngine;

public enum GooglePurchaseState:int {
	PURCHASED = 0,
	CANCELED = 1,
	REFUNDED = 2
}
