using System.Linq;
using Xunit;

namespace XNABubbleShoot.Tests
{
    /// <summary>
    /// LevelMatrix.GetLevel as GamePlay.ReInitialize calls it, read back from the GamePlay fields
    /// copyLevel fills.
    /// </summary>
    public class LevelMatrixTests
    {
        /// <summary>
        /// The band a stored code belongs to and its colour in that band, or the code itself and
        /// -1 for codes outside every band.
        /// </summary>
        static (int, int) Band(int code)
        {
            foreach (int first in new[] { 0, 30, 40, 60, 70, 76, 82, 90 })
            {
                if (code >= first && code < first + (first == 90 ? 5 : 6))
                    return (first, code - first);
            }
            return (code, -1);
        }

        /// <summary>
        /// Asserts that GamePlay holds the layout: its ball rows with each colour moved through
        /// LocColorBall inside its band, two empty rows below them, and the settings row's star
        /// thresholds and shots.
        /// </summary>
        static void AssertLoaded(int[,] stage)
        {
            int rows = stage.GetLength(0), cols = stage.GetLength(1);
            Assert.Equal(new[] { rows + 1, cols }, new[] { GamePlay.virtualArray.GetLength(0), GamePlay.virtualArray.GetLength(1) });
            for (int r = 0; r < rows - 1; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    (int band, int colour) = Band(stage[r, c]);
                    Assert.Equal(colour < 0 ? band : band + LevelMatrix.Instance.LocColorBall[colour], GamePlay.virtualArray[r, c]);
                }
            }
            for (int c = 0; c < cols; c++)
                Assert.Equal(new[] { -1, -1 }, new[] { GamePlay.virtualArray[rows - 1, c], GamePlay.virtualArray[rows, c] });
            Assert.Equal(new float[] { stage[rows - 1, 0], stage[rows - 1, 1], stage[rows - 1, 2] }, new[] { GamePlay.Star1, GamePlay.Star2, GamePlay.Star3 });
            Assert.Equal(stage[rows - 1, 3], GamePlay.MaxBall);
        }

        [Fact]
        public void StageOneLoadsItsLayoutWithAFishToRescue()
        {
            LevelMatrix.Instance.GetLevel(1);

            AssertLoaded(LevelMatrix.LevelPP1);
            Assert.Equal(10, GamePlay.virtualArray.GetLength(1));
            Assert.Contains(50, GamePlay.virtualArray.Cast<int>());
            Assert.True(GamePlay.Star1 > 0 && GamePlay.Star1 < GamePlay.Star2 && GamePlay.Star2 < GamePlay.Star3);
            Assert.InRange(GamePlay.MaxBall, 1, 199);
            Assert.Equal(1, GamePlay.Mode);
        }

        [Fact]
        public void StagesPastArrangeLevelAlternateBetweenTheTwoSets()
        {
            Assert.Equal(400, LevelMatrix.ArrangeLevel.Length);

            LevelMatrix.Instance.GetLevel(401);
            AssertLoaded(LevelMatrix.LevelPP275);

            LevelMatrix.Instance.GetLevel(402);
            AssertLoaded(LevelMatrix.LevelNew201);
        }

        [Fact]
        public void TheColourShuffleKeepsEachCodeInItsBand()
        {
            int[,] kept = LevelMatrix.LevelNew212;
            LevelMatrix.LevelNew212 = new int[,]
            {
                { 0, 1, 2, 3, 4, 5, 6, 29, 30, 34 },
                { 35, 36, 40, 45, 46, 59, 60, 65, 66, 69 },
                { 70, 75, 76, 81, 82, 87, 88, 90, 94, 95 },
                { 1, 2, 3, 20, 0, 0, 1, 5, 0, 0 }
            };
            try
            {
                LevelMatrix.Instance.GetLevel(424);

                Assert.Equal(new[] { 0, 1, 2, 3, 4 }, LevelMatrix.Instance.LocColorBall.Take(5).OrderBy(c => c));
                Assert.Equal(5, LevelMatrix.Instance.LocColorBall[5]);
                AssertLoaded(LevelMatrix.LevelNew212);
            }
            finally
            {
                LevelMatrix.LevelNew212 = kept;
            }
        }
    }
}
