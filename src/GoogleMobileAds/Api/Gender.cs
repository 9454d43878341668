namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    // Represents the keyword enumeration choices.
    public enum Gender
    {
        // An unknown gender.
        Unknown = 0,

        // Male gender.
        Male = 1,

        // Female gender.
        Female = 2
    }
}
