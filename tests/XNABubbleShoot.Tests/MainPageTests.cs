using System;
using System.IO;
using DBHelper;
using Microsoft.Xna.Framework;
using Shared.Helpers;
using Xunit;

namespace XNABubbleShoot.Tests
{
    /// <summary>
    /// MainPage's saved state, sound setting and rating prompt. Each test runs in its own
    /// temporary current folder, where the SQLite file lands, with the database made as
    /// Activity1.OnCreate makes it; a "start" is what the ScreenManager constructor does,
    /// MainPage.GetCScoreList.
    /// </summary>
    [Collection("Database")]
    public class MainPageTests : IDisposable
    {
        readonly string previousFolder = Directory.GetCurrentDirectory();
        readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public MainPageTests()
        {
            Directory.SetCurrentDirectory(folder);
            MainPage.ServerTime = default(DateTime);
            new DatabaseHelperClass().CreateDatabase();
            MainPage.GetCScoreList();
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previousFolder);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ProgressOfAWonLevelIsWhatTheNextStartLoads()
        {
            DatabaseHelperClass db = new DatabaseHelperClass();
            // What GamePlay.GameStatus(1) saves for a first, 3-star win of level 1 ...
            MainPage.LevelNumber++;
            MainPage.storeLevelAndTotalScore();
            MainPage.storeStar(1, 3, 1500, 0);
            ScreenManager.CoinForPurchase += 15;
            db.UpdatePowerInfo(5, ScreenManager.CoinForPurchase, ScreenManager.CoinForPurchase);
            // ... a hammer used in level 2, then a 1-star replay of level 1.
            GamePlay.PowerCount[0]--;
            db.UpdatePowerInfo(0, GamePlay.PowerCount[0], ScreenManager.CoinForPurchase);
            MainPage.storeStar(1, 1, 200, 0);

            MainPage.LevelNumber = 0;
            MainPage.starList = new int[MainPage.starList.Length];
            ScreenManager.CoinForPurchase = 0;
            GamePlay.PowerCount = new int[5];
            MainPage.GetCScoreList();

            Assert.Equal(2, MainPage.LevelNumber);
            Assert.Equal(3, MainPage.starList[0]);
            Assert.Equal(15, ScreenManager.CoinForPurchase);
            Assert.Equal(new[] { 2, 3, 3, 3, 3 }, GamePlay.PowerCount);
        }

        [Fact]
        public void SoundToggleSilencesPlaySoundAndIsRemembered()
        {
            AudioManager.LoadSounds(null);
            Assert.True(AudioManager.PlaySound("click"));

            MainPage.Instance.UpdteButtons(3);
            Assert.False(AudioManager.PlaySound("click"));

            MainPage.settingArray = new int[4];
            MainPage.GetCScoreList();
            Assert.False(AudioManager.PlaySound("click"));

            MainPage.Instance.UpdteButtons(3);
            Assert.True(AudioManager.PlaySound("click"));
        }

        [Fact]
        public void RatingPopupShowsOnTheTenthStartAndNeverAfterRateNow()
        {
            using (Game game = new Game())
            {
                Shared.Activity1._instance = Shared.Activity1._instance ?? new Shared.Activity1();
                for (int start = 1; start <= 50; start++)
                {
                    ScreenManager screenManager = new ScreenManager(game);
                    screenManager._ads = new Shared.AdManager();
                    screenManager._ads.CreateAd(Shared.Activity1._instance);
                    FeedbackHelper.Default.State = default(FeedbackState);
                    ScreenManager.updateableGameScreen = null;

                    // What the splash does once MainPage is shown.
                    FeedbackHelper.Default.Initialise(screenManager);

                    Assert.Equal(start == 10, ScreenManager.updateableGameScreen == RatePopUp.Instance);
                    if (start == 10)
                    {
                        FeedbackHelper.Default.Review();    // "rate now"
                        // GameSummary reads it before offering the prompt every 20th level.
                        Assert.Equal(1, MainPage.settingArray[2]);
                    }
                }
            }
        }

        [Fact]
        public void DailyTaskCountSurvivesARestartAndResetsOnANewDay()
        {
            // A shot fired, as GamePlay counts it.
            MainPage.DailyTaskVariable[2]++;
            MainPage.storeDTS(2, MainPage.DailyTaskVariable[2]);

            MainPage.DailyTaskVariable = new int[MainPage.DailyTaskVariable.Length];
            MainPage.GetCScoreList();
            Assert.Equal(1, MainPage.DailyTaskVariable[2]);

            // The next starts, with the game server answering tomorrow's date.
            MainPage.ServerTime = DateTime.Today.AddDays(1);
            MainPage.GetCScoreList();
            Assert.Equal(0, MainPage.DailyTaskVariable[2]);
            MainPage.GetCScoreList();
            Assert.Equal(0, MainPage.DailyTaskVariable[2]);
            MainPage.DailyTaskVariable[2]++;
            MainPage.storeDTS(2, MainPage.DailyTaskVariable[2]);
            MainPage.GetCScoreList();
            Assert.Equal(1, MainPage.DailyTaskVariable[2]);
        }
    }
}
