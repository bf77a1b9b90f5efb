// Stand-ins for three ad SDKs: Prime31's AdMob plug-in, Heyzap and AMR. There is no network: a
// request, fetch or load makes that ad ready at once; showing a ready ad prints it and calls back
// as the SDK does.
using System;
using UnityEngine;

static class StubAd
{
    // Shows a ready ad: prints it and says it was shown; an ad that is not ready is not shown.
    public static bool Show(ref bool ready, string what)
    {
        if (!ready)
            return false;
        ready = false;
        Debug.Log(what + " shown");
        return true;
    }
}

namespace Prime31
{
    public enum AdMobBanner
    {
        SmartBanner
    }

    public enum AdMobLocation
    {
        BottomCenter
    }

    public static class AdMob
    {
        static bool interstitialReady;

        /// <summary>
        /// Both ad unit IDs are ignored and nothing is drawn; the call only logs. The Prime31
        /// plug-in creates a banner for the ad unit of the running platform.
        /// </summary>
        public static void createBanner(string androidAdUnitId, string iosAdUnitId, AdMobBanner bannerType, AdMobLocation placement) =>
            Debug.Log("AdMob: " + bannerType + " created at " + placement);

        public static void destroyBanner() => Debug.Log("AdMob: banner destroyed");

        public static void requestInterstitial(string androidAdUnitId, string iosAdUnitId) => interstitialReady = true;

        public static bool isInterstitialReady() => interstitialReady;

        public static void displayInterstitial() => StubAd.Show(ref interstitialReady, "AdMob: interstitial");
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        /// <summary>
        /// The publisher ID and the options are ignored and the call only logs, whereas Heyzap's
        /// Start initialises the SDK with them.
        /// </summary>
        public static void Start(string publisherId, int options) => Debug.Log("Heyzap: started");
    }

    public static class HZInterstitialAd
    {
        static bool ready;

        public static bool IsAvailable() => ready;

        public static void Fetch() => ready = true;

        public static void Show() => StubAd.Show(ref ready, "Heyzap: interstitial");
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static bool ready;
        static AdDisplayListener listener;

        public static bool IsAvailable() => ready;

        public static void Fetch() => ready = true;

        public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;

        public static void Show()
        {
            if (StubAd.Show(ref ready, "Heyzap: incentivized ad"))
                listener?.Invoke("incentivized_result_complete", "default");
        }
    }
}

namespace AMR
{
    public class AMRSdkConfig
    {
        public string ApplicationIdAndroid;
        public string InterstitialIdAndroid;
        public string RewardedVideoIdAndroid;
    }

    public class AMRBannerView
    {
        public void hideBanner() => Debug.Log("AMR: banner hidden");
    }

    public class AMRInterstitialView
    {
    }

    public class AMRRewardedVideoView
    {
    }

    public class AMRSDK
    {
        static bool interstitialReady;
        static bool rewardedVideoReady;
        static Action interstitialDismiss;
        static Action rewardedVideoDismiss;
        static Action rewardedVideoComplete;

        // Set by a test: the player closes the next rewarded video before it ends, so only its
        // dismiss is called back.
        public static bool closeNextRewardedVideo;

        public static void startWithConfig(AMRSdkConfig config) => Debug.Log("AMR: started " + config.ApplicationIdAndroid);

        public static void setOnInterstitialDismiss(Action onDismiss) => interstitialDismiss = onDismiss;

        public static void setOnRewardedVideoDismiss(Action onDismiss) => rewardedVideoDismiss = onDismiss;

        public static void setOnRewardedVideoComplete(Action onComplete) => rewardedVideoComplete = onComplete;

        public static void loadInterstitial() => interstitialReady = true;

        public static void loadRewardedVideo() => rewardedVideoReady = true;

        public static bool isInterstitialReady() => interstitialReady;

        public static bool isRewardedVideoReady() => rewardedVideoReady;

        public static void showInterstitial()
        {
            if (StubAd.Show(ref interstitialReady, "AMR: interstitial"))
                interstitialDismiss?.Invoke();
        }

        public static void showRewardedVideo()
        {
            if (!StubAd.Show(ref rewardedVideoReady, "AMR: rewarded video"))
                return;
            if (!closeNextRewardedVideo)
                rewardedVideoComplete?.Invoke();
            closeNextRewardedVideo = false;
            rewardedVideoDismiss?.Invoke();
        }

        public static void onPause() => Debug.Log("AMR: onPause");

        public static void onStop() => Debug.Log("AMR: onStop");

        public static void onStart() => Debug.Log("AMR: onStart");

        public static void onResume() => Debug.Log("AMR: onResume");

        public static void onDestroy() => Debug.Log("AMR: onDestroy");
    }
}
