// Stand-in for Unity Ads (Com.Unity3d.Ads.Android): no ad service is reached. Once initialised it can
// always show; Show plays the video at once as one console line and calls the listener as the SDK
// does, in the zone last set.
using System;
using Android.App;

namespace Com.Unity3d.Ads.Android
{
    public interface IUnityAdsListener
    {
        void OnFetchCompleted();
        void OnFetchFailed();
        void OnHide();
        void OnShow();
        void OnVideoCompleted(string p0, bool p1);
        void OnVideoStarted();
    }

    public static class UnityAds
    {
        static IUnityAdsListener listener;

        public static string Zone { get; private set; }

        public static bool Init(Activity activity, string gameId, IUnityAdsListener adsListener)
        {
            listener = adsListener;
            return true;
        }

        public static bool CanShow() => listener != null;

        public static void SetZone(string zone) => Zone = zone;

        public static bool Show()
        {
            if (!CanShow())
                return false;
            Console.WriteLine("Ad shown: Unity " + Zone);
            listener.OnShow();
            listener.OnVideoStarted();
            listener.OnVideoCompleted("", false);
            listener.OnHide();
            return true;
        }
    }
}
