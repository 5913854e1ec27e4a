using System;
using System.Collections;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace XNABubbleShoot.Tests
{
    /// <summary>
    /// Plays a level through GamePlay as the level page opens it, in the game the host runs
    /// (GameHost), with touches fed to TouchPanel as the host feeds the mouse. Each level is built
    /// from a small board of its own so that each shot is known.
    /// </summary>
    public class GamePlayTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static GamePlay Play => GamePlay.Instance;
        static bool SummaryShown => ScreenManager.updateableGameScreen == GameSummary.Instance;

        public GamePlayTests()
        {
            GameHost.Start();
        }

        static object Field(string name) => typeof(GamePlay).GetField(name, Any).GetValue(Play);
        static IList List(string name) => (IList)Field(name);
        static int Colour(object ball) => (int)ball.GetType().GetField("_Colour", Any).GetValue(ball);
        static int Cell(int index) => GameHost.Do(() => Colour(List("ListBall")[index]));
        static int Menu => GameHost.Do(() => (int)Field("purchaseMenu"));

        /// <summary>
        /// Opens level 5 (no tutorial) from the level page, as a player does, then builds the given
        /// board in its place the way ReInitialize does (10 cells a row, -1 empty, 50 a fish, two
        /// empty rows below), with the given moves; once the launcher has filled, its first ball
        /// gets the colour.
        /// </summary>
        static void StartLevel(int moves, int launcher, params int[][] rows)
        {
            GameHost.Do(() =>
            {
                GameHost.Screens.setCurrentScreen(LevelPage.Instance);
                GamePlay.LevelNo = 5;
                GameHost.Screens.setCurrentScreen(Play);
                GamePlay.virtualArray = new int[rows.Length + 2, 10];
                for (int i = 0; i < GamePlay.virtualArray.Length; i++)
                    GamePlay.virtualArray[i / 10, i % 10] = i < rows.Length * 10 ? rows[i / 10][i % 10] : -1;
                typeof(GamePlay).GetMethod("ClearLists", Any).Invoke(Play, null);
                typeof(GamePlay).GetMethod("LoadFarseerBody", Any).Invoke(Play, null);
                ((FarseerPhysics.Dynamics.Body)Field("Map")).Position = new Vector2(0, -0.8666f * (rows.Length + 1));
                GamePlay.MaxBall = moves;
            });
            GameHost.Step(45);
            GameHost.Do(() =>
            {
                IList launcherBalls = List("ListInventory");
                object first = launcherBalls[0];
                first.GetType().GetField("_Colour", Any).SetValue(first, launcher);
                launcherBalls[0] = first;
            });
        }

        /// <summary>Drags up from the launcher towards the angle (degrees, -90 straight up) and lets go.</summary>
        static void Shoot(float degrees)
        {
            Vector2 launcher = GameHost.Do(() => GameHost.Screens._GameCamera.ConvertWorldToScreen(new Vector2(0, 5.5f)));
            Vector2 way = new Vector2((float)Math.Cos(MathHelper.ToRadians(degrees)), (float)Math.Sin(MathHelper.ToRadians(degrees)));
            GameHost.Touch(TouchLocationState.Pressed, launcher + way * 60);
            GameHost.Touch(TouchLocationState.Moved, launcher + way * 150);
            GameHost.Touch(TouchLocationState.Moved, launcher + way * 200);
            GameHost.Touch(TouchLocationState.Released, launcher + way * 200);
        }

        static void Tap(Vector2 world) => GameHost.Tap(GameHost.Do(() => GameHost.Screens._GameCamera.ConvertWorldToScreen(world)));

        [Fact]
        public void AShotThatMakesThreeOfAColourPopsThemAndScores()
        {
            StartLevel(20, 0, new[] { 1, 1, 1, 1, 0, 0, 1, 1, 1, 1 });

            Shoot(-92);
            GameHost.Step(60);

            Assert.Equal(-1, Cell(4));
            Assert.Equal(-1, Cell(5));
            Assert.Equal(1, Cell(3));
            Assert.Equal(19, GamePlay.MaxBall);
            Assert.True(GamePlay.LevelScore > 0);
        }

        [Fact]
        public void BubblesCutLooseFallAndAreRemoved()
        {
            StartLevel(20, 0,
                new[] { 1, 1, 1, 1, 1, -1, -1, -1, -1, -1 },
                new[] { -1, -1, -1, -1, 0, 2, 2, -1, -1, -1 },
                new[] { -1, -1, -1, -1, -1, 0, -1, -1, -1, -1 });

            Shoot(-92);
            GameHost.Step(40);
            Assert.Equal(-1, Cell(15));
            Assert.Equal(-1, Cell(16));
            Assert.Equal(2, GameHost.Do(() => List("ListDisjoint").Count));
            float popped = GamePlay.LevelScore;

            GameHost.Until(() => List("ListDisjoint").Count == 0 && List("ListScore").Count == 0);
            Assert.True(GamePlay.LevelScore > popped);
        }

        [Fact]
        public void RescuingTheLastFishWinsAndOpensTheSummaryWithStarsAndCoinsSaved()
        {
            StartLevel(5, 0,
                new[] { 1, 1, 1, 1, 0, 0, 1, 1, 1, 1 },
                new[] { -1, -1, -1, -1, 50, -1, -1, -1, -1, -1 });
            int coins = ScreenManager.CoinForPurchase;

            Shoot(-92);
            GameHost.Until(() => SummaryShown, 60);

            Assert.True(GameSummary.isLevelComplete);
            Assert.True(GameSummary.GotStar >= 0.5f);
            Assert.Equal(coins + GameSummary.rewardedCoin, ScreenManager.CoinForPurchase);
            var database = new DBHelper.DatabaseHelperClass();
            Assert.Equal(ScreenManager.CoinForPurchase, database.ReadPowerInformation()[0].Coin);
            Assert.NotNull(database.ReadLevelInfo(5));
        }

        [Fact]
        public void ARainbowPopsTheClustersOfThreeItTouchesAndLeavesTheRest()
        {
            StartLevel(20, 1, new[] { 1, 1, 1, 1, 1, 2, 1, 1, 1, 1 });
            GameHost.Do(() => GamePlay.PowerCount[4] = 1);
            Tap(new Vector2(-4.7f + 2f + 1.3f * 4, 7.9f));
            GameHost.Step(40);
            Assert.Equal(17, GameHost.Do(() => Colour(List("ListInventory")[0])));

            // It lands below cells 4 and 5: 0 to 4 and the rainbow make a cluster, 5 alone does not.
            Shoot(-92);
            GameHost.Step(30);
            Assert.Equal(-1, Cell(4));
            Assert.Equal(-1, Cell(14));
            Assert.Equal(2, Cell(5));
        }

        /// <summary>Spends a one-shot level's shot without freeing the fish, so the offer opens.</summary>
        static void MissTheLastShot()
        {
            StartLevel(1, 3,
                new[] { 1, 1, 1, 1, 0, 0, 1, 1, 1, 1 },
                new[] { -1, -1, -1, -1, 2, 50, -1, -1, -1, -1 });

            Shoot(-60);
            GameHost.Until(() => (int)Field("purchaseMenu") != -1);
        }

        /// <summary>Closes the offer, then the video offer's left button, when one is shown.</summary>
        static void DeclineTheOffer()
        {
            var end = DateTime.UtcNow.AddSeconds(30);
            while (!GameHost.Do(() => SummaryShown) && DateTime.UtcNow < end)
            {
                if (Menu == 5)
                    Tap(new Vector2(5.2f, -3f));
                else if (Menu == 6)
                    Tap(new Vector2(-2.5f, 0.5f));
                else
                    GameHost.Step(1);
            }
        }

        [Fact]
        public void RunningOutOfShotsOpensTheOfferAndDecliningItFailsTheLevel()
        {
            MissTheLastShot();
            Assert.Equal(5, Menu);

            DeclineTheOffer();

            Assert.True(GameHost.Do(() => SummaryShown));
            Assert.False(GameSummary.isLevelComplete);

            // A tap restarts the level early; the next failure waits its full 100 updates again.
            GameHost.Step(30);
            GameHost.Tap(new Vector2(240, 400));
            Assert.Equal(Play, GameHost.Do(() => ScreenManager.updateableGameScreen));
            MissTheLastShot();
            DeclineTheOffer();
            Assert.True(GameHost.Do(() => SummaryShown && (int)typeof(GameSummary).GetField("Count", Any).GetValue(GameSummary.Instance) < 20));
        }

        [Fact]
        public void ABoosterBoughtWithCoinsIsCreditedAndUsed()
        {
            StartLevel(20, 1, new[] { 1, 1, 1, 1, 0, 0, 1, 1, 1, 1 });
            GameHost.Do(() =>
            {
                ScreenManager.CoinForPurchase = 100;
                GamePlay.PowerCount[3] = 0;
            });
            Vector2 bombSlot = new Vector2(-4.7f + 2f + 1.3f * 3, 7.9f);

            Tap(bombSlot);
            Assert.Equal(3, Menu);
            Tap(new Vector2(2.4f, -1.6f));
            GameHost.Step(40);
            Assert.Equal(50, ScreenManager.CoinForPurchase);
            Assert.Equal(1, GamePlay.PowerCount[3]);

            Tap(bombSlot);
            GameHost.Step(40);
            Assert.Equal(39, GameHost.Do(() => Colour(List("ListInventory")[0])));
            Assert.Equal(0, GamePlay.PowerCount[3]);

            Shoot(-92);
            GameHost.Step(30);
            Assert.Equal(-1, Cell(4));
            Assert.Equal(-1, Cell(5));
            Assert.Equal(-1, Cell(6));
        }
    }
}
