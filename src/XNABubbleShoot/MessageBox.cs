/*
 * A singleton game screen that draws four buttons in a two-by-two grid, placed at plus or minus 2
 * physics units and converted to pixels through ConvertUnits. The top pair uses the screen
 * manager's game-button textures. The bottom pair shows one of two MainPage textures, picked from
 * MainPage.settingArray. Update reads tap gestures and hit-tests them against the same four
 * positions. Top taps go to updtion, which navigates through the screen manager, and bottom taps
 * go to MainPage.UpdteButtons.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics;
using Microsoft.Xna.Framework.Input.Touch;
using TweenEngine;

namespace XNABubbleShoot
{
    sealed class MessageBox : GameScreen
    {

        int clickedButton;

        Texture2D[] Button = new Texture2D[2];

        public massageState drawMassageOn;

        float extraRotation;

        int[] button = new int[] { 5, 8, 10, 6 };

        #region Singleton Constructor
        /// <summary>
        /// Turns on the bottom and server ad flags, turns off the top one, and records Tap as the
        /// screen's gesture type.
        /// </summary>
        private MessageBox()
        {
            this.isBottomAddAvailable = true;
            this.isTopAddAvailable = false;
            this.isServerAddAvailable = true;
            this.myGestureType = GestureType.Tap;
        }

        private static MessageBox massageBox;

        public static int leftGap;

        /// <summary>
        /// The instance is created on first access and then reused, so its fields persist between
        /// showings; ReInitialize resets the ones it touches.
        /// </summary>
        public static MessageBox Instance
        {
            get
            {
                if (massageBox == null)
                {
                    massageBox = new MessageBox();
                }
                return massageBox;
            }
        }

        #endregion

        int buttonClicked ;

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Turns off the developer tools, sets the shared leftGap to the device width and clears
        /// buttonClicked to -1 before the base reinitialization runs.
        /// </summary>
        public override void ReInitialize()
        {
            screenManager.isDevelopTools = false;
            leftGap = Device_Width;
            buttonClicked = -1;
            base.ReInitialize();
        }

        public override void LoadContent()
        {
            base.LoadContent();
        }

        public override void SetAdRectangle()
        {
            // Reserves a strip 80 pixels high across the full width at the top of the screen for
            // the ad provider.
            screenManager.adProviderRectangle = Rectangle(0, 0, Device_Width, 80);
            base.SetAdRectangle();
        }

        public override void Draw(GameTime gameTime)
        {
            screenManager.DrawTotalCoin(0, 2f);

            // The origin is the texture centre, so each position is a button's centre; the top
            // buttons are drawn at scale 1.5.
            spriteBatch.Draw(screenManager.TexGameButtons[0], ConvertUnits.ToDisplayUnits(Vector2(-2f, -2f)), null, Color.White, 0f, Vector2(screenManager.TexGameButtons[0].Width, screenManager.TexGameButtons[0].Height) / 2.0f, 1.5f, SpriteEffects.None, 1f);
            spriteBatch.Draw(screenManager.TexGameButtons[2], ConvertUnits.ToDisplayUnits(Vector2(2f, -2f)), null, Color.White, 0f, Vector2(screenManager.TexGameButtons[2].Width, screenManager.TexGameButtons[2].Height) / 2.0f, 1.5f, SpriteEffects.None, 1f);


            // When a setting is 0 the first texture of its pair is drawn, otherwise the second;
            // the origin always uses the first texture's size, at scale 4.
            if (MainPage.settingArray[0] == 0)
                spriteBatch.Draw(MainPage.Instance._textureButtons[4], ConvertUnits.ToDisplayUnits(Vector2(-2f, 2f)), null, Color.White, 0f, Vector2(MainPage.Instance._textureButtons[4].Width, MainPage.Instance._textureButtons[4].Height) / 2.0f, 4f, SpriteEffects.None, 1f);
            else
                spriteBatch.Draw(MainPage.Instance._textureButtons[5], ConvertUnits.ToDisplayUnits(Vector2(-2f, 2f)), null, Color.White, 0f, Vector2(MainPage.Instance._textureButtons[4].Width, MainPage.Instance._textureButtons[4].Height) / 2.0f, 4f, SpriteEffects.None, 1f);

            if (MainPage.settingArray[1] == 0)
                spriteBatch.Draw(MainPage.Instance._textureButtons[2], ConvertUnits.ToDisplayUnits(Vector2(2f, 2f)), null, Color.White, 0f, Vector2(MainPage.Instance._textureButtons[2].Width, MainPage.Instance._textureButtons[2].Height) / 2.0f, 4f, SpriteEffects.None, 1f);
            else
                spriteBatch.Draw(MainPage.Instance._textureButtons[3], ConvertUnits.ToDisplayUnits(Vector2(2f, 2f)), null, Color.White, 0f, Vector2(MainPage.Instance._textureButtons[2].Width, MainPage.Instance._textureButtons[2].Height) / 2.0f, 4f, SpriteEffects.None, 1f);

            base.Draw(gameTime);
        }

        public override void Update(GameTime gameTime)
        {
            // Drains every queued gesture this frame, but only Tap gestures are acted on.
            while (TouchPanel.IsGestureAvailable)
            {
                this.gesture = TouchPanel.ReadGesture();

                if (this.gesture.GestureType == GestureType.Tap)
                {

                    // A tap on the ad ends the loop, so any later gestures stay queued until the
                    // next Update.
                    if (this.screenManager.isClickOnAdd())
                        break;
                    // The else-if chain lets one tap trigger at most one button. For example, a
                    // tap at (2, -2) calls updtion(2).
                    if (this.screenManager.FindTapping(Vector2(-2f, -2f), this.screenManager.TexGameButtons[1], 1.5f))
                    {
                        this.updtion(1);
                    }
                    else if (this.screenManager.FindTapping(Vector2(2f, -2f), this.screenManager.TexGameButtons[2], 1.5f))
                    {
                        this.updtion(2);
                    }
                    else if (this.screenManager.FindTapping(Vector2(-2f, 2f), MainPage.Instance._textureButtons[4], 4f))
                    {
                        MainPage.Instance.UpdteButtons(3);
                    }
                    else if (this.screenManager.FindTapping(Vector2(2f, 2f), MainPage.Instance._textureButtons[4], 4f))
                    {
                        MainPage.Instance.UpdteButtons(4);
                    }
                    // Runs after the button checks for every tap while the developer-tools flag is
                    // on; ReInitialize switches it off.
                    if (this.screenManager.isDevelopTools)
                    {
                        this.screenManager.DevelopTools(0, this.gesture.Position);
                    }
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Maps a button code to a screen change. Unknown codes do nothing.
        /// </summary>
        public void updtion(int updationValue)
        {
            switch (updationValue)
            {
                case 0:
                    // With the summary flag set, the swap is followed by opening GameSummary;
                    // otherwise the swap alone decides the next screen.
                    if (GamePlay.isGameSummaryPage)
                    {
                        screenManager.swapScreen();
                        screenManager.setCurrentScreen(GameSummary.Instance, true, false);
                    }
                    else
                    {
                        screenManager.swapScreen();
                    }
                    return;

                case 2:

                    // Swaps screens first, then resets GamePlay so it starts fresh.
                    screenManager.swapScreen();
                    GamePlay.Instance.ReInitialize( );
                    return;

                case 1:

                    // Switches straight to MainPage without swapping.
                    screenManager.setCurrentScreen(MainPage.Instance, false, false);
                    return;

                default:
                    return;
            }
        }
    }
}
