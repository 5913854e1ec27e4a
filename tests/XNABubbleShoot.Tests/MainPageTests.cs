using System;
using DBHelper;
using Microsoft.Xna.Framework;
using Shared.Helpers;
using Xunit;

namespace XNABubbleShoot.Tests
{
    /// <summary>
    /// MainPage's saved state, sound setting and rating prompt, in the running game (GameHost).
    /// Each test has a save file of its own in a fresh current folder, made as Activity1.OnCreate
    /// makes it; a "start" is what the ScreenManager constructor does, MainPage.GetCScoreList.
    /// </summary>
    public class MainPageTests : IDisposable
    {
        readonly TempDirectory folder;

        public MainPageTests()
        {
            GameHost.Start();
            folder = new TempDirectory();
            GameHost.Do(() =>
            {
                MainPage.ServerTime = default(DateTime);
                new DatabaseHelperClass().CreateDatabase();
                MainPage.GetCScoreList();
            });
        }

        /// <summary>Back to the game's own save file and what it holds.</summary>
        public void Dispose()
        {
            GameHost.Do(() =>
            {
                folder.Dispose();
                MainPage.GetCScoreList();
            });
        }

        [Fact]
        public void ProgressOfAWonLevelIsWhatTheNextStartLoads()
        {
            GameHost.Do(() =>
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
            });

            Assert.Equal(2, MainPage.LevelNumber);
            Assert.Equal(3, MainPage.starList[0]);
            Assert.Equal(15, ScreenManager.CoinForPurchase);
            Assert.Equal(new[] { 2, 3, 3, 3, 3 }, GamePlay.PowerCount);
        }

        [Fact]
        public void SoundToggleSilencesPlaySoundAndIsRemembered()
        {
            Assert.True(GameHost.Do(() => AudioManager.PlaySound("click")));

            Assert.False(GameHost.Do(() =>
            {
                MainPage.Instance.UpdteButtons(3);
                return AudioManager.PlaySound("click");
            }));

            Assert.False(GameHost.Do(() =>
            {
                MainPage.settingArray = new int[4];
                MainPage.GetCScoreList();
                return AudioManager.PlaySound("click");
            }));

            Assert.True(GameHost.Do(() =>
            {
                MainPage.Instance.UpdteButtons(3);
                return AudioManager.PlaySound("click");
            }));
        }

        [Fact]
        public void RatingPopupShowsOnTheTenthStartAndNeverAfterRateNow()
        {
            for (int start = 1; start <= 50; start++)
            {
                // What each start does: the constructor loads the save, the splash opens the menu
                // and asks FeedbackHelper, which lives on while Android keeps the process.
                bool shown = GameHost.Do(() =>
                {
                    MainPage.GetCScoreList();
                    GameHost.Screens.setCurrentScreen(MainPage.Instance);
                    FeedbackHelper.Default.Initialise(GameHost.Screens);
                    return ScreenManager.updateableGameScreen == RatePopUp.Instance;
                });

                Assert.Equal(start == 10, shown);
                if (shown)
                {
                    GameHost.Tap(new Vector2(145, 510));    // "rate now"
                    Assert.Equal(MainPage.Instance, GameHost.Do(() => ScreenManager.updateableGameScreen));
                    // GameSummary reads it before offering the prompt every 20th level.
                    Assert.Equal(1, MainPage.settingArray[2]);
                }
            }
        }

        [Fact]
        public void DailyTaskCountSurvivesARestartAndResetsOnANewDay()
        {
            int Shots() => GameHost.Do(() =>
            {
                MainPage.GetCScoreList();
                return MainPage.DailyTaskVariable[2];
            });
            void Shoot() => GameHost.Do(() =>
            {
                // A shot fired, as GamePlay counts it.
                MainPage.DailyTaskVariable[2]++;
                MainPage.storeDTS(2, MainPage.DailyTaskVariable[2]);
            });

            Shoot();
            Assert.Equal(1, Shots());

            // The next starts, with the game server answering tomorrow's date.
            MainPage.ServerTime = DateTime.Today.AddDays(1);
            Assert.Equal(0, Shots());
            Assert.Equal(0, Shots());
            Shoot();
            Assert.Equal(1, Shots());
        }
    }
}
