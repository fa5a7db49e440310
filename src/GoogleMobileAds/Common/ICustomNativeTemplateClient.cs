/*
 * Reads a custom native template ad: its template id, its asset names, and text or image bytes per
 * asset key, plus click and impression reporting.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
