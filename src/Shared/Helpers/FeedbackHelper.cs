/*
 * Decides when to ask the player to rate the app, and opens the store listing when they agree.
 * Initialise fills the shared text list, then either counts this launch through LoadState or, for
 * in-game calls, forces the first prompt, and shows RatePopUp when a prompt state was chosen. The
 * launch count and reviewed flag are read from MainPage.settingArray and written back through
 * MainPage.Instance.UpdateInfo. Review marks the app as reviewed, which stops further counting,
 * and opens the store page.
 */
using Android.Content;
using Android.Net;
using System;
using System.Collections.Generic;
using XNABubbleShoot;

namespace Shared.Helpers
{
    public class FeedbackHelper
    {

        /// <summary>
        /// Single shared instance; the private constructor keeps other instances from being
        /// created.
        /// </summary>
        public static readonly FeedbackHelper Default = new FeedbackHelper();
        FeedbackHelper()
        {

        }

        const string LAUNCH_COUNT = "LAUNCH_COUNT";
        const string REVIEWED = "REVIEWED";

        /// <summary>
        /// Prompts fall on exactly these launch counts, not on ranges.
        /// </summary>
        const int FIRST_COUNT = 10; 
        const int SECOND_COUNT = 20;
        const int THIRD_COUNT = 30;
        const int FOURTH_COUNT = 40;
        const int FIFTH_COUNT = 50;

        int _launchCount;
        bool _reviewed;

        FeedbackState _state;
        public FeedbackState State
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Static and cleared by each Initialise call, so repeated calls do not pile up entries.
        /// </summary>
        public static List<string> wordsList = new System.Collections.Generic.List<string>();
        public string Message { get; set; }
        string Title { get; set; }
        string YesText { get; set; }
        string NoText { get; set; }
        void LoadState()
        {
            // Errors are swallowed, so a failed read leaves the fields as far as they were set and
            // shows no error.
            try
            {
                _launchCount = MainPage.settingArray[3];
                // State is reset to None on each load, so a prompt appears only on the launch that
                // hits a threshold.
                _state = FeedbackState.None;
                // A settingArray[2] of 0 means not reviewed; any other value means reviewed.
                if (MainPage.settingArray[2] == 0)
                {
                    _reviewed = false;
                }
                else
                {
                    _reviewed = true;
                }
                // Once reviewed, the count stops growing and no prompt is chosen.
                if (!_reviewed)
                {
                    // Example: a stored count of 9 becomes 10 and selects FirstReview, 11 selects
                    // nothing, and past 50 no prompt is chosen again.
                    _launchCount = _launchCount + 1;
                    if (_launchCount == FIRST_COUNT)
                    {
                        _state = FeedbackState.FirstReview;
                    }
                    else if (_launchCount == SECOND_COUNT)
                    {
                        _state = FeedbackState.SecondReview;
                    }
                    else if (_launchCount == THIRD_COUNT)
                    {
                        _state = FeedbackState.ThirdReview;
                    }
                    else if (_launchCount == FOURTH_COUNT)
                    {
                        _state = FeedbackState.FourthReview;
                    }
                    else if (_launchCount == FIFTH_COUNT)
                    {
                        _state = FeedbackState.FIFTHReview;
                    }
                    // The incremented count is saved on every unreviewed launch, whether or not a
                    // prompt was chosen.
                    StoreState();
                }
            }
            catch (Exception ex)
            {

            }
        }
        void StoreState()
        {
            try
            {
                MainPage.Instance.UpdateInfo(4, _launchCount + "");
            }
            catch (Exception ex)
            {

            }
        }

        public void Reviewed()
        {
            _reviewed = true;
            try
            {
                // Persists the reviewed flag as "1" through MainPage; if that fails the error is
                // ignored, but _reviewed stays set for this session.
                MainPage.Instance.UpdateInfo(3, "1");
            }
            catch
            {

            }
        }
        public void Initialise(ScreenManager screenManager, bool isGame = false)
        {
            wordsList.Clear();
             wordsList.Add("Enjoying the game?");
             wordsList.Add("Hi, take a minute to#rate this game and#help us to improve it.");
             wordsList.Add("It looks like you become#addicted to our game!#Please give us 5 rating to#show your appreciation.");
             wordsList.Add("rate now");
             wordsList.Add("may be later");

            // isGame true skips launch counting and always shows the first prompt.
            if (isGame == false)
            { 
                LoadState();
            }
            else
            {
                _state = FeedbackState.FirstReview;
            }
            if (State == FeedbackState.FirstReview)
            {
                Title = wordsList[0];
                Message = wordsList[1];
                YesText = wordsList[3];
                NoText =wordsList[4];
                ShowMessage(screenManager);
            }
            else if (State == FeedbackState.SecondReview)
            {
                Title = wordsList[0];
                Message = wordsList[1];
                YesText = wordsList[3];
                NoText = wordsList[4];
                ShowMessage(screenManager);
            }
            else if (State == FeedbackState.ThirdReview)
            {
                Title = wordsList[0];
                Message = wordsList[1];
                YesText = wordsList[3];
                NoText = wordsList[4];
                ShowMessage(screenManager);
            }
            else if (State == FeedbackState.FourthReview)
            {
                Title = wordsList[0];
                // The fourth prompt uses the longer message; every other prompt uses the second
                // entry.
                Message = wordsList[2];
                YesText = wordsList[3];
                NoText = wordsList[4];
                ShowMessage(screenManager);
            }
            else if (State == FeedbackState.FIFTHReview)
            {
                Title = wordsList[0];
                Message = wordsList[1];
                YesText = wordsList[3];
                NoText = wordsList[4];
                ShowMessage(screenManager);
            }
        }

        void ShowMessage(ScreenManager screenManager)
        {          
            screenManager.setCurrentScreen(XNABubbleShoot.RatePopUp.Instance, true, false);
        }
        public void Review()
        {
            Reviewed();

            Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=" + Activity1._instance.ApplicationContext.PackageName);
            Intent myAppLinkToMarket = new Intent(Intent.ActionView, uri);
            // The activity is started only when some app can handle the link, so devices without a
            // store app do nothing instead of failing.
            if ((Activity1._instance.PackageManager.QueryIntentActivities(myAppLinkToMarket, 0)).Count > 0)
                Activity1._instance.StartActivity(myAppLinkToMarket);
        }

    }
}
