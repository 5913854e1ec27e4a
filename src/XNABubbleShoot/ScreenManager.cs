/*
 * Runs the game's screens, ads, input hit tests and text lookup from one MonoGame drawable
 * component. Screens are registered once in a shared list and then selected by setCurrentScreen or
 * swapScreen: each frame Update drives only the updateable screen and the tween manager, while
 * Draw paints the drawable screen, with any faded screen painted beneath it. A one-second
 * background timer refreshes the banner and loads interstitial and rewarded ads when flags set
 * elsewhere ask for them. Taps are tested against rectangles in raw screen space, in the physics
 * camera's world or in the 480×800 virtual space of the second camera. Texts come from a manager
 * XML file plus a per-culture language file, with the placeholder AppName replaced by Game_Name.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using TweenEngine;
using System.Xml.Linq;

using Spine;


using Shared;
using Android;
using Android.App;
using Android.Content;
#region for device detection
using Android.Net;
using MonoGame.Extended;
using FarseerPhysics;
using FarseerPhysics.Factories;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Android.Content.PM;
using MonoGame.Extended.BitmapFonts;
using MyCamera;
using MyCamera.ViewportAdapters;
#endregion
namespace XNABubbleShoot
{
    /// <summary>
    /// The first instance constructed becomes _instance. Most screen state is static, so every
    /// ScreenManager shares the same screen list and current-screen references.
    /// </summary>
    public class ScreenManager : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Set by the static loadXml: NonEnglish when a matching culture file loaded, English when
        /// the default file was used.
        /// </summary>
        public static Language language;
        public ContentManager screenManagerContent;
        public SpriteBatch spriteBatch;
        public static SpriteFont GameFont;
		public static SpriteFont ArialFont;
        /// <summary>
        /// Last gesture stored by code elsewhere; every checkPoints overload and isClickOnAdd test
        /// this position, so it must be set before a hit test runs.
        /// </summary>
        public static GestureSample currentGesture;
        public Texture2D blank;
        public static Texture2D massageBox;
        public static MouseState currentMouseState;
        public TweenManager tweenManager;
        /// <summary>
        /// Receives Update calls each frame and is the screen that onBackKey, readXml and
        /// AutoAdjustTextsAndButtonsSize act on.
        /// </summary>
        public static GameScreen updateableGameScreen;
        /// <summary>
        /// Drawn on top each frame; setCurrentScreen and swapScreen always set it to the same
        /// screen as updateableGameScreen.
        /// </summary>
        public static GameScreen drawableGameScreen;
        /// <summary>
        /// Non-null while an overlay is open: it holds the screen that was current before the
        /// overlay and is drawn under it.
        /// </summary>
        public static GameScreen fadedGameScreen;
        /// <summary>
        /// Every screen ever passed to setCurrentScreen, each added once. Draw and Update look
        /// screens up here by reference, so an unregistered screen makes IndexOf return -1 and the
        /// indexer throw.
        /// </summary>
        public static List<GameScreen> gameScreens = new List<GameScreen>();
        /// <summary>
        /// Reassigned to the drawable screen on every Draw call, so it always names the screen
        /// drawn most recently.
        /// </summary>
        public static GameScreen AddPageGameScreen;
        /// <summary>
        /// Covers the whole viewport as measured in LoadContent, for fade.
        /// </summary>
        Rectangle fadedRect;
        /// <summary>
        /// Cached culture index file: loaded at most once by the static loadXml and read by both
        /// readXml overloads.
        /// </summary>
        public static XDocument languageManagerDocument;
        /// <summary>
        /// Translation file for the current culture, or the default file when no culture matched.
        /// </summary>
        public static XDocument launguageDocument;
        string currentCulture;
        /// <summary>
        /// Cleared by the static loadXml and not otherwise used in this class.
        /// </summary>
        private static List<string> workingList = new List<string>();
        public static string Game_Name;
        float Button_BorderPercentage;
        float TextScaling_Limit;
        #region "Ads"

        public Rectangle adProviderRectangle;
        bool isMicrosoftAddAvailable = false;
        #endregion

        #region "Game Updation purpose"
        /// <summary>
        /// Set to true on every screen switch and never reset here, so code elsewhere must clear it
        /// after reacting.
        /// </summary>
        public static bool isScreenChange = false;
        public static int GameVersion = 0;
        #endregion
        public static bool isNewVersionAvailable = false;
        public static float _backgoundScale = 0;
        #region for Time Interval
        private System.Timers.Timer t;
        #endregion
        //for ads
        public Shared.AdManager _ads;
        /// <summary>
        /// Seconds counted by the timer since the last banner request; compared against
        /// banner_ad_refresh_count.
        /// </summary>
        int bannerAdCount=0;
        /// <summary>
        /// Timer ticks between banner requests, set to 600 in the constructor.
        /// </summary>
        internal int banner_ad_refresh_count;
        public AdRequest _bannerAd;

        public static ScreenManager _instance;
        /// <summary>
        /// Chooses the branch in Reward_User and CloseVideo: true means the rewarded video was
        /// started for a daily task.
        /// </summary>
        public bool is_daily_task = false;
        public Shared.Activity1 _activiy;
        /// <summary>
        /// The activity instance must already exist, because its user agent is read here and the
        /// first banner request goes out right away.
        /// </summary>
        public ScreenManager(Game game)
            : base(game)
        {
            if (_instance == null)
            {
                _instance = this;
            }
            // With the one-second timer, a count of 600 means a new banner request about every 601
            // seconds (600 increments, then one tick that resets and requests).
            banner_ad_refresh_count = 600;
            #region update
            isNewVersionAvailable = false;
            GameVersion = 3;
            #endregion
            Game_Name = "Fish Rescue";
            MainPage.GetCScoreList();

            _activiy = Shared.Activity1._instance;
            //banner ad
            _bannerAd = new AdRequest(this,_activiy.userAgent);
            _bannerAd.RequestAd();
        }
        /// <summary>
        /// Resets the ad request state, empties the shared screen list and creates the timer and ad
        /// manager only the first time. Calling it again therefore never starts a second timer.
        /// </summary>
        public override void Initialize()
        {
            // With this set, the first timer tick loads an interstitial.
            requestInterstitial = true;
            showInterstitial = false;
            interStitialRequestCounter = 0;
            gameScreens.Clear();
            bannerAdCount = 0;
            if (t == null)
            {
                t = new System.Timers.Timer();
                t.Interval = 1000;
                t.Elapsed += new System.Timers.ElapsedEventHandler(t_Elapsed);
                t.Start();
            }
            if (_ads == null)
            {
                _ads = new AdManager();
                _ads.CreateAd(_activiy);
            }
            
            base.Initialize();
        }

        /// <summary>
        /// Runs on a thread-pool thread, not the game thread. It consumes the requestInterstitial
        /// and can_load_reward_video flags, clearing each one before loading so that every request
        /// triggers exactly one load.
        /// </summary>
        protected void t_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {

                // Example with the limit of 600: ticks 1 to 600 raise the count from 0 to 600, and
                // tick 601 finds the count equal to the limit, resets it and requests a new
                // banner.
                if (bannerAdCount < banner_ad_refresh_count)
                {
                    bannerAdCount++;
                }
                else
                {
                    bannerAdCount = 0;
                    _bannerAd.RequestAd();
                }

                if (requestInterstitial)
                {
                    requestInterstitial = false;
                    _ads.LoadInterstitial();
                }
                if (can_load_reward_video)
                {
                    can_load_reward_video = false;
                    _ads.LoadRewardAd();
                }
            }
            catch (Exception exception) { }
        }

        public bool Is_Interstitial_Loaded()
        {
            return _ads.Is_Interstitial_Loaded();
        }

        bool AdLoaded;
        bool showInterstitial;
        public bool requestInterstitial;
        int interStitialRequestCounter;

        public void ShowInterstitial(int level)
        {
            _ads.ShowInterstitialAd(level);
        }

        public MyCamera.Camera2D _mono_camera;

        public void Do_Full_Screen()
        {
            // Reads the current system UI flags and ORs the full-screen ones into them, so flags
            // set earlier stay in place.
            int Flags = (int)_activiy.Window.DecorView.SystemUiVisibility;

            // {Do fullscreen stuffs here}
            Flags |= (int)(Android.Views.SystemUiFlags.LowProfile);
            Flags |= (int)(Android.Views.SystemUiFlags.HideNavigation);
            Flags |= (int)(Android.Views.SystemUiFlags.Fullscreen);
            Flags |= (int)(Android.Views.SystemUiFlags.ImmersiveSticky); // hide status bar and nav bar
            _activiy.Window.DecorView.SystemUiVisibility = (Android.Views.StatusBarVisibility)Flags;
        }

        public void ShowRewardedVideo()
        {
            
            _ads.ShowRewardedVideo();
        }

        public bool IsRewardLoaded()
        {
            return _ads.IsRewardLoaded();
        }

        public bool Is_Any_Video_Ad_Available()
        {
            return _ads.Is_Any_Video_Ad_Available();
        }


        /// <summary>
        /// Creates the physics-sample camera on first use and only resets its zoom afterward, so
        /// references to _GameCamera held elsewhere stay valid. Camera control is switched off on
        /// every call.
        /// </summary>
        public void CameraWork()
        {
            if (_GameCamera == null)
                _GameCamera = new FarseerPhysics.Samples.ScreenSystem.Camera2D(base.GraphicsDevice, _GameCameraZoom);
            else
                _GameCamera.ResetCamera(_GameCameraZoom);

            EnableCameraControl = false;

        }

        public bool EnableCameraControl
        {
            get;

            set;

        }

        /// <summary>
        /// Its View matrix is the transform for the main sprite batch in Draw and EndMonoDraw.
        /// checkPointsinWorld uses it to map taps to world space.
        /// </summary>
        public FarseerPhysics.Samples.ScreenSystem.Camera2D _GameCamera;

        public float _GameCameraZoom = 1;
        #region COIN_KEEPER
        public static Texture2D coin;
        public Texture2D CoinKeeper;
        public SpriteFont MyGameFont;
        public static int CoinForPurchase;
        #endregion

        /// <summary>
        /// Order matters here: the Spine virtual size must be set before the renderer is created,
        /// and CameraWork needs the graphics device that is ready at this point. Fonts and textures
        /// come through the game's content manager.
        /// </summary>
        protected override void LoadContent()
        {
            // Virtual 480×800 space that the ad rectangle and the ForMonoCamera hit tests are
            // measured in.
            _mono_camera = new MyCamera.Camera2D(new ScalingViewportAdapter(this.GraphicsDevice, 480, 800));
            _mono_camera.Zoom = 1f;

            Spine.SkeletonMeshRenderer.virtual_width = this.GraphicsDevice.Viewport.Width;
            Spine.SkeletonMeshRenderer.virtual_height = this.GraphicsDevice.Viewport.Height;

            skeletonRenderer = new Spine.SkeletonMeshRenderer(this.GraphicsDevice);

            CameraWork();
            screenManagerContent = base.Game.Content;
            spriteBatch = new SpriteBatch(base.Game.GraphicsDevice);
            GameFont = screenManagerContent.Load<SpriteFont>("Elephant");
            _bitmap_Font = screenManagerContent.Load<BitmapFont>("settlement_fonts_01");

            blank = screenManagerContent.Load<Texture2D>("blank");
            fadedRect = new Rectangle(0, 0, this.GraphicsDevice.Viewport.Width, this.GraphicsDevice.Viewport.Height);
            
            
            // The tween manager and the accessor registration are created once, so reloading
            // content keeps running tweens.
            if (tweenManager == null)
            {
                tweenManager = new TweenManager();
                // Registers Vector2Accessor for TweenObject, which lets Tween.to animate its two
                // values together, as the two-value targets below expect.
                Tween.registerAccessor(typeof(TweenAccesors.TweenObject), new TweenAccesors.Vector2Accessor());
                Tween.setWaypointsLimit(10);
            }

            coin = screenManagerContent.Load<Texture2D>("GameSummary/coin");
            CoinKeeper = screenManagerContent.Load<Texture2D>("ShooterFinal/19");
            MyGameFont = screenManagerContent.Load<SpriteFont>("Elephant");
            ArialFont = screenManagerContent.Load<SpriteFont>("English");

            #region GameSummary Buttons

            // Loads GameSummary/0 to GameSummary/3, one texture per slot of the four-element
            // array.
            for (int i = 0; i < TexGameButtons.Length; i++)
                TexGameButtons[i] = screenManagerContent.Load<Texture2D>(@"GameSummary/" + i);
            #endregion
            base.LoadContent();

        }

        Texture2D tempTextureLoad;
        /// <summary>
        /// Reads a texture straight from the activity's asset folder, bypassing the content
        /// pipeline. Each call creates a new texture that the caller owns; the field only holds the
        /// latest one.
        /// </summary>
        public Texture2D LoadImageFromAssetFolder(string imageName)
        {
            using (Stream stream = _activiy.Assets.Open(imageName))
            {

                tempTextureLoad = Texture2D.FromStream(this.GraphicsDevice, stream);
            }
            return tempTextureLoad;
        }

        internal static bool free_coins = false;

        /// <summary>
        /// Grants the reward after a video: a daily-task status change when is_daily_task is set,
        /// otherwise daily-task coins when free_coins is set, otherwise extra moves in gameplay.
        /// </summary>
        public void Reward_User()
        {
            if (is_daily_task)
                MainPage.Instance.changeInDailyTaskStatus(0, 1);
            else
            {
                if (free_coins)
                {
                    MainPage.Instance.GetDailytaskCoin(0);
                }
                else
                    GamePlay.Instance.RewardUserMoves();
            }
        }

        /// <summary>
        /// Clears the flag that started the video. In the gameplay case it cancels the offer only
        /// if GamePlay has not already recorded a reward, so a completed video is not undone.
        /// </summary>
        public void CloseVideo()
        {
            if (is_daily_task)
                is_daily_task = false;
            else
            {
                if (!free_coins)
                {
                    if (!GamePlay.is_user_rewarded)
                        GamePlay.Instance.CancelWithoutReward();
                }
                else
                    free_coins = false;
            }
        }

        /// <summary>
        /// Must be called inside an open batch: it flushes what was drawn with the physics camera
        /// and reopens the batch with the 480×800 camera's view.
        /// </summary>
        public void StartMonoDraw()
        {
            spriteBatch.End();
            Matrix view = _mono_camera.GetViewMatrix(Vector2.Zero);
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, view);
        }

        protected override void UnloadContent()
        {
            base.UnloadContent();
        }  

        /// <summary>
        /// Counterpart of StartMonoDraw: it flushes the batch and reopens it with the physics
        /// camera view, so the End in Draw still closes a batch that is open.
        /// </summary>
        public void EndMonoDraw()
        {
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, _GameCamera.View);
        }

        internal BitmapFont _bitmap_Font;
        public SkeletonMeshRenderer skeletonRenderer;

        float count = 0;

        public bool can_load_reward_video=false;

        /// <summary>
        /// The faded screen, when there is one, is drawn first in the same batch, so the drawable
        /// screen ends up on top of it. Developer tools and the Spine hand are drawn after the
        /// batch closes, because each opens its own begin/end pair.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            base.GraphicsDevice.Clear(Color.Red);

          
            
            if (fadedGameScreen == null)
            {
                gameScreens[gameScreens.IndexOf(drawableGameScreen)].DrawBackground();
                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, _GameCamera.View);
                gameScreens[gameScreens.IndexOf(drawableGameScreen)].Draw(gameTime);
                AddPageGameScreen = drawableGameScreen;
                spriteBatch.End();
            }
            else
            {
                // Only the faded screen's background is drawn; the overlay screen's DrawBackground
                // is not called in this branch.
                gameScreens[gameScreens.IndexOf(fadedGameScreen)].DrawBackground();
                spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, _GameCamera.View);
                gameScreens[gameScreens.IndexOf(fadedGameScreen)].Draw(gameTime);
                AddPageGameScreen = drawableGameScreen;
                gameScreens[gameScreens.IndexOf(drawableGameScreen)].Draw(gameTime);
                spriteBatch.End();
            }
            if (isDevelopTools)
                DevelopTools(1, new Vector2(0, 10));

            // The hand skeleton belongs to GamePlay, and every screen switch resets DrawHand to
            // false.
            if (DrawHand)
            {
                
                skeletonRenderer.Begin();
                skeletonRenderer.Draw(GamePlay.Instance.hand);
                skeletonRenderer.End();
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Must be called inside an open batch. It dims the area behind, then draws the coin plate,
        /// the coin icon and the count CoinForPurchase + Add at world positions turned into display
        /// units. y_extra shifts all three vertically by the same world amount.
        /// </summary>
        public void DrawTotalCoin(int Add=0,float y_extra=0)
        {
            // The 720×1280 source from blank, with its origin at the centre and scale 2, is drawn
            // at the origin of the current transform with 70% black.
            spriteBatch.Draw(blank, new Vector2(0, 0), new Rectangle(0, 0, 720, 1280), Color.Black * 0.7f, 0, new Vector2(720, 1280) / 2, 2f, SpriteEffects.None, 1);


                spriteBatch.Draw(CoinKeeper, ConvertUnits.ToDisplayUnits(new Vector2(3.7f, -8.6f+y_extra)), null, Color.White, 0f, new Vector2(CoinKeeper.Width, CoinKeeper.Height) / 2, new Vector2(2f, 0.9f), SpriteEffects.None, 1);
                spriteBatch.Draw(coin, ConvertUnits.ToDisplayUnits(new Vector2(2.5f, -8.6f + y_extra)), null, Color.White, 0f, new Vector2(coin.Width, coin.Height) / 2, 0.3f, SpriteEffects.None, 1);
                // The origin uses half of the measured text height, so the number is vertically
                // centred on the plate's line whatever its digits are.
                spriteBatch.DrawString(MyGameFont, CoinForPurchase+Add+"", ConvertUnits.ToDisplayUnits(new Vector2(3.2f, -8.6f + y_extra)), Color.Blue, 0, new Vector2(0f, MyGameFont.MeasureString(CoinForPurchase + "").Y / 2), 1.2f, SpriteEffects.None, 1f);
          

        }


        public bool DrawHand;

        /// <summary>
        /// Tuning values changed by the developer tool buttons and shown next to them.
        /// </summary>
        public int U = 0, V = 0, W = 0, X = 0, Y = 0, Z = 0;


        /// <summary>
        /// Six columns 40 px apart. In column k, index 2k (upper box, y 740) decrements and index
        /// 2k+1 (lower box, y 775) increments one of U, V, W, X, Y or Z, in that order.
        /// </summary>
        private Rectangle[] DevelopToolButtons = 
        {
            new Rectangle(0,740,35,34),
            new Rectangle(0,775,35,35),

            new Rectangle(40,740,35,34),
            new Rectangle(40,775,35,35),

            new Rectangle(80,740,35,34),
            new Rectangle(80,775,35,35),

            new Rectangle(120,740,35,34),
            new Rectangle(120,775,35,35),

            new Rectangle(160,740,35,34),
            new Rectangle(160,775,35,35),

            new Rectangle(200,740,35,34),
            new Rectangle(200,775,35,35)
        };
        /// <summary>
        /// Example: a tap in Rectangle(40,775,35,35) gives index 3, which raises V by one.
        /// </summary>
        private void DevelopToolButtonAction(int i)
        {
            switch (i)
            {
                case 0:
                    U--;
                    break;
                case 1:
                    U++;
                    break;
                case 2:
                    V--;
                    break;

                case 3:
                    V++;
                    break;
                case 4:
                    W--;
                    break;

                case 5:
                    W++;
                    break;
                case 6:
                    X--;
                    break;

                case 7:
                    X++;
                    break;
                case 8:
                    Y--;
                    break;

                case 9:
                    Y++;
                    break;
                case 10:
                    Z--;
                    break;

                case 11:
                    Z++;
                    break;

            }


        }

        /// <summary>
        /// p selects the mode: 0 hit-tests the current gesture against every button, 1 draws the
        /// buttons in a separate screen-space batch. Other values do nothing.
        /// </summary>
        public void DevelopTools(int p, Vector2 tap)
        {
            switch (p)
            {
                case 0:
                    for (int i = 0; i < DevelopToolButtons.GetLength(0); i++)
                        if (checkPoints(DevelopToolButtons[i]))
                            DevelopToolButtonAction(i);
                    break;
                case 1:
                    spriteBatch.Begin();
                    for (int i = 0; i < DevelopToolButtons.GetLength(0); i++)
                    {

                        spriteBatch.Draw(blank, DevelopToolButtons[i], Color.Red *0.2f);

                        switch (i)
                        {
                            // Index 0 carries the column headings; each odd index shows its
                            // variable's value 10 px above the lower box.
                            case 0:
                                spriteBatch.DrawString(ArialFont, "U V W X Y Z", new Vector2(DevelopToolButtons[i].X, DevelopToolButtons[i].Y - 10), Color.Black);
                                break;
                            case 1:
                                spriteBatch.DrawString(ArialFont, U.ToString(), new Vector2(DevelopToolButtons[i].X, DevelopToolButtons[i].Y - 10), Color.Black);
                                break;
                            case 3:
                                spriteBatch.DrawString(ArialFont, V.ToString(), new Vector2(DevelopToolButtons[i].X, DevelopToolButtons[i].Y - 10), Color.Black);
                                break;
                            case 5:
                                spriteBatch.DrawString(ArialFont, W.ToString(), new Vector2(DevelopToolButtons[i].X, DevelopToolButtons[i].Y - 10), Color.Black);
                                break;
                            case 7:
                                spriteBatch.DrawString(ArialFont, X.ToString(), new Vector2(DevelopToolButtons[i].X, DevelopToolButtons[i].Y - 10), Color.Black);
                                break;
                            case 9:
                                spriteBatch.DrawString(ArialFont, Y.ToString(), new Vector2(DevelopToolButtons[i].X, DevelopToolButtons[i].Y - 10), Color.Black);
                                break;
                            case 11:
                                spriteBatch.DrawString(ArialFont, Z.ToString(), new Vector2(DevelopToolButtons[i].X, DevelopToolButtons[i].Y - 10), Color.Black);
                                break;
                        }

                    }
                    spriteBatch.End();
                    break;
            }



        }

        /// <summary>
        /// The Back button of player one's pad state opens the back-key handling. Only the
        /// updateable screen updates, and tweens then advance by the frame's elapsed seconds.
        /// </summary>
        public override void Update(GameTime gameTime)
        {

            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
            {
                onBackKey();
            }

            gameScreens[gameScreens.IndexOf(updateableGameScreen)].Update(gameTime);
            tweenManager.update((float)gameTime.ElapsedGameTime.TotalSeconds);

            base.Update(gameTime);
        }


        /// <summary>
        /// Shared buffer reused by the static Rectangle helper.
        /// </summary>
        private static Rectangle rect = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Starts a tween whose end value is the current value plus relativeTargetPosition, using
        /// the easing stored on the object.
        /// </summary>
        public void UpdateTween(TweenAccesors.TweenObject _tweenObject, int _accessor, float duration, float relativeTargetPosition)
        {
            Tween.to(_tweenObject, _accessor, duration).ease(_tweenObject.Equation).targetRelative(relativeTargetPosition).start(tweenManager);
        }


        /// <summary>
        /// Starts a tween to the absolute two-value target, for example a position.
        /// </summary>
        public void UpdateTween(TweenAccesors.TweenObject _tweenObject, int _accessor, float duration, Vector2 _target_position)
        {
            Tween.to(_tweenObject, _accessor, duration).ease(_tweenObject.Equation).target(_target_position.X, _target_position.Y).start(tweenManager);
        }

        /// <summary>
        /// Starts a tween to an absolute single value; it differs from the first overload only in
        /// using target instead of targetRelative.
        /// </summary>
        public void UpdateTweenTarget(TweenAccesors.TweenObject _tweenObject, int _accessor, float duration, float relativeTargetPosition)
        {
            Tween.to(_tweenObject, _accessor, duration).ease(_tweenObject.Equation).target(relativeTargetPosition).start(tweenManager);
        }


        /// <summary>
        /// Both branches tween accessor 0 to (0,0) in one second. Without isReward_load, a sequence
        /// then waits 2 s and moves it to (-510,-510) over 0.75 s, so the whole animation lasts
        /// 3.75 s.
        /// </summary>
        public void UpdateComplete(TweenAccesors.TweenObject _tweenObject,bool isReward_load = false)
        {
            if (isReward_load)
            {
                Tween.to(_tweenObject, 0, 1).target(0, 0).ease(_tweenObject.Equation).start(tweenManager);
            }
            else
            {
                Timeline.createSequence().
                    push(Tween.to(_tweenObject, 0, 1).target(0, 0).ease(_tweenObject.Equation)).
                    push(Tween.to(_tweenObject, 0, 0.75f).target(-510, -510).ease(_tweenObject.Equation).Delay(2)).
                    start(tweenManager);

            }

        }

        public bool IsClickBackKey(Rectangle _backButton)
        {
            if (checkPoints(_backButton))
            {
                
                return true;
            }
            else
            {

                return false;
            }
        }

        public List<GameScreen> screenList
        {
            get
            {
                return gameScreens;
            }
        }


        /// <summary>
        /// A screen seen for the first time is added to the list, given this manager, and has
        /// LoadContent and Initialize run exactly once. Every call, new or not, runs ReInitialize
        /// and SetAdRectangle, reapplies full screen and updates the banners.
        /// </summary>
        public void setCurrentScreen(GameScreen ScreenInstance, bool isPreviousScreenFaded = false, bool isWordListAlwaysUpdates = false)
        {
            // This must run before drawableGameScreen is overwritten below, because it captures
            // the screen that was showing as the backdrop for the overlay.
            if (isPreviousScreenFaded)
            {
                fadedGameScreen = drawableGameScreen;
            }
            else
            {
                fadedGameScreen = null;
            }

                if (!gameScreens.Contains(ScreenInstance))
                {
                    gameScreens.Add(ScreenInstance);
                    ScreenInstance.screenManager = this;
                    ScreenInstance.LoadContent();
                    updateableGameScreen = ScreenInstance;
                    updateableGameScreen.Initialize();
                }

            DrawHand = false;
            updateableGameScreen = ScreenInstance;
            drawableGameScreen = updateableGameScreen;
            updateableGameScreen.myGestureType = drawableGameScreen.myGestureType;
            updateableGameScreen.ReInitialize();
            updateableGameScreen.SetAdRectangle();
            isScreenChange = true;
            Do_Full_Screen();
            UpdateAds(updateableGameScreen.isTopAddAvailable, updateableGameScreen.isBottomAddAvailable);

        }

        /// <summary>
        /// Closes an overlay by making the faded screen current again, without ReInitialize. When
        /// nothing is faded it does nothing. The overlay stays in gameScreens.
        /// </summary>
        public void swapScreen()
        {

            if (fadedGameScreen != null)
            {
                updateableGameScreen = fadedGameScreen;
                updateableGameScreen.SetAdRectangle();
                updateableGameScreen.myGestureType = fadedGameScreen.myGestureType;
                drawableGameScreen = updateableGameScreen;
                fadedGameScreen = null;
                isScreenChange = true;
                DrawHand = false;
                UpdateAds(updateableGameScreen.isTopAddAvailable, updateableGameScreen.isBottomAddAvailable);
                Do_Full_Screen();
            }
        }

        public void UpdateAds(bool isTopadd, bool isBottomAd)
        {
           _ads.UpdateAds(isTopadd, isBottomAd);
        }

        public bool isDevelopTools = false;


        /// <summary>
        /// Maps the tap through the physics camera into world units and scales them by 100, so the
        /// rectangle must be given in hundredths of a world unit. Example: world (1.25, -3.4)
        /// becomes point (125, -340); the int cast truncates toward zero.
        /// </summary>
        public bool checkPointsinWorld(Rectangle WorldrectangleName)
        {
            Point point = new Point() { X = (int)(_GameCamera.ConvertScreenToWorld(currentGesture.Position).X * 100), Y = (int)(_GameCamera.ConvertScreenToWorld(currentGesture.Position).Y * 100) };
            if (WorldrectangleName.Contains(point))
            {
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Tests the raw screen tap. Convert.ToInt32 rounds to the nearest integer (halves to
        /// even), and Contains includes the left and top edges and excludes the right and bottom.
        /// </summary>
        public bool checkPoints(Rectangle rectangleName)
        {

            Vector2 tappingPos = currentGesture.Position;
            if (rectangleName.Contains(Convert.ToInt32(tappingPos.X), Convert.ToInt32(tappingPos.Y)))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Uses strict comparisons on all four sides, so a tap exactly on any edge misses. Example:
        /// at (10,10) with width 50, x must lie strictly between 10 and 60.
        /// </summary>
        public bool checkPoints(Vector2 vectorName, int assets_Width, int assets_height)
        {
            Vector2 tappingPos = currentGesture.Position;
            if (tappingPos.X > vectorName.X && tappingPos.X < vectorName.X + assets_Width && tappingPos.Y > vectorName.Y &&
                tappingPos.Y < vectorName.Y + assets_height)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Tests a supplied position instead of the gesture, truncating with an int cast.
        /// </summary>
        public bool checkPoints(Rectangle rectangleName, Vector2 tappingPos)
        {
            if (rectangleName.Contains((int)tappingPos.X, (int)tappingPos.Y))
                return true;
            else
                return false;


        }

        /// <summary>
        /// Same test as the raw one, but after mapping the tap into the 480×800 virtual space of
        /// the second camera.
        /// </summary>
        public bool checkPointsForMonoCamera(Rectangle rectangleName)
        {

            Vector2 tappingPos = _mono_camera.ScreenToWorld(currentGesture.Position);
            if (rectangleName.Contains(Convert.ToInt32(tappingPos.X), Convert.ToInt32(tappingPos.Y)))
                return true;
            else
                return false;
        }

        public bool checkPointsForMonoCamera(Vector2 vectorName, int assets_Width, int assets_height)
        {
            Vector2 tappingPos = _mono_camera.ScreenToWorld(currentGesture.Position);
            if (tappingPos.X > vectorName.X && tappingPos.X < vectorName.X + assets_Width && tappingPos.Y > vectorName.Y && tappingPos.Y < vectorName.Y + assets_height)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Maps the given screen position and uses the float Contains overload, so no rounding is
        /// applied.
        /// </summary>
        public bool checkPointsForMonoCamera(Rectangle rectangleName, Vector2 tappingPos)
        {
            Vector2 gesturePos = _mono_camera.ScreenToWorld(tappingPos);

            if (rectangleName.Contains(gesturePos.X, gesturePos.Y))
                return true;
            else
                return false;


        }

        /// <summary>
        /// Overwrites a shared static buffer and returns it. Because Rectangle is a struct, each
        /// caller still receives its own copy.
        /// </summary>
        public static Rectangle Rectangle(int x, int y, int width, int height)
        {
            rect.X = x;
            rect.Y = y;
            rect.Width = width;
            rect.Height = height;
            return rect;
        }

        /// <summary>
        /// Builds a rectangle centred on WorldCord: half the scaled size divided by 100 moves the
        /// corner in world units before conversion to display units, and checkPointsinWorld then
        /// compares it with the tap scaled by 100. Example: an 80×40 texture at world (2,3) gives a
        /// corner at world (1.6,2.8) and a size of 80×40.
        /// </summary>
        public bool FindTapping(Vector2 WorldCord, Texture2D T2D, float Scale = 1f)
        {
            Vector2 Assets_WH = new Vector2(Scale * T2D.Width, Scale * T2D.Height);

            if (checkPointsinWorld(new Rectangle(
                (int)ConvertUnits.ToDisplayUnits(WorldCord.X - (Assets_WH.X / 200)),
                (int)ConvertUnits.ToDisplayUnits(WorldCord.Y - (Assets_WH.Y / 200)),
                (int)Assets_WH.X,
                (int)Assets_WH.Y)))
                return true;
            else
                return false;


        }

        /// <summary>
        /// Opens its own batch, so it must be called outside an open one. fading_percentage runs
        /// from 0 to 100; for example, 50 gives 50% black over the whole viewport.
        /// </summary>
        public void fade(float fading_percentage)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(blank, fadedRect, Color.Black * (fading_percentage / 100));
            spriteBatch.End();
        }

        /// <summary>
        /// Returns true whenever the current screen has a server ad and the tap lands on its
        /// rectangle, even if there is no click URL. The URL opens only when some activity can
        /// handle the view intent. Any exception leads to false.
        /// </summary>
        public bool isClickOnAdd()
        {
            if (updateableGameScreen.isServerAddAvailable)
            {
                if (checkPointsForMonoCamera(adProviderRectangle))
                {

                    try
                    {

                        if (_bannerAd.CLickURL != null && _bannerAd.CLickURL != "")
                        {
                            Android.Net.Uri uri = Android.Net.Uri.Parse(_bannerAd.CLickURL);
                            Intent intent = new Intent(Intent.ActionView, uri);
                            IList<ResolveInfo> activities = Shared.Activity1._instance.PackageManager.QueryIntentActivities(intent, 0);

                            if (activities.Count > 0)
                                Shared.Activity1._instance.StartActivity(intent);

                        }
                        return true;

                    }
                    catch
                    {

                    }
                }
            }
            return false;
        }
        #region for Back Key

        /// <summary>
        /// Main page: exit dialog. Level page: its own handler. Game summary: back to the level
        /// page. Any other screen: opens the message box over the current one, or closes it again
        /// if an overlay is already showing.
        /// </summary>
        public void onBackKey()
        {
            if (updateableGameScreen == MainPage.Instance)
            {
                ShowExitDialog();
            }
            else if (updateableGameScreen != LevelPage.Instance && !GamePlay.isGameSummaryPage)
            {
                if (fadedGameScreen == null)
                {
                    // The current screen becomes the faded backdrop under the message box, so the
                    // next back press reaches swapScreen.
                    setCurrentScreen(MessageBox.Instance, true, false);
                }
                else
                {
                    swapScreen();
                }


            }
            else if (updateableGameScreen == LevelPage.Instance)
            {

                LevelPage.Instance.onBackKey();
            }

            else if (GamePlay.isGameSummaryPage)
            {

                // Both branches clear the summary flag and show the level page without an overlay.
                if (updateableGameScreen == GameSummary.Instance)
                {
                    GamePlay.isGameSummaryPage = false;
                    setCurrentScreen(LevelPage.Instance,false,false);
                }
                else
                {
                    GamePlay.isGameSummaryPage = false;
                    setCurrentScreen(LevelPage.Instance);
                }
            }

        }


        #endregion

        #region Both Method here for Adjusting Text and Buttons Rectangle
        /// <summary>
        /// Finds the widest word at the current scale and widens the button by the border
        /// percentage. If the word is still wider, the scale is reduced in proportion, and if that
        /// falls to the limit the button is sized to the word instead. Each call adds the border
        /// again.
        /// </summary>
        public void AutoAdjustTextsAndButtonsSize()
        {

            int maxPos = 0, pos = 0;

            int oldButtonWidth = updateableGameScreen.Button_Width;

            float resultOfTextScaling = 0;
            try
            {
                // An empty words list makes this index throw, and the catch below then leaves the
                // sizes unchanged.
                maxPos = Convert.ToInt32(GameScreen.gameFont.MeasureString(updateableGameScreen.wordsList[0]).X * updateableGameScreen.Text_Scaling);//)
                for (int i = 1; i < updateableGameScreen.wordsList.Count; i++)
                {
                    if (maxPos < GameScreen.gameFont.MeasureString(updateableGameScreen.wordsList[i]).X * (updateableGameScreen.Text_Scaling))
                    {
                        pos = i;
                        maxPos = Convert.ToInt32(GameScreen.gameFont.MeasureString(updateableGameScreen.wordsList[i]).X * (updateableGameScreen.Text_Scaling));
                    }
                }
                updateableGameScreen.Button_Width += Convert.ToInt32((Button_BorderPercentage / 100) * (updateableGameScreen.Button_Width));
                if (updateableGameScreen.Button_Width < maxPos)
                {
                    // Integer division per character. Example: widest word of 8 letters at 200 px
                    // with an old width of 120 gives 25 and 15, so the new scale is 1/25×15 = 0.6
                    // at scale 1.
                    var calculatedWordLengthPerPixel = maxPos / updateableGameScreen.wordsList[pos].Length;
                    var calculatedButtonLengthPerPixel = oldButtonWidth / updateableGameScreen.wordsList[pos].Length;
                    resultOfTextScaling = updateableGameScreen.Text_Scaling / calculatedWordLengthPerPixel *
    calculatedButtonLengthPerPixel;
                    if (resultOfTextScaling > TextScaling_Limit)
                        updateableGameScreen.Text_Scaling = resultOfTextScaling;
                    else
                    {
                        updateableGameScreen.Text_Scaling = TextScaling_Limit;
                        updateableGameScreen.Button_Width = Convert.ToInt32(GameScreen.gameFont.MeasureString(updateableGameScreen.wordsList[pos]).X *
    (updateableGameScreen.Text_Scaling));
                        updateableGameScreen.Button_Width += Convert.ToInt32((Button_BorderPercentage / 100) * (updateableGameScreen.Button_Width));
                    }
                }


            }

            catch (Exception _e)
            {

            }

        }
        #endregion


        /// <summary>
        /// The dialog is built on the calling thread and shown on the UI thread. Yes moves the task
        /// to the background without finishing the activity; No reapplies full screen.
        /// </summary>
        private void ShowExitDialog()
        {
            var alert = new AlertDialog.Builder(Shared.Activity1._instance);
            alert.SetTitle("Do you want to exit ?");



            alert.SetPositiveButton("Yes", (senderAlert, args) =>
            {
                Game.Activity.MoveTaskToBack(true);
            });

            alert.SetNegativeButton("No", (senderAlert, args) =>
            {
                Do_Full_Screen();
            });
            _activiy.RunOnUiThread(() =>
            {
                alert.Show();

            });
        }

        /// <summary>
        /// Not cancelable, so only Ok dismisses it; Ok restores full screen and tells GamePlay to
        /// skip.
        /// </summary>
        public void ShowCoinDialog()
        {
            var alert = new AlertDialog.Builder(Shared.Activity1._instance);
            alert.SetTitle("Not Enough Coins!");
            alert.SetMessage("You Do Not Have Enough Coins! Earn Free Coins by watching video Advertisement.");



            alert.SetPositiveButton("Ok", (senderAlert, args) =>
            {
                Do_Full_Screen();
                GamePlay.Instance.OnSkip();
            });
            alert.SetCancelable(false);

            _activiy.RunOnUiThread(() =>
            {
                alert.Show();

            });
        }
        /// <summary>
        /// Not cancelable; Ok restores full screen and returns to the main page.
        /// </summary>
        public void ShowGameCompleteDialog()
        {
            var alert = new AlertDialog.Builder(Shared.Activity1._instance);
            alert.SetTitle("Congrats!");
            alert.SetMessage("You Have Accomplished All Levels. Keep Updating For New Exciting Levels.");
            alert.SetPositiveButton("Ok", (senderAlert, args) =>
            {
                Do_Full_Screen();
                setCurrentScreen(MainPage.Instance);
            });
            alert.SetCancelable(false);

            _activiy.RunOnUiThread(() =>
            {
                alert.Show();

            });
        }
        #region "Language Management"
        /// <summary>
        /// Needs languageManagerDocument to be loaded already. The UI culture name is cut to two
        /// letters, and Substring throws for a name shorter than that, such as the invariant
        /// culture's empty name. Game_Name ends up as the AppName of the last GamePage element.
        /// </summary>
        public void loadXml()
        {
            currentCulture = Convert.ToString(System.Globalization.CultureInfo.CurrentUICulture).Substring(0, 2);

            foreach (XElement element in languageManagerDocument.Descendants("Culture"))
            {
                if (launguageDocument == null)
                    break;
            }
            foreach (XElement element in languageManagerDocument.Descendants("GamePage"))
            {
                Game_Name = element.Attribute("AppName").Value;
            }
        }

        /// <summary>
        /// Loads the index file once and then looks for an attribute named after the two-letter
        /// code in the Culture elements. Example: "fr" becomes "fr-FR" and loads
        /// Content/multilingual/fr-FR/fr-FR.xml.
        /// </summary>
        public static void loadXml(string currentCulture)
        {
            workingList.Clear();
            launguageDocument = null;
            if (languageManagerDocument == null)
            {
                using (Stream stream = TitleContainer.OpenStream("Content/multilingual/__launguageManager/laungageManager.xml"))
                {
                    languageManagerDocument = XDocument.Load(stream);

                }
            }
            foreach (XElement element in languageManagerDocument.Descendants("Culture"))
            {
                foreach (XAttribute attr in element.Attributes())
                {
                    if (Convert.ToString(attr.Name) == currentCulture)
                    {
                        currentCulture = currentCulture + "-" + currentCulture.ToUpper();
                        using (Stream stream = TitleContainer.OpenStream("Content/multilingual/" + System.IO.Path.Combine(currentCulture, currentCulture) + ".xml"))
                        {


                            launguageDocument = XDocument.Load(stream);
                            language = Language.NonEnglish;
                            // This break leaves only the attribute loop. Later Culture elements
                            // are still visited, but the name has already become "fr-FR", so it
                            // cannot match again.
                            break;
                        }
                    }
                }

                // When the first Culture element has no match, the default file is loaded and the
                // outer loop ends here, so only that first element can supply a culture.
                if (launguageDocument == null)
                {
                    using (Stream stream = TitleContainer.OpenStream("Content/multilingual/_default/default.xml"))
                    {
                        launguageDocument = XDocument.Load(stream);
                        language = Language.English;
                        break;
                    }
                }
            }
            foreach (XElement element in languageManagerDocument.Descendants("GamePage"))
            {
                Game_Name = element.Attribute("AppName").Value;
            }
        }

        public enum Language
        {
            English,
            NonEnglish
        }

        /// <summary>
        /// same as above but added for many class 
        /// </summary>
        public void readXml()
        {
            // Texts lists translation keys for the element named after the screen's runtime type.
            // Example: "play,exit" becomes ["play","exit"], and each key is replaced by the
            // same-named attribute of vimapTag. A missing attribute throws on .Value.
            foreach (XElement element in languageManagerDocument.Descendants(updateableGameScreen.GetType().Name))
            {
                updateableGameScreen.wordsList.Clear();
                updateableGameScreen.wordsList = element.Attribute("Texts").Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                updateableGameScreen.wordsList.Capacity = updateableGameScreen.wordsList.Count;
                foreach (XElement xElement in launguageDocument.Descendants("vimapTag"))
                {
                    for (int i = 0; i < updateableGameScreen.wordsList.Count; i++)
                    {
                        updateableGameScreen.wordsList[i] = xElement.Attribute(updateableGameScreen.wordsList[i]).Value;

                        if (updateableGameScreen.wordsList[i].Contains("AppName"))
                        {
                            updateableGameScreen.wordsList[i] = updateableGameScreen.wordsList[i].Replace("AppName", Game_Name);
                        }
                    }

                }

            }

        }


        /// <summary>
        /// The ref lets the caller's variable receive the new list. Clear first empties the old
        /// list object, which also affects any other holder of it. When no element matches, the
        /// caller's list stays as it was.
        /// </summary>
        public void readXml(String ClassName, ref List<string> wordsList)
        {


            foreach (XElement element in languageManagerDocument.Descendants(ClassName))
            {


                wordsList.Clear();

                wordsList = element.Attribute("Texts").Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();


                wordsList.Capacity = wordsList.Count;
                foreach (XElement xElement in launguageDocument.Descendants("vimapTag"))
                {
                    for (int i = 0; i < wordsList.Count; i++)
                    {
                        wordsList[i] = xElement.Attribute(wordsList[i]).Value;
                        if (wordsList[i].Contains("AppName"))
                        {
                            wordsList[i] = wordsList[i].Replace("AppName", ScreenManager.Game_Name);
                        }
                    }

                }

            }


        }
        #endregion

        #region 3rd QUARTer
        /// <summary>
        /// Filled with GameSummary/0 to GameSummary/3 in LoadContent; the size of 4 sets how many
        /// are loaded.
        /// </summary>
        public Texture2D[] TexGameButtons = new Texture2D[4];
        #endregion
    }
}
