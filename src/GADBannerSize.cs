/// <summary>
/// Represents the requested size of the banner. Define your banner size by setting the
/// size to one of the descriptive constants below. These constants correspond to
/// common IAB ad sizes (see <a href="http:/www.iab.net/iab_products_and_industry_services/508676/508767/adunitreference">link</a>).
/// </summary>
public enum GADBannerSize : int {
	/// <summary>
	/// Mobile Marketing Association (MMA) banner ad size (320x50 density-independent
	/// pixels).
	/// </summary>
	BANNER = 1,
	/// <summary>
	/// Smart banner ad size. On devices with widths of 480 dp or less, smart
	/// banners will render at either full-width x 32dp, full-width x 50dp, or
	/// full-width x 90dp depending on whether the device is a phone or tablet; on
	/// devices with widths of greater than 480 dp, smart banners will render at 728x90
	/// (see <a href="http:/support.google.com/dfp_sb/bin/answer.py?answer=3062325">link</a>).
	/// </summary>
	SMART_BANNER = 2,
	/// <summary>
	/// Interactive Advertising Bureau (IAB) full banner ad size (468x60 density-independent
	/// pixels).
	/// </summary>
	FULL_BANNER = 3,
	/// <summary>
	/// Interactive Advertising Bureau (IAB) leaderboard ad size (728x90 density-independent
	/// pixels).
	/// </summary>
	LEADERBOARD = 4,
	/// <summary>
	/// Interactive Advertising Bureau (IAB) medium rectangle ad size (300x250 density-independent
	/// pixels).
	/// </summary>
	MEDIUM_RECTANGLE = 5
};
