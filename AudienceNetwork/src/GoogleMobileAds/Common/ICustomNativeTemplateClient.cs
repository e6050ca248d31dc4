using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Implemented per platform. GetText and GetImageByteArray take asset keys, and
    /// GetAvailableAssetNames lists those available.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Gets the templated id.
        string GetTemplateId();

        // Gets the image byte array for the given asset key.
        byte[] GetImageByteArray(string key);

        // Gets the available asset names.
        List<string> GetAvailableAssetNames();

        // Gets the string based asset with the given key.
        string GetText(string key);

        // Notifies the native ad client that a click was performed.
        void PerformClick(string assetName);

        // Notifies the native ad client that an impression was recorded.
        void RecordImpression();
    }
}
