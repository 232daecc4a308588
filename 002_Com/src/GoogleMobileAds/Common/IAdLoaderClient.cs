/*
 * Declares the client side of ad loading. An ad loader client starts a load from an AdRequest and
 * reports either a failure or a loaded custom template through its two events. A template client
 * exposes its template id, its text and image assets by key, and click and impression reporting.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    #region Interface definitions

    // Client interface for receiving object creation callbacks from AdLoader.
    public interface IAdLoaderClient
    {
        #region AdLoader callback events

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        #endregion

        #region AdLoader methods

        void LoadAd(AdRequest request);

        #endregion
    }

    // Client interface for interacting with CustomNativeTemplate callback methods.
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);

        void PerformClick(string assetName);
        void RecordImpression();
    }

    #endregion
}
