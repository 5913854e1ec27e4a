/*
 * Abstract base for every screen. It passes the ScreenManager's sprite batch, fonts, content
 * loader, gesture and mouse state through as properties, and it keeps per-screen button, gesture
 * and ad flags. Subclasses override the empty lifecycle methods they need. spriteBatch,
 * Bitmap_Font, LoadAsset and Draw all go through screenManager, so that property must be set
 * before any of them runs. Rectangle() and Vector2() rebuild shared static values in place rather
 * than calling a constructor each time.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace XNABubbleShoot
{
    #region GameScreen which is an abstract class for all the other screens
    public abstract class GameScreen
    {
        /// <summary>
        /// Shared by every screen and overwritten by Rectangle(). Because Rectangle is a struct,
        /// each caller receives its own copy.
        /// </summary>
        private static Rectangle rect = new Rectangle(0, 0, 0, 0);
        private static Vector2 vect = new Vector2(0, 0);
        #region Game Properties
        /// <summary>
        /// Backed by buttonNumber, which starts at -1.
        /// </summary>
        public int ButtonNumber
        {
            get { return buttonNumber; }
            set { buttonNumber = value; }
        }
        public bool IsButtonClicked
        {
            get { return isButtonClicked; }
            set { isButtonClicked = value; }
        }

        //Button Width & Height properties
        int ButtonWidth = 200;
        public int Button_Width
        {
            get { return ButtonWidth; }
            set { ButtonWidth = value; }
        }

        bool isMousePressed = false;
        public bool isMouse_Pressed
        {
            get { return isMousePressed; }
            set { isMousePressed = value; }
        }

        int ButtonHeight = 70;
        public int Button_Height
        {
            get { return ButtonHeight; }
            set { ButtonHeight = value; }
        }
        float TextScaling = 1.0f;
        public float Text_Scaling
        {
            get { return TextScaling; }
            set { TextScaling = value; }
        }
        /// <summary>
        /// The getter returns the stored list itself, so callers that add to it change this
        /// screen's list. The setter replaces the list outright.
        /// </summary>
        List<string> WordsString = new List<string>();
        public List<string> wordsList
        {
            get { return WordsString; }
            set { WordsString = value; }
        }

        #endregion
        #region variable for AD calling
        bool isMicrosoftAd = false;
        bool isServerAdd;
        public bool isServerAddAvailable { get { return isServerAdd; } set { isServerAdd = value; } }
        /// <summary>
        /// Subclasses alone can change the top and bottom ad flags, since the setter is protected.
        /// The server-ad flag below has a public setter.
        /// </summary>
        public bool isTopAddAvailable { get { return isMicrosoftAd; } protected set { isMicrosoftAd = value; } }
        bool isGoogleAd;
        public bool isBottomAddAvailable { get { return isGoogleAd; } protected set { isGoogleAd = value; } }
        int buttonNumber = -1;
        #endregion
        #region Get the SpriteBatch from ScreenManager
        /// <summary>
        /// Read through screenManager on every access rather than cached.
        /// </summary>
        public SpriteBatch spriteBatch { get { return screenManager.spriteBatch; } }
        #endregion
        #region Get the Screenmanager  for Each Screens
        ScreenManager myScreenManager;
        public ScreenManager screenManager
        {
            get { return myScreenManager; }
            set { myScreenManager = value; }
        }

        #endregion

        #region Get font from ScreenManager
        static SpriteFont font;
        public static SpriteFont gameFont
        {
            get { return ScreenManager.GameFont; }
        }

        public MonoGame.Extended.BitmapFonts.BitmapFont Bitmap_Font
        {
            get { return myScreenManager._bitmap_Font; }
        }
        public static SpriteFont ArialFont
        {
            get { return ScreenManager.ArialFont; }
        }

        #endregion

        #region Multitouch Settings
        bool isButtonClicked;
        GestureType gestureType;
        /// <summary>
        /// The setter also writes TouchPanel.EnabledGestures, which is global. Whichever screen
        /// sets it last decides which gestures are delivered to all screens.
        /// </summary>
        public GestureType myGestureType
        {
            get { return gestureType; }
            set
            {
                gestureType = value;
                TouchPanel.EnabledGestures = value;
            }
        }
        #endregion

        #region Get GestureSample and MouseState from ScreenManager
        /// <summary>
        /// Both values live in static ScreenManager fields, so every screen reads and writes the
        /// same current gesture and mouse state.
        /// </summary>
        public GestureSample gesture { get { return ScreenManager.currentGesture; } protected set { ScreenManager.currentGesture = value; } }
        public MouseState MouseState { get { return ScreenManager.currentMouseState; } protected set { ScreenManager.currentMouseState = value; } }
        #endregion
        #region Initialize the Device Width and Device Height
        /// <summary>
        /// Fixed 480x800 layout size that screens lay out and place their ads in, no matter what
        /// the real screen size is.
        /// </summary>
        public int Device_Width { get { return 480; } }
        public int Device_Height { get { return 800; } }
        #endregion
        #region   protected class for GameScreen Constructor
        /// <summary>
        /// Protected, so only derived screens can be constructed.
        /// </summary>
        protected GameScreen()
        {
        }
        #endregion
        #region Virtual Methods for other screens which is derived by GameScreen
        public virtual void Initialize()
        {
        }
        public virtual void ReInitialize()
        {
        }
        public virtual void LoadContent()
        {
        }

       
        /// <summary>
        /// Draws the server banner only when isServerAddAvailable is set and the banner's CLickURL
        /// is neither null nor empty. It uses its own StartMonoDraw/EndMonoDraw pair. Overrides
        /// that call base.Draw last, as GameSummary does, get the banner drawn after their own
        /// content.
        /// </summary>
        public virtual void Draw(GameTime gameTime)
        {
            if (isServerAddAvailable)
            {
                screenManager.StartMonoDraw();
                if (screenManager._bannerAd.CLickURL != null && screenManager._bannerAd.CLickURL != "")
                {
                    spriteBatch.Draw(screenManager._bannerAd.Adimage, screenManager.adProviderRectangle, null, Color.White);
                }
                screenManager.EndMonoDraw();
            }
        }
        public virtual void DrawBackground()
        {

        }
        public virtual void SetAdRectangle()
        {

        }
        public virtual void Update(GameTime gameTime)
        {
        }
        public virtual void UnloadContent()
        {
        }
        #endregion
        #region Method for Loading Content
        /// <summary>
        /// Delegates to the ScreenManager's content loader. The asset name is a path relative to
        /// that loader, such as "GameSummary\\peg_fail".
        /// </summary>
        public T LoadAsset<T>(string assetsName)
        {
            return screenManager.screenManagerContent.Load<T>(assetsName);
        }
        #endregion
         
        #region Method for Initialising Rectangle
        /// <summary>
        /// Mutates the static rect and returns a copy. For example, Rectangle(0, 0, 480, 80)
        /// returns {X=0, Y=0, Width=480, Height=80}, and a later call does not change that returned
        /// value.
        /// </summary>
        public Rectangle Rectangle(int x, int y, int width, int height)
        {
            rect.X = x;
            rect.Y = y;
            rect.Width = width;
            rect.Height = height;
            return rect;
        }
        #endregion

        #region Method for Initialising Vector2
        /// <summary>
        /// Reuses the static vect field like Rectangle() does; Vector2 is a struct, so callers get a
        /// copy that later calls do not change.
        /// </summary>
        public Vector2 Vector2(float x, float y)
        {
            vect.X = x; vect.Y = y;
            return vect;
        }
        #endregion
    }
    #endregion
}
