namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    // Represents a native ad configuration.
    public enum NativeAdType { 
        /// <summary>
        /// Custom template is the only native ad type defined.
        /// </summary>
        CustomTemplate,
    }
}
