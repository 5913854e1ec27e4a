/*
 * Singleton loading screen that fits the camera zoom to the device, registers sprite frames,
 * starts background asset loading, and draws a logo animation with a percentage until loading
 * reports 100. Initialize measures the viewport and searches for a base zoom, which CheckZoom
 * later restores or reduces. LoadContent fills GamePlay.Instance._sprites from two sprite-sheet
 * files, then starts a thread that runs GamePlay.Instance.LoadImage. Update switches to MainPage
 * and runs the rating check once progressvalue reaches 100.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input.Touch;
using System.Threading;

namespace XNABubbleShoot
{
    sealed class SplashScreen : GameScreen
    {
        public static Texture2D Logo;
        Texture2D background;
        public static bool isSplash;
        /// <summary>
        /// Shared loading percentage; this screen only reads it, and resets it to 0 after switching
        /// screens.
        /// </summary>
        public static int progressvalue = 0;
        public static Vector2 GameView = new Vector2(1280, 1920);
        public static Vector2 BigScreen = new Vector2(1150, 1930);

        private static SplashScreen splashScreen;
        private SplashScreen()
        {
        }
        public static SplashScreen Instance
        {
            get
            {
                if (splashScreen == null)
                {
                    splashScreen = new SplashScreen();
                }
                return splashScreen;
            }
        }
        Xml_Animation _logo_anim;
        public override void Initialize()
        {
            _logo_anim = new Xml_Animation("logo");
            Actual_Width_Height = Vector2(screenManager.GraphicsDevice.Viewport.Width, screenManager.GraphicsDevice.Viewport.Height);
            // Keeps only the axis with the larger ratio of BigScreen to viewport, and divides it
            // by 200. Example: a 1080x1920 viewport gives 1150/1080≈1.06 against 1930/1920≈1.01,
            // so Y is zeroed and ZoomRec becomes (5.75, 0).
            if (BigScreen.X / Actual_Width_Height.X < BigScreen.Y / Actual_Width_Height.Y)
            {
                BigScreen.X = 0;
                ZoomRec = BigScreen / 200;
            }
            else
            {
                BigScreen.Y = 0;
                ZoomRec = BigScreen / 200;
            }
            SetZoom();
            base.Initialize();
        }

        Vector2 ZoomRec;
        Vector2 Actual_Width_Height;
        float ZoomNormal;
        /// <summary>
        /// Starting from zoom 1, lowers the zoom in steps of 0.001 until the screen position that
        /// _GameCamera.ConvertWorldToScreen gives for ZoomRec lies inside the viewport rectangle;
        /// that zoom becomes ZoomNormal.
        /// </summary>
        void SetZoom()
        {
            bool isDone = false;
            screenManager._GameCameraZoom = 1;
            screenManager._GameCamera.ResetCamera(screenManager._GameCameraZoom);
            while (!isDone)
            {
                isDone = true;
                if (isDone)
                {
                    if (!(new Rectangle(0, 0, (int)Actual_Width_Height.X, (int)Actual_Width_Height.Y).Contains(Rectangle((int)screenManager._GameCamera.ConvertWorldToScreen(ZoomRec).X, (int)screenManager._GameCamera.ConvertWorldToScreen(ZoomRec).Y, 1, 1))))
                    {
                        isDone = false;
                        screenManager._GameCameraZoom -= 0.001f;
                        screenManager._GameCamera.ResetCamera(screenManager._GameCameraZoom);
                    }
                }
            }
            ZoomNormal = screenManager._GameCameraZoom;
        }

        /// <summary>
        /// Call type 0 restores ZoomNormal. Type 1 lowers the zoom by 0.4, but only if the result
        /// stays above 0.3: 0.8 gives 0.4, while 0.6 leaves the zoom unchanged. Any other value
        /// does nothing.
        /// </summary>
        public void CheckZoom(int CallType)
        {
            switch (CallType)
            {
                case 0:
                    screenManager._GameCameraZoom = ZoomNormal;
                    screenManager._GameCamera.ResetCamera(screenManager._GameCameraZoom);
                    break;
                case 1:
                    if (ZoomNormal - 0.4f > .3f)
                    {
                        screenManager._GameCameraZoom = ZoomNormal - 0.4f;
                        screenManager._GameCamera.ResetCamera(screenManager._GameCameraZoom);
                    }
                    break;
                default:
                    break;
            }
        }

        public override void LoadContent()
        {
            AudioManager.LoadSounds(screenManager.screenManagerContent);
            AudioManager.LoadMusic(screenManager.screenManagerContent);
            Logo = LoadAsset<Texture2D>("logo");
            background = screenManager.LoadImageFromAssetFolder("Splash.jpg");
            SpriteReader.PList frames;
            // Each sheet's "frames" dictionary adds one sprite per entry, keyed by its name
            // without ".png" and built from its "frame" string and "rotated" flag.
            string[] plistFiles = new string[]{ "firebubble.xml", "flash_bubble.xml" };
            for (int i = 0; i < plistFiles.Length; i++)
            {
                SpriteReader.PList sheet = new SpriteReader.PList();
                sheet.Load(plistFiles[i]);
                frames = (SpriteReader.PList)sheet["frames"];
                foreach (KeyValuePair<string, object> entry in frames)
                {
                    string key = entry.Key.Replace(".png", "");
                    SpriteReader.PList frameDict = (SpriteReader.PList)frames[entry.Key];
                    string frame = (string)frameDict["frame"];
                    bool rotated = (bool)frameDict["rotated"];
                    GamePlay.Instance._sprites.Add(key, new SpriteReader.SpriteFrame(frame, rotated, false));
                }
            }
            LoadAssetOnBackgroundThread();
            base.LoadContent();
        }


        private void LoadAssetOnBackgroundThread()
        {
            // The thread hands the screen manager to GamePlay and runs LoadImage while this screen
            // keeps drawing.
            Thread backgroundThread = new Thread(
                () =>
                {
                    GamePlay.Instance.screenManager = screenManager;
                    GamePlay.Instance.LoadImage();
                });

            backgroundThread.Start();
        }

        public override void Draw(GameTime gameTime)
        {
            screenManager.StartMonoDraw();

            // The background is stretched over the device size; then the last logo frame is drawn
            // as a still image with the animated frame over it, both 3 pixels above center.
            spriteBatch.Draw(background, Rectangle(0, 0, Device_Width, Device_Height), Color.White);
            spriteBatch.Draw(Logo, Vector2(Device_Width / 2, Device_Height / 2 - 3), GamePlay.Instance._sprites["logo12"]._source, Color.White, GamePlay.Instance._sprites["logo12"].angle, GamePlay.Instance._sprites["logo12"].center, 1, SpriteEffects.None, 0);
            _logo_anim.Draw(spriteBatch, 0, Vector2(Device_Width / 2, Device_Height / 2 - 3), 1);
            // The text is drawn at half scale, so centering uses half its measured width: a
            // 720-wide device and a 200-wide string put it at x = (720 - 100) / 2 = 310, y 600.
            spriteBatch.DrawString(gameFont, "Loading.." + progressvalue + "%", Vector2((Device_Width - 0.5f * (gameFont.MeasureString("Loading.." + progressvalue + "%").X)) / 2, 600), Color.Gray, 0, Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
            screenManager.EndMonoDraw();
            base.Draw(gameTime);
        }
        public override void Update(GameTime gameTime)
        {
            _logo_anim.UpdateTillEnd();
            // Once loading reaches 100, the screen switches to MainPage, runs the launch-count
            // rating check, and resets the percentage so this does not trigger again.
            if (progressvalue >= 100)
            {
                isSplash = true;
                screenManager.setCurrentScreen(MainPage.Instance, false, false);
                Shared.Helpers.FeedbackHelper.Default.Initialise(screenManager);
                progressvalue = 0;
            }
            base.Update(gameTime);
        }
    }
}
