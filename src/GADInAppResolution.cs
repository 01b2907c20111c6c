/// <summary>
/// Only RESOLUTION_SUCCESS, value 0, means the product is owned, whether just bought or already
/// held. Values 1 to 3 are the failure and cancel outcomes.
/// </summary>
public enum GADInAppResolution {
	/// <summary>
	/// Resolution is set to RESOLUTION_SUCCESS if the user purchases or already
	/// owns the inapp product.
	/// </summary>
	RESOLUTION_SUCCESS = 0,
	/// <summary>
	/// Resolution is set to RESOLUTION_FAILURE if an error occurs during the inapp
	/// purchase, or the user does not purchase the product. Check to see if there is a
	/// network connection, and re-set up the inapp purchase.
	/// </summary>
	RESOLUTION_FAILURE = 1,
	/// <summary>
	/// Resolution is set to RESOLUTION_INVALID_PRODUCT if the specified inapp
	/// product has not been published yet, or is not available in the user's locale.
	/// Check to see if the inapp product is published.
	/// </summary>
	RESOLUTION_INVALID_PRODUCT = 2,
	/// <summary>
	/// Resolution is set to RESOLUTION_CANCELLED if the user cancelled the inapp
	/// purchase flow.
	/// </summary>
	RESOLUTION_CANCELLED = 3
}
