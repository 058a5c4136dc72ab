// Stand-in for the TGSDK ad SDK, not the SDK itself: there is no ad network. No ad is ready unless
// a test's own call to ReadyAd readies one; with one ready, ShowAd plays it and PreloadAd reports
// it loaded through AwardVideoLoadedCallback.
using System;

namespace Together
{
    public static class TGSDK
    {
        static bool adReady;
        static string lastShown = string.Empty;

        public static Action<string> AwardVideoLoadedCallback;

        /// <summary>
        /// The app id given to Initialize, null before it.
        /// </summary>
        public static string AppId { get; private set; }

        public static bool Preloaded { get; private set; }

        public static int AdsShown { get; private set; }

        /// <summary>
        /// For tests only: makes an ad ready, or none.
        /// </summary>
        public static void ReadyAd(bool ready)
        {
            adReady = ready;
        }

        public static void Reset()
        {
            adReady = false;
            lastShown = string.Empty;
            AwardVideoLoadedCallback = null;
            AppId = null;
            Preloaded = false;
            AdsShown = 0;
        }

        public static void Initialize(string appid)
        {
            AppId = appid;
        }

        public static void PreloadAd()
        {
            Preloaded = true;
            if (adReady) AwardVideoLoadedCallback?.Invoke(lastShown);
        }

        public static bool CouldShowAd(string adId)
        {
            return adReady;
        }

        public static void ShowAd(string adId)
        {
            if (!adReady) return;
            lastShown = adId;
            AdsShown++;
        }
    }
}
