/*
 * End-of-level screen held as a single lazily created instance. ReInitialize runs each time it is
 * shown: it resets the counters and plays success or failure audio (plus an interstitial on
 * success). Update then counts the reward up one coin per call, moves on from a failed level after
 * 100 updates, and turns taps into CallButtons actions that change screens. Draw shows either the
 * victory panel, with stars, score and rising reward, or the failure panel. Outcome, stars and
 * reward come from the public static fields isLevelComplete, GotStar and rewardedCoin, which this
 * class reads but never assigns.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics;

namespace XNABubbleShoot
{
    sealed class GameSummary : GameScreen
    {
        #region Fields
        /// <summary>
        /// When true, Update calls CallButtons(buttonClicked) at the start of its next pass. Each
        /// CallButtons case clears it again.
        /// </summary>
        bool IsHomeNextClicked = false ;
        /// <summary>
        /// -1 means no button chosen. Update only ever sets it to 1 (Next).
        /// </summary>
        int buttonClicked = -1;
        int BestScore=0;
        /// <summary>
        /// Backing field for Instance, created on first access.
        /// </summary>
        static GameSummary gameSummary;
        /// <summary>
        /// Reward shown so far. It climbs by one per Update until it equals rewardedCoin.
        /// </summary>
        int GoReward = 0;
        public static int[] numericValue = new int[4]; 
        #endregion

        #region texture of all the buttons
        public static Texture2D MessageBox;
        Texture2D peg;
        Texture2D fail;
        Texture2D starg;
        /// <summary>
        /// Compared against 1, 2 and 3 in Draw to choose gold or gray stars.
        /// </summary>
        public static float GotStar;
        Texture2D Lev, Nex, Rep;
        #endregion
        /// <summary>
        /// Updates spent on the failure panel, used for the 100-update auto-advance.
        /// </summary>
        int Count = 0;
        public static int rewardedCoin;
        int Counter = 0;
        int dialogNumber;
        Color color = Color.Black;
        public static bool isLevelComplete;

        /// <summary>
        /// Runs once, on the first Instance access. Setting myGestureType to Tap also sets
        /// TouchPanel.EnabledGestures globally at that moment.
        /// </summary>
        private GameSummary()
        {
            isTopAddAvailable = false;
            isBottomAddAvailable = true;
            isServerAddAvailable = true;
            myGestureType = GestureType.Tap;
        }

        #region Get GameSummary Instance
        public static GameSummary Instance
        {
            get
            {
                if (gameSummary == null)
                {
                    gameSummary = new GameSummary();
                }
                return gameSummary;
            }
        }
        #endregion
        #region Intialize each attribute to particular value 
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        #region Reinitialize method 
        public override void ReInitialize()
        {
            
            // Reset so the coin counter counts up from zero again; Draw uses -rewardedCoin +
            // GoReward so the total coins shown rise with it. A failure waits its 100 updates anew.
            GoReward = 0;
            Count = 0;
            screenManager.isDevelopTools = false;
            
            IsHomeNextClicked = false;
            // The level number is passed to ShowInterstitial, and the interstitial is only
            // requested when the level was completed.
            if (isLevelComplete)
            {
                screenManager.ShowInterstitial(GamePlay.LevelNo);
                AudioManager.PlaySound("success");
            }
            else
            {
                AudioManager.PlayMusic("Failed",false);
            }
            // dialogNumber is 0 after a win and 1 after a failure.
            if (isLevelComplete)
            {
                dialogNumber = 0;
            }
            else
                dialogNumber = 1;
            buttonClicked = -1;
            
            base.ReInitialize();
        }
        #endregion
        #region Load Content method for loading the textures
        public override void LoadContent()
        {
            MessageBox = this.LoadAsset<Texture2D>("GameSummary\\victory_bg");
            peg = this.LoadAsset<Texture2D>("GameSummary\\peg_fail");
            fail = this.LoadAsset<Texture2D>("GameSummary\\pic_fail");
            starg = this.LoadAsset<Texture2D>("GameSummary\\star_gray");
            Lev = this.LoadAsset<Texture2D>("GameSummary\\ButLev");
            Nex = this.LoadAsset<Texture2D>("GameSummary\\ButNex");
            Rep = this.LoadAsset<Texture2D>("GameSummary\\ButRep");
            

            base.LoadContent();
        }
        #endregion
        #region Draw method which draws textures on the screen
        public override void Draw(GameTime gameTime)
        {
            // Adds the reward as it counts up. With rewardedCoin = 30, the first frame passes -30,
            // so the shown total still excludes the reward; after 30 updates it passes 0.
            screenManager.DrawTotalCoin(-rewardedCoin + GoReward, 16f);
            // Positions are in physics units, converted to pixels by ConvertUnits. Every origin is
            // the texture's centre, so each position marks the sprite's centre.
            spriteBatch.Draw(MessageBox, FarseerPhysics.ConvertUnits.ToDisplayUnits(Vector2(0, 0.6f)), null, Color.White, 0, new Vector2(MessageBox.Width / 2, MessageBox.Height / 2), 1.6f, SpriteEffects.None, 1);
            spriteBatch.Draw(MainPage.Red_Ribbon, FarseerPhysics.ConvertUnits.ToDisplayUnits(Vector2(0, -4.4f)), null, Color.White, 0, new Vector2(MainPage.Red_Ribbon.Width / 2, MainPage.Red_Ribbon.Height / 2), new Vector2(1.3f, 1.2f), SpriteEffects.None, 1);
            spriteBatch.DrawString(screenManager.MyGameFont, "Level " + GamePlay.LevelNo, ConvertUnits.ToDisplayUnits(0, -4.7f), Color.White, 0, screenManager.MyGameFont.MeasureString("Level " + GamePlay.LevelNo) / 2, 1.4f, SpriteEffects.None, 1);
            if (isLevelComplete)
            {
                spriteBatch.Draw(MainPage.comp, ConvertUnits.ToDisplayUnits(Vector2(0f, -6.1f)), null, Color.White, 0, new Vector2(MainPage.comp.Width / 2, MainPage.comp.Height / 2), 1.2f, SpriteEffects.None, 1);
                // Stars fill in a fixed order: the middle needs GotStar >= 1, the left >= 2 and
                // the right >= 3. For example, GotStar = 2 draws gold middle and left stars and a
                // gray right one.
                if (GotStar >= 2)
                    spriteBatch.Draw(LevelPage.star, ConvertUnits.ToDisplayUnits(Vector2(-1.6f, -2.2f)), null, Color.White, 0, new Vector2(LevelPage.star.Width / 2, LevelPage.star.Height / 2), 1.5f, SpriteEffects.None, 1);
                else spriteBatch.Draw(starg, ConvertUnits.ToDisplayUnits(Vector2(-1.6f, -2.2f)), null, Color.White, 0, new Vector2(LevelPage.star.Width / 2, LevelPage.star.Height / 2), 1.5f, SpriteEffects.None, 1);
                if (GotStar >= 3) spriteBatch.Draw(LevelPage.star, ConvertUnits.ToDisplayUnits(Vector2(1.6f, -2.2f)), null, Color.White, 0, new Vector2(LevelPage.star.Width / 2, LevelPage.star.Height / 2), 1.5f, SpriteEffects.None, 1);
                else spriteBatch.Draw(starg, ConvertUnits.ToDisplayUnits(Vector2(1.6f, -2.2f)), null, Color.White, 0, new Vector2(LevelPage.star.Width / 2, LevelPage.star.Height / 2), 1.5f, SpriteEffects.None, 1);
                if (GotStar >= 1) spriteBatch.Draw(LevelPage.star, ConvertUnits.ToDisplayUnits(Vector2(0, -2.5f)), null, Color.White, 0, new Vector2(LevelPage.star.Width / 2, LevelPage.star.Height / 2), 1.5f, SpriteEffects.None, 1);
                else spriteBatch.Draw(starg, ConvertUnits.ToDisplayUnits(Vector2(0, -2.5f)), null, Color.White, 0, new Vector2(LevelPage.star.Width / 2, LevelPage.star.Height / 2), 1.5f, SpriteEffects.None, 1);
                // Only the Y of the measured string is used, as an origin that centres the text
                // vertically on its position.
                spriteBatch.DrawString(screenManager.MyGameFont, "Score      : ", ConvertUnits.ToDisplayUnits(-3.6f, -0.1f), Color.Red, 0, new Vector2(0, screenManager.MyGameFont.MeasureString("Score  :" + GamePlay.LevelNo).Y / 2), 1.3f, SpriteEffects.None, 1);
                spriteBatch.DrawString(screenManager.MyGameFont, GamePlay.LevelScore + "",
                                                        ConvertUnits.ToDisplayUnits(0.5f,-0.1f), Color.Blue, 0, new Vector2(0, screenManager.MyGameFont.MeasureString("Score  :" + GamePlay.LevelNo).Y / 2), 1.3f, SpriteEffects.None, 1);

                spriteBatch.DrawString(screenManager.MyGameFont, "Reward : ", ConvertUnits.ToDisplayUnits(-3.6f, 1.3f), Color.Red, 0, new Vector2(0, screenManager.MyGameFont.MeasureString("Reward :" + GamePlay.LevelNo).Y / 2), 1.3f, SpriteEffects.None, 1);
                spriteBatch.DrawString(screenManager.MyGameFont, GoReward + "",
                                                        ConvertUnits.ToDisplayUnits(0.5f, 1.3f), Color.Blue, 0, new Vector2(0, screenManager.MyGameFont.MeasureString("Reward :" + GamePlay.LevelNo).Y / 2), 1.3f, SpriteEffects.None, 1);
                spriteBatch.Draw(ScreenManager.coin, ConvertUnits.ToDisplayUnits(Vector2(2.3f, 1.3f)), null, Color.White, 0f, new Vector2(ScreenManager.coin.Width, ScreenManager.coin.Height) / 2, 0.3f, SpriteEffects.None, 1f);
                // These two positions and the 1.5 scale must match the FindTapping checks in
                // Update. If they differ, the drawn buttons and the tap areas no longer line up.
                spriteBatch.Draw(screenManager.TexGameButtons[1], ConvertUnits.ToDisplayUnits(Vector2(2, 3.2f)), null, Color.White, 0, new Vector2(screenManager.TexGameButtons[1].Width, screenManager.TexGameButtons[1].Height) / 2, 1.5f, SpriteEffects.None, 1);
                spriteBatch.Draw(screenManager.TexGameButtons[3], ConvertUnits.ToDisplayUnits(Vector2(-2, 3.2f)), null, Color.White, 0, new Vector2(screenManager.TexGameButtons[3].Width, screenManager.TexGameButtons[3].Height) / 2, 1.5f, SpriteEffects.None, 1);
            }
            else
            {
                spriteBatch.Draw(fail, ConvertUnits.ToDisplayUnits(Vector2(0, -3)), null, Color.White, 0, new Vector2(fail.Width / 2, fail.Height / 2), 1.6f, SpriteEffects.None, 1);
                spriteBatch.Draw(peg, ConvertUnits.ToDisplayUnits(Vector2(0f, 0.4f)), null, Color.White, 0, new Vector2(peg.Width / 2, peg.Height / 2), 1.6f, SpriteEffects.None, 1);
                
                

                // Update does not hit-test this button. On the failure screen, any tap outside the
                // ad acts as Next.
                spriteBatch.Draw(screenManager.TexGameButtons[2], ConvertUnits.ToDisplayUnits(Vector2(0, 3.9f)), null, Color.White, 0, new Vector2(screenManager.TexGameButtons[2].Width, screenManager.TexGameButtons[2].Height) / 2, 1.5f, SpriteEffects.None, 1);

            }
            MainPage.LevelNumber.ToString();
            base.Draw(gameTime);
        }
        #endregion

        #region set the rectangle for the banner add
        public override void SetAdRectangle()
        {
            // Banner strip across the top, 480 by 80 in layout units.
            screenManager.adProviderRectangle = Rectangle(0, 0, Device_Width, 80);
            base.SetAdRectangle();
        }
        #endregion
        #region Update method for updating the sound and other variables
        public override void Update(GameTime gameTime)
        {
            // Plays one coin sound per increment. A reward of 30 takes 30 updates and plays 30
            // sounds.
            if (GoReward < rewardedCoin)
            {
                GoReward++;
                AudioManager.PlaySound("coingain");
            }

            // Starting from Count = 0, updates 1 to 100 raise Count to 100. Update 101 sets the
            // Next request, resets Count, and the check just below calls CallButtons(1) in that
            // same update.
            if (!isLevelComplete)
            {
                if (Count < 100)
                    Count++;
                else
                {
                    IsHomeNextClicked = true;
                    buttonClicked = 1;
                    Count = 0;
                }
            }
            // Runs before new gestures are read. A Next tap found in the loop below therefore
            // takes effect on the following update.
            if (IsHomeNextClicked)
                CallButtons(buttonClicked);
            // A break leaves any gestures still queued to be read on the next update.
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                if (gesture.GestureType == GestureType.Tap)
                {

                    if (screenManager.isDevelopTools) screenManager.DevelopTools(0, gesture.Position);
                    // A tap on the ad area ends gesture handling for this update.
                    if (!screenManager.isClickOnAdd())
                    {
                        if (isLevelComplete)
                        {
                            // Next is deferred through the flag and ends the loop. Level, in the
                            // branch below, is handled at once and the loop keeps reading.
                            if (screenManager.FindTapping(Vector2(2, 3.2f), screenManager.TexGameButtons[1], 1.5f))
                            {
                                buttonClicked = 1;
                                IsHomeNextClicked = true;
                                break;
                            }
                            else if (screenManager.FindTapping(Vector2(-2, 3.2f), screenManager.TexGameButtons[3], 1.5f))
                            {
                                CallButtons(4);
                            }
                        }
                        else
                            CallButtons(1);
                    }
                    else
                        break;
                }
                

            }
            base.Update(gameTime);
        }
        #endregion
        #region calls the button function for performing certain tasks 
        /// <summary>
        /// Performs the action for a button code: 0 Home, 1 Next, 2 Replay, 3 Leader, 4 Level.
        /// Every case clears IsHomeNextClicked so that Update does not repeat the action.
        /// </summary>
        private void CallButtons(int Clicked)
        {
            switch (Clicked)
            {
                case 0://Home
                    IsHomeNextClicked = false;
                    screenManager.setCurrentScreen(MainPage.Instance, false, false);
                    break;

                case 1://Next
                    IsHomeNextClicked = false;
                    if (isLevelComplete)
                    {
                        // Below the last level, this advances LevelNo and re-enters gameplay. At
                        // the last level, LevelNo stays the same and the game-complete dialog is
                        // shown; because the flag is already cleared, it is shown once.
                        if (GamePlay.LevelNo < LevelPage.Max_Level) 
                        {
                            GamePlay.LevelNo++;
                            screenManager.swapScreen();
                            GamePlay.Instance.ReInitialize();
                            // Runs after the increment, so finishing level 19 makes LevelNo 20 and
                            // triggers the feedback prompt, provided settingArray[2] is 0.
                            if (MainPage.settingArray[2] == 0 && GamePlay.LevelNo % 20 == 0)
                            {
                                Shared.Helpers.FeedbackHelper.Default.Initialise(screenManager, true);
                            }
                        }
                        else
                        {
                            screenManager.ShowGameCompleteDialog();
                        }
                    }
                    else
                    {
                        // On failure LevelNo is left unchanged, so ReInitialize restarts the same
                        // level.
                        screenManager.swapScreen();
                        GamePlay.Instance.ReInitialize();
                        
                    }
                    break;
                case 2://Replay
                    IsHomeNextClicked = false;
                        break;
                case 3://Leader
                    IsHomeNextClicked = false;
                        break;
                case 4://Level
                    IsHomeNextClicked = false;
                    screenManager.setCurrentScreen(LevelPage.Instance, false, false);
                    break;
            }
        }
        #endregion
        #region ShowMessageBox
        void ShowMessageBox()
        {
        }
        void OnMessageBoxAction(IAsyncResult ar)
        {
        }

        #endregion
    }
}
