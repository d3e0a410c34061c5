// Stand-in for the Google Mobile Ads banner service: no network and no ad. It prints "banner shown" or
// "banner hidden" when the banner's visibility changes.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            SetShown(true);
        }

        public void Hide()
        {
            SetShown(false);
        }

        public void Destroy()
        {
            SetShown(false);
        }

        void SetShown(bool value)
        {
            if (shown != value)
            {
                Console.WriteLine(value ? "banner shown" : "banner hidden");
            }
            shown = value;
        }
    }
}
