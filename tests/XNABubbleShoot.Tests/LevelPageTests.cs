using Microsoft.Xna.Framework;
using Xunit;

namespace XNABubbleShoot.Tests
{
    /// <summary>The level page of the running game (GameHost), tapped as a player taps it.</summary>
    public class LevelPageTests
    {
        public LevelPageTests()
        {
            GameHost.Start();
        }

        [Fact]
        public void ATapBetweenTwoLevelButtonsLeavesTheNextTapWorking()
        {
            GameHost.Do(() => GameHost.Screens.setCurrentScreen(LevelPage.Instance));
            GameHost.Step(10);

            // Level 1's button spans x 37 to 127 and y 90 to 180; level 2's starts at x 142.
            GameHost.Tap(new Vector2(134, 135));
            Assert.Equal(LevelPage.Instance, GameHost.Do(() => ScreenManager.updateableGameScreen));
            GameHost.Tap(new Vector2(82, 135));

            Assert.Equal(GamePlay.Instance, GameHost.Do(() => ScreenManager.updateableGameScreen));
            Assert.Equal(1, GamePlay.LevelNo);
        }
    }
}
