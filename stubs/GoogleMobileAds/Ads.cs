// Stand-in of the mobile ad SDK (not the SDK itself): no network and no real ads. It prints what it
// is asked to load, show or hide.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show() { Console.WriteLine("Ad: interstitial shows (" + adUnitId + ")"); }
        public void Destroy() { loaded = false; }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly Enum position;

        /// <summary>The position is the game's AdPosition, which its copy of the SDK's files defines.</summary>
        public BannerView(string adUnitId, AdSize adSize, Enum position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) { Console.WriteLine("Ad: banner loaded (" + adUnitId + ", " + position + ")"); }
        public void Show() { Console.WriteLine("Ad: banner shown"); }
        public void Hide() { Console.WriteLine("Ad: banner hidden"); }
        public void Destroy() { Console.WriteLine("Ad: banner destroyed"); }
    }
}
