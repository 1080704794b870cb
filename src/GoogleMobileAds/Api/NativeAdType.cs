/*
 * Native ad formats; CustomTemplate, value zero, is the only member.
 */
namespace GoogleMobileAds.Api {
	public enum NativeAdType {
		CustomTemplate = 0
	}
}
