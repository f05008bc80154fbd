// Plain stand-in for the Google Mobile Ads SDK (not its code): there is no ad network here, so an ad
// loads at once unless it has no ad unit id, and showing it is only recorded. It compiles with the
// game's scripts, beside src/GoogleMobileAds/Api/AdFailedToLoadEventArgs.cs, as the SDK's scripts do.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class InterstitialAd
    {
        public static int showCount;
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(adUnitId)) OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
            else loaded = true;
        }

        public bool IsLoaded() => loaded;

        /// <summary>A loaded interstitial is shown once.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            showCount++;
        }
    }

    public class BannerView
    {
        /// <summary>Whether the screen's banner shows.</summary>
        public static bool visible;

        public BannerView(string adUnitId) { }

        public void LoadAd(AdRequest request) { visible = true; }
        public void Hide() { visible = false; }
        public void Show() { visible = true; }
    }
}
