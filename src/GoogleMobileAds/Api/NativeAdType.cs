namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents types of native ad formats supported by the library.
    /// </summary>
    public enum NativeAdType {

        /// <summary>
        /// Explicit value; keep it unchanged if more types are added.
        /// </summary>
        CustomTemplate = 0

    }
}
