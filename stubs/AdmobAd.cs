// Stand-in for the AdMob plug-in's AdmobAd, an ad network that no network reaches here: an interstitial
// that was loaded is "shown" by counting it, which the example's show prints.
public class AdmobAd
{
    internal static AdmobAd instance;
    bool loaded;

    public int shown { get; private set; }

    public static AdmobAd Instance()
    {
        return instance ?? (instance = new AdmobAd());
    }

    public void LoadInterstitialAd(bool option)
    {
        loaded = true;
    }

    public void ShowInterstitialAd()
    {
        if (loaded)
        {
            shown++;
            loaded = false;
        }
    }
}
