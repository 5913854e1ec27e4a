/*
 * These tests check the database helper: the default rows written on first creation, that saved
 * data survives a second creation, that level results keep the best star and score, and that power
 * indices and UpdateInfo indices map to the expected columns. Each test builds its own helper and
 * calls CreateDatabase in the constructor, and every test expects to start from those default
 * rows.
 */
using System.Linq;
using DBHelper;
using Xunit;

namespace XNABubbleShoot.Tests
{
    public class DatabaseHelperClassTests : TempDirectory
    {
        readonly DatabaseHelperClass database = new DatabaseHelperClass();

        public DatabaseHelperClassTests()
        {
            database.CreateDatabase();
        }

        [Fact]
        public void FirstCreateMakesDefaultRowsAndSecondKeepsSavedData()
        {
            var score = database.ReadLevelAndCoins();
            Assert.Equal("1", score.Level);
            var power = database.ReadPowerInformation().Single();
            Assert.Equal(1, power.ID);
            // The defaults are 3 of each of the five powers and 0 coins. This column order is the
            // index order 0 to 4 that UpdatePowerInfo uses below.
            Assert.Equal(new[] { 3, 3, 3, 3, 3, 0 }, new[] { power.Hammer, power.RowBrush, power.ColorElemenator, power.Bomb, power.ColorBomb, power.Coin });
            Assert.Empty(database.ReadLevelInformation());
            Assert.Empty(database.ReadDailyTaskStatus());

            database.UpdateMainLevel("7", 1);
            database.UpdatePowerInfo(5, 120, 0);
            // Calling it again must not reset level 7 or the 120 coins.
            database.CreateDatabase();

            Assert.Equal("7", database.ReadLevelAndCoins().Level);
            Assert.Equal(120, database.ReadPowerInformation().Single().Coin);
        }

        [Fact]
        public void UpdateLevelInfoNeverLowersStarOrScoreButAlwaysWritesExtraMove()
        {
            database.Insert(new tblStar("4", "2", "900", "0"));

            // A lower star (1 < 2) and a lower score (500 < 900) are ignored, but the extra move 3
            // still replaces 0.
            database.UpdateLevelInfo("4", "1", "500", "3");
            var star = database.ReadLevelInfo(4);
            Assert.Equal(("2", "900", "3"), (star.Star, star.Score, star.ExtraMove));

            database.UpdateLevelInfo("4", "3", "1200", "0");
            star = database.ReadLevelInfo(4);
            Assert.Equal(("3", "1200", "0"), (star.Star, star.Score, star.ExtraMove));
        }

        [Fact]
        public void UpdatePowerInfoSetsOnePowerAndTheCoinsOrOnlyTheCoins()
        {
            for (int power = 0; power < 5; power++)
            {
                database.UpdatePowerInfo(power, 10 + power, 100 + power);
                var row = database.ReadPowerInformation().Single();
                var counts = new[] { row.Hammer, row.RowBrush, row.ColorElemenator, row.Bomb, row.ColorBomb };
                // Earlier writes persist, so after power 2 the counts are 10, 11, 12, 3, 3.
                Assert.Equal(Enumerable.Range(0, 5).Select(i => i <= power ? 10 + i : 3), counts);
                Assert.Equal(100 + power, row.Coin);
            }

            // Index 5 changes only the coins, to 42. Hammer (10) and ColorBomb (14) keep the
            // values set in the loop.
            database.UpdatePowerInfo(5, 42, 999);
            var last = database.ReadPowerInformation().Single();
            Assert.Equal((42, 10, 14), (last.Coin, last.Hammer, last.ColorBomb));
        }

        [Fact]
        public void UpdateInfoThreeAndFourWriteReviewAndLaunch()
        {
            database.UpdateInfo(3, "1");
            database.UpdateInfo(4, "10");

            var score = database.ReadLevelAndCoins();
            Assert.Equal(("1", "10", "0", "0"), (score.Review, score.Launch, score.Sound, score.Music));
        }
    }
}
