// Stand-in for the ad network's SDK (no network is reached, no ad is fetched or shown): an
// interstitial prints that it was shown and is counted.
using System;

public static class AdNetwork
{
    public static int shown;

    public static void ShowInterstitial()
    {
        shown++;
        Console.WriteLine("ad shown");
    }
}
