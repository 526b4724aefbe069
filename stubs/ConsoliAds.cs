// Stand-in for the ConsoliAds ad SDK: no ads are served; each call prints what would show at
// which place.
using System;

public class ConsoliAds
{
    public static ConsoliAds Instance = new ConsoliAds();
    bool bannerShown;

    public void ShowBanner(int place)
    {
        bannerShown = true;
        Console.WriteLine("Ad: banner shown at place " + place);
    }

    public void HideBanner()
    {
        if (bannerShown) Console.WriteLine("Ad: banner hidden");
        bannerShown = false;
    }

    public void ShowInterstitial(int place)
    {
        Console.WriteLine("Ad: interstitial shown at place " + place);
    }
}

namespace ConsoliAdmob
{
    // The scripts only import this namespace of the ad SDK; C# needs a type in it.
    internal static class Namespace
    {
    }
}
