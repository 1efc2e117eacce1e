// Stands in for the AdMob interstitial plug-in: no ad is loaded or shown. Each request is counted in
// shown and raises OnAdOpened.
using System;

public class AdmobVNTIS_Interstitial
{
    static readonly AdmobVNTIS_Interstitial instance = new AdmobVNTIS_Interstitial();
    public static int shown;
    public event Action OnAdOpened;

    public static AdmobVNTIS_Interstitial _get() => instance;

    public static void _showInterstitialImmediately()
    {
        shown++;
        instance.OnAdOpened?.Invoke();
    }
}
