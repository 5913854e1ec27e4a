// Stand-in for Google Mobile Ads (Android.Gms.Ads): no ad service is reached. A loaded interstitial or
// rewarded video is "shown" at once as one console line; a rewarded video then calls its listener
// as the SDK does, the reward before the close.
using System;
using Android.Content;
using Android.Gms.Ads.Reward;
using Android.Views;

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        public static string AppId { get; private set; }

        public static void Initialize(Context context, string applicationCode) => AppId = applicationCode;

        /// <summary>
        /// This returns a new object on each call, whereas the SDK hands out one shared instance.
        /// </summary>
        public static IRewardedVideoAd GetRewardedVideoAdInstance(Context context) => new RewardedVideoAd();
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public enum AdSize { Banner }

    public class AdListener : Java.Lang.Object
    {
        public virtual void OnAdLoaded() { }
        public virtual void OnAdFailedToLoad(int errorCode) { }
        public virtual void OnAdClosed() { }
    }

    public class AdView : View
    {
        public AdView(Context context) { }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }

        /// <summary>
        /// This reports a load at once, inside the same call. The SDK loads over the network and
        /// calls OnAdLoaded or OnAdFailedToLoad later.
        /// </summary>
        public void LoadAd(AdRequest request) => AdListener?.OnAdLoaded();
    }

    public class InterstitialAd
    {
        public InterstitialAd(Context context) { }

        public string AdUnitId { get; set; }
        public bool IsLoaded { get; private set; }

        /// <summary>
        /// The ad is marked loaded at once, with no request made. The SDK loads asynchronously and
        /// may fail.
        /// </summary>
        public void LoadAd(AdRequest request) => IsLoaded = true;

        public void Show()
        {
            if (!IsLoaded)
                return;
            IsLoaded = false;
            Console.WriteLine("Ad shown: Google interstitial " + AdUnitId);
        }
    }

    class RewardedVideoAd : IRewardedVideoAd
    {
        public bool IsLoaded { get; private set; }
        public IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        string adUnitId;

        public void LoadAd(string adUnitId, AdRequest request)
        {
            this.adUnitId = adUnitId;
            IsLoaded = true;
            RewardedVideoAdListener?.OnRewardedVideoAdLoaded();
        }

        public void Show()
        {
            if (!IsLoaded)
                return;
            IsLoaded = false;
            Console.WriteLine("Ad shown: Google rewarded video " + adUnitId);
            var listener = RewardedVideoAdListener;
            listener.OnRewardedVideoAdOpened();
            listener.OnRewardedVideoStarted();
            listener.OnRewarded(new RewardItem());
            listener.OnRewardedVideoAdClosed();
        }
    }

    class RewardItem : IRewardItem { }
}

namespace Android.Gms.Ads.Reward
{
    public interface IRewardItem { }

    public interface IRewardedVideoAd
    {
        bool IsLoaded { get; }
        IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        void LoadAd(string adUnitId, AdRequest request);
        void Show();
    }

    public interface IRewardedVideoAdListener
    {
        void OnRewarded(IRewardItem reward);
        void OnRewardedVideoAdClosed();
        void OnRewardedVideoAdFailedToLoad(int errorCode);
        void OnRewardedVideoAdLeftApplication();
        void OnRewardedVideoAdLoaded();
        void OnRewardedVideoAdOpened();
        void OnRewardedVideoStarted();
    }
}
