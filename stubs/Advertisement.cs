// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that no network reaches here: no ad
// is ever ready, so the scripts fall back to AdmobAd.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady()
        {
            return false;
        }

        public static void Show()
        {
        }
    }
}
