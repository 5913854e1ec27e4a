/*
 * Game class that sets up a full-screen portrait device, a fixed update rate and the screen
 * manager, then opens the splash screen once content has loaded.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XNABubbleShoot
{
    public  class Start : Game
    {
        GraphicsDeviceManager graphicsDeviceManager;
        SpriteBatch spriteBatch;
        ScreenManager myScreenManager;
        public static Texture2D _backKey;
        public Start()
            : base()
        {
            graphicsDeviceManager = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

             graphicsDeviceManager.SupportedOrientations = DisplayOrientation.Portrait;

            Microsoft.Xna.Framework.Input.Touch.TouchPanel.EnableMouseGestures = true;
            Microsoft.Xna.Framework.Input.Touch.TouchPanel.EnableMouseTouchPoint = true;

            // 333333 ticks is about 33.3 ms, so fixed-step updates run close to 30 times a second.
            TargetElapsedTime = TimeSpan.FromTicks(333333);
            graphicsDeviceManager.IsFullScreen = true;

            // While inactive, the game sleeps one second between frames.
            InactiveSleepTime = TimeSpan.FromSeconds(1);
            myScreenManager = new ScreenManager(this);
            Components.Add(myScreenManager);

            IsMouseVisible = true;
        }
        protected override void Initialize()
        {
            base.Initialize();
        }
        protected override void LoadContent()
        {
            base.LoadContent();
            spriteBatch = new SpriteBatch(GraphicsDevice);
            AudioManager.LoadSounds(base.Content);
            AudioManager.LoadMusic(base.Content);
            
            // Screens start only after the sprite batch and audio are ready, with the splash
            // screen first.
            myScreenManager.setCurrentScreen(SplashScreen.Instance, false, false);
        }
    }
}
