using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Asset reads take a key; GetAvailableAssetNames lists the asset names available to pass.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        //  Returns the template id of the ad.
        string GetTemplateId();

        //  Returns an image or sets its url.
        byte[] GetImageByteArray(string key);

        //  Returns asset names.
        List<string> GetAvailableAssetNames();

        //  Returns the text.
        string GetText(string key);

        //  Performs click on an asset.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
