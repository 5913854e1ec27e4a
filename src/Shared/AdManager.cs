/*
 * Wraps two ad SDKs, Google Mobile Ads and Unity Ads, behind the calls the game makes. CreateAd
 * must run first: it stores the activity, adds a bottom banner, and creates the interstitial,
 * rewarded-video and Unity objects that every other method uses. Loading and showing Google ads
 * are posted to the UI thread through activity.RunOnUiThread, with arguments handed over in fields
 * such as currentLevel. Rewards and video-closed events reach ScreenManager._instance through
 * Activity1 for Google videos, and through UnityAdListener for Unity videos played in the
 * "rewardedVideo" zone.
 */
using Android.Gms.Ads;
using Android.Gms.Ads.Reward;
using System;
using Android.Widget;
using Android.Content;
using Android.App;
using Android.Views;
using Java.Lang;
using Com.Unity3d.Ads.Android;

namespace Shared
{
    public class AdManager
    {
        private string fullScreenID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        private string BannerID = "YOUR_ADMOB_BANNER_UNIT_ID";
        public string rewarded_videoID = "YOUR_ADMOB_REWARDED_UNIT_ID";
        private string appId = "YOUR_ADMOB_APP_ID";
        private string unity_id = "YOUR_UNITY_GAME_ID";
        private string test_device_id = "YOUR_TEST_DEVICE_ID";
        public InterstitialAd mInterstitialAd;
        Activity1 activity;
        public LinearLayout layoutBanner, layoutFacebookBanner;
        public string userAgent;
        private int currentLevel;
        UnityAdListener listener;
        AdMobBannerlistener banner_listener;
        public IRewardedVideoAd reward;
        /// <summary>
        /// Static and defaulting to Google, the first enum value; it decides which SDK
        /// ShowRewardedVideo tries first.
        /// </summary>
        public static AdPriority adPriority;

        public enum AdPriority
        {
            Google,
            Unity
        }
        public void CreateAd(Activity1 _activity)
        {
            MobileAds.Initialize(_activity, appId);
            activity = _activity;

            AdView mAdView = new AdView(activity);
            mAdView.AdSize = AdSize.Banner;
            mAdView.AdUnitId = BannerID;
            mAdView.Visibility = ViewStates.Visible;

            banner_listener = new AdMobBannerlistener();
            mAdView.AdListener = banner_listener;
            // Every ad request registers test_device_id as a test device.
            AdRequest adRequest = new AdRequest.Builder().AddTestDevice(test_device_id).Build();
            mAdView.LoadAd(adRequest);

            // The banner sits centered at the bottom of a layout that fills the screen, added on
            // top of the activity's existing content.
            layoutBanner = new LinearLayout(activity);
            layoutBanner.SetHorizontalGravity(GravityFlags.Center);
            layoutBanner.SetVerticalGravity(GravityFlags.Bottom);

            layoutBanner.AddView(mAdView);
            LinearLayout.LayoutParams paramsBanner = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            activity.AddContentView(layoutBanner, paramsBanner);
            layoutBanner.Visibility = ViewStates.Visible;

            // The interstitial is only created here; LoadInterstitial requests it later.
            mInterstitialAd = new InterstitialAd(activity)
            {
                AdUnitId = fullScreenID
            };
            
            reward = MobileAds.GetRewardedVideoAdInstance(activity);
            // Rewarded-video events go to the activity, which forwards rewards and closes to
            // ScreenManager.
            reward.RewardedVideoAdListener = activity;

            listener = new UnityAdListener();
            Com.Unity3d.Ads.Android.UnityAds.Init(activity, unity_id, listener);
        }
        public void LoadBanner()
        {
        }
        public void LoadInterstitial()
        {
            activity.RunOnUiThread(LoadFullScreenAd);
        }
 

        void LoadFullScreenAd()
        {
            // No new request is made while an ad is already loaded.
            if(!mInterstitialAd.IsLoaded)
            {
                AdRequest adRequest = new AdRequest.Builder().AddTestDevice(test_device_id).Build();
                mInterstitialAd.LoadAd(adRequest);
            }
        }
        public bool Is_Interstitial_Loaded()
        {
            if (mInterstitialAd.IsLoaded)
                return true;
            else
                return false;
        }

        public void ShowInterstitialAd(int level)
        {
            // The level is kept in a field because the UI-thread callback takes no arguments.
            currentLevel = level;
            activity.RunOnUiThread(ShowFullScreenAd);
        }

        void ShowFullScreenAd()
        {
            // When the interstitial is loaded, a multiple of 9 plays a Unity video if one can
            // show, and otherwise a multiple of 3 shows the interstitial. Without it, a multiple
            // of 3 falls back to Unity. So level 18 with Unity ready plays Unity, level 18 without
            // Unity shows the interstitial, level 6 shows the interstitial, and level 7 shows
            // nothing.
            if (mInterstitialAd.IsLoaded)
            {
                if (currentLevel % 9 == 0 && Com.Unity3d.Ads.Android.UnityAds.CanShow())
                {
                    // The "video" zone is not "rewardedVideo", so UnityAdListener grants no reward
                    // for these plays.
                    Com.Unity3d.Ads.Android.UnityAds.SetZone("video");
                    Com.Unity3d.Ads.Android.UnityAds.Show();
                }
                else if (currentLevel % 3 == 0)
                    mInterstitialAd.Show();
            }
            else if (currentLevel % 3 == 0 && Com.Unity3d.Ads.Android.UnityAds.CanShow())
            {
                Com.Unity3d.Ads.Android.UnityAds.SetZone("video");
                Com.Unity3d.Ads.Android.UnityAds.Show();
            }
            
        }

        public void LoadRewardAd()
        {
            activity.RunOnUiThread(LoadVideoAd);
        }

        void LoadVideoAd()
        {
            if (!reward.IsLoaded)
            {
                reward.LoadAd(rewarded_videoID,
                        new AdRequest.Builder().AddTestDevice(test_device_id).Build());
            }
        }
        public void ShowUnityVideo()
        {
            if (Com.Unity3d.Ads.Android.UnityAds.CanShow())
            {
                Com.Unity3d.Ads.Android.UnityAds.SetZone("rewardedVideo");
                Com.Unity3d.Ads.Android.UnityAds.Show();
            }
        }
        public void ShowRewardedVideo()
        {
            // Tries the preferred SDK, then the other; if neither has a video ready,
            // ScreenManager.free_coins is set to false.
            if (adPriority == AdPriority.Google)
            {
                if (reward.IsLoaded)
                    activity.RunOnUiThread(ShowGoogleVideo);
                else if (Com.Unity3d.Ads.Android.UnityAds.CanShow())
                {
                    Com.Unity3d.Ads.Android.UnityAds.SetZone("rewardedVideo");
                    Com.Unity3d.Ads.Android.UnityAds.Show();
                }
                else
                    XNABubbleShoot.ScreenManager.free_coins = false;
            }
            else
            {
                if (Com.Unity3d.Ads.Android.UnityAds.CanShow())
                {
                    Com.Unity3d.Ads.Android.UnityAds.SetZone("rewardedVideo");
                    Com.Unity3d.Ads.Android.UnityAds.Show();
                }
                else if (reward.IsLoaded)
                    activity.RunOnUiThread(ShowGoogleVideo);
                else
                    XNABubbleShoot.ScreenManager.free_coins = false;
            }
        }

        void ShowGoogleVideo()
        {
            reward.Show();
        }


        public bool IsRewardLoaded()
        {
            if (reward.IsLoaded)
                return true;
            else return false;
        }

        /// <summary>
        /// True when either the Google rewarded video is loaded or Unity can show.
        /// </summary>
        public bool Is_Any_Video_Ad_Available()
        {
            bool isVideoAdLoaded = false;

            if (reward.IsLoaded)
                isVideoAdLoaded = true;
            if (Com.Unity3d.Ads.Android.UnityAds.CanShow())
                isVideoAdLoaded = true;

            return isVideoAdLoaded;
        }
        /// <summary>
        /// Banner visibility follows isBottomAd; Invisible hides the banner but keeps its layout
        /// space.
        /// </summary>
        public void UpdateAds(bool isTopadd, bool isBottomAd)
        {
            if (isBottomAd)
            {
                layoutBanner.Visibility = ViewStates.Visible;
            }
            else
            {
                layoutBanner.Visibility = ViewStates.Invisible;
            }

 
        }
    }
    /// <summary>
    /// Each override just passes the event on to the base AdListener.
    /// </summary>
    public class AdMobBannerlistener : AdListener
    {
        public override void OnAdLoaded()
        {
            
            base.OnAdLoaded();
        }
        public override void OnAdFailedToLoad(int errorCode)
        {
            base.OnAdFailedToLoad(errorCode);
        }
        public override void OnAdClosed()
        {
            base.OnAdClosed();
        }
    }
    /// <summary>
    /// Derives from Java.Lang.Object so that it can implement the Java listener interface passed to
    /// UnityAds.Init.
    /// </summary>
    public class UnityAdListener : Java.Lang.Object, Com.Unity3d.Ads.Android.IUnityAdsListener
    {
        public void OnFetchCompleted()
        {
        }

        public void OnFetchFailed()
        {
        }

        public void OnHide()
        {
            // Only plays in the "rewardedVideo" zone notify the screen manager, so "video" plays
            // neither close a reward video nor reward the user.
            if (Com.Unity3d.Ads.Android.UnityAds.Zone == "rewardedVideo")
            {
                XNABubbleShoot.ScreenManager._instance.CloseVideo();
            }
        }

        public void OnShow()
        {
        }

        public void OnVideoCompleted(string p0, bool p1)
        {
            if (Com.Unity3d.Ads.Android.UnityAds.Zone == "rewardedVideo")
            {
                XNABubbleShoot.ScreenManager._instance.Reward_User();
            }
        }

        public void OnVideoStarted()
        {
           
        }
    }
}
