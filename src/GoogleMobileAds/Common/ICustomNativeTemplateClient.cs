namespace GoogleMobileAds.Common
{
    using System;
    using System.Collections.Generic;

    // The interface for UI specfic CustomNative client.
    public interface ICustomNativeTemplateClient
    {
        // Get the id of the underlying custom template.
        string GetTemplateId();

        // Gets raw byte encoding of the image asset associated data with specified key.
        byte[] GetImageByteArray(string key);

        // Gets the keys to Image assets gotten through GetImageByteArray(String) along with
        // asset keys to String assets, gotten through String GetText(String).
        List<string> GetAvailableAssetNames();

        // Gets the text asset for the associated key that is owned by the native ad.
        string GetText(string key);

        // Performs a click action for a given asset.
        void PerformClick(string assetName);

        // Records an impression of the ad.
        void RecordImpression();
    }
}
