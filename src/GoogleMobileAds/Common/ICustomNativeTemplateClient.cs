#region

using System.Collections.Generic;

#endregion

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface defines the key methods necessary to build a Custom Native Template AdLoader.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Image assets come back as raw bytes, not textures, so callers decode them.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();
        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
