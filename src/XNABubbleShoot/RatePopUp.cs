/*
 * A single shared screen shows a rating prompt. Draw dims the whole device area and paints a panel
 * with a title and message from FeedbackHelper, plus two buttons. Update reads tap gestures and
 * tests them against the same button rectangles Draw paints, so the two must stay in step. Either
 * button plays the click sound and leaves through screenManager.swapScreen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Shared.Helpers;

namespace XNABubbleShoot
{
    /// <summary>
    /// Rating prompt that FeedbackHelper opens faded over the current screen: its title, message
    /// (lines split at '#') and two buttons. "Rate now" calls FeedbackHelper.Default.Review(), the
    /// other button closes it, as Back does.
    /// </summary>
    public sealed class RatePopUp : GameScreen
    {
        /// <summary>
        /// These are fixed rectangles. Both buttons lie inside Panel (x 40 to 440, y 230 to 570),
        /// side by side with a 20-pixel gap between them.
        /// </summary>
        static readonly Rectangle Panel = new Rectangle(40, 230, 400, 340);
        static readonly Rectangle RateButton = new Rectangle(60, 480, 170, 60);
        static readonly Rectangle LaterButton = new Rectangle(250, 480, 170, 60);

        #region Singleton Constructor
        /// <summary>
        /// The constructor is private, so Instance is the only source of this screen. The three
        /// flags are cleared once, on first use, and nothing in this class sets them again.
        /// </summary>
        private RatePopUp()
        {
            this.isTopAddAvailable = false;
            this.isBottomAddAvailable = false;
            this.isServerAddAvailable = false;
        }

        private static RatePopUp ratePopUp;

        public static RatePopUp Instance
        {
            get
            {
                if (ratePopUp == null)
                {
                    ratePopUp = new RatePopUp();
                }
                return ratePopUp;
            }
        }
        #endregion

        public override void ReInitialize()
        {
            // Only taps matter here, and Update also skips any other gesture type it reads.
            myGestureType = GestureType.Tap;
            base.ReInitialize();
        }

        public override void Update(GameTime gameTime)
        {
            // This drains the gesture queue each frame. Non-tap gestures and taps that miss both
            // buttons are read and dropped rather than left for a later frame.
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                if (gesture.GestureType != GestureType.Tap)
                    continue;
                if (screenManager.checkPointsForMonoCamera(RateButton))
                {
                    AudioManager.PlaySound("click");
                    FeedbackHelper.Default.Review();
                    screenManager.swapScreen();
                    // break leaves any gestures still queued unread once the screen has been
                    // swapped.
                    break;
                }
                else if (screenManager.checkPointsForMonoCamera(LaterButton))
                {
                    AudioManager.PlaySound("click");
                    screenManager.swapScreen();
                    break;
                }
            }
            // base.Update runs every frame, whether or not a button closed the screen.
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            screenManager.StartMonoDraw();
            // A 60% black veil over the whole device area is drawn first, so the panel and text
            // land on top of it.
            spriteBatch.Draw(screenManager.blank, Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.6f);
            spriteBatch.Draw(screenManager.blank, Panel, Color.SteelBlue);
            MainPage.DrawCentredString(spriteBatch, FeedbackHelper.wordsList[0], Vector2(Panel.Center.X, Panel.Top + 40), 0.6f, Panel.Width - 40, Color.White);
            string[] lines = FeedbackHelper.Default.Message.Split('#');
            for (int i = 0; i < lines.Length; i++)
                MainPage.DrawCentredString(spriteBatch, lines[i], Vector2(Panel.Center.X, Panel.Top + 100 + 34 * i), 0.4f, Panel.Width - 40, Color.White);
            spriteBatch.Draw(screenManager.blank, RateButton, Color.ForestGreen);
            MainPage.DrawCentredString(spriteBatch, FeedbackHelper.wordsList[3], RateButton.Center.ToVector2(), 0.45f, RateButton.Width - 20, Color.White);
            spriteBatch.Draw(screenManager.blank, LaterButton, Color.Gray);
            MainPage.DrawCentredString(spriteBatch, FeedbackHelper.wordsList[4], LaterButton.Center.ToVector2(), 0.45f, LaterButton.Width - 20, Color.White);
            screenManager.EndMonoDraw();
            base.Draw(gameTime);
        }
    }
}
