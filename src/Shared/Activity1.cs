/*
 * Android entry activity that hosts the game. It creates the local database, starts the game,
 * keeps the window immersive and awake, and starts crash and analytics reporting. It also acts as
 * the listener that rewarded-video instances report to, passing rewards and closes on to
 * ScreenManager._instance.
 */
using Android;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using Microsoft.Xna.Framework;
using XNABubbleShoot;
using Android.Content.PM;
using Android.Gms.Ads.Reward;
using Android.Gms.Ads;

namespace Shared
{
    /// <summary>
    /// The configuration changes listed here are handled in place instead of recreating the
    /// activity, so the running game survives keyboard, orientation and screen-size changes.
    /// </summary>
    [Activity(Label = "Fish Rescue"
        , MainLauncher = true
        , Icon = "@drawable/icon"
        , Theme = "@style/Theme.Splash"
        , AlwaysRetainTaskState = true
        , LaunchMode = LaunchMode.SingleInstance
        , ScreenOrientation = ScreenOrientation.Portrait
        , ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class Activity1 : Microsoft.Xna.Framework.AndroidGameActivity,IDialogInterfaceOnCancelListener,IRewardedVideoAdListener
    {
        public static Activity1 _instance = null;
        internal string userAgent;
        public IRewardedVideoAd reward;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Only the first created activity is kept in _instance, which other classes such as
            // FeedbackHelper use to reach the activity.
            if (_instance == null)
                _instance = this;

            DBHelper.DatabaseHelperClass _database = new DBHelper.DatabaseHelperClass();
            _database.CreateDatabase();

            var g = new XNABubbleShoot.Start();

            // The game's view is fetched from its services and made the content view before Run,
            // so views added later with AddContentView sit over the game.
            SetContentView((View)g.Services.GetService(typeof(View)));

            Do_full_screen();

            g.Run();

            CreateRewardAd();
            this.Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn); 
            Microsoft.AppCenter.AppCenter.Start("YOUR_APP_CENTER_SECRET",
             typeof(Microsoft.AppCenter.Analytics.Analytics), typeof(Microsoft.AppCenter.Crashes.Crashes));
        }
        void CreateRewardAd()
        {
            reward = MobileAds.GetRewardedVideoAdInstance(this);
            reward.RewardedVideoAdListener = this;
        }
        public void Do_full_screen()
        {
            // The existing flags are kept, and the low-profile, fullscreen, hidden-navigation and
            // immersive-sticky bits are ORed in.
            var uiOptions = (int)this.Window.DecorView.SystemUiVisibility;
            uiOptions |= (int)SystemUiFlags.LowProfile;
            uiOptions |= (int)SystemUiFlags.Fullscreen;
            uiOptions |= (int)SystemUiFlags.HideNavigation;
            uiOptions |= (int)SystemUiFlags.ImmersiveSticky;
            this.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
        }
        protected override void OnResume()
        {
            // Re-applied on resume, on start and when a dialog is cancelled, so the system bars
            // hide again when the activity returns to the front.
            Do_full_screen();
            base.OnResume();
        }
        protected override void OnStart()
        {
            Do_full_screen();
           
          base.OnStart();


        }

        public void OnCancel(IDialogInterface dialog)
        {
            Do_full_screen();
        }
        /// <summary>
        /// A completed rewarded video grants its reward through the screen manager.
        /// </summary>
        public void OnRewarded(IRewardItem reward)
        {
            XNABubbleShoot.ScreenManager._instance.Reward_User();
        }

        public void OnRewardedVideoAdClosed()
        {
            XNABubbleShoot.ScreenManager._instance.CloseVideo();
        }

        public void OnRewardedVideoAdFailedToLoad(int errorCode)
        {
        }

        public void OnRewardedVideoAdLeftApplication()
        {
        }

        public void OnRewardedVideoAdLoaded()
        {
        }

        public void OnRewardedVideoAdOpened()
        {
        }

        public void OnRewardedVideoStarted()
        {
        }
    }
}
