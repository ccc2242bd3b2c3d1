using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Google mobile ads custom native template client interface.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        // Retrieve the template identifier
        string GetTemplateId();

        // Retrieve Image given a key
        byte[] GetImageByteArray(string key);

        // Retrieve a list of the assets in the object
        List<string> GetAvailableAssetNames();

        // Get the text for a given key
        string GetText(string key);

        // Performs a click
        void PerformClick(string assetName);

        // Records an impression
        void RecordImpression();
    }
}
