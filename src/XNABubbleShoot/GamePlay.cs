/*
 * Holds the state of one bubble-shooter screen: ball, animation and score lists, texture arrays,
 * counters, tween objects and a Farseer physics world. One shared instance is reached through
 * Instance, so its fields live across levels. ReInitialize sets up each level in order: it shrinks
 * the camera zoom until a fixed world point clears the bottom of the screen, resets flags, loads
 * the level and its physics bodies, counts coloured balls to set the star thresholds, then starts
 * a map tween. It finishes by flagging interstitial or reward-video loads when they are not ready.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Dynamics;
using FarseerPhysics;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Collision;
using FarseerPhysics.Common;
using Microsoft.Xna.Framework.Input.Touch;
using TweenEngine;
using TweenAccesors;
using Spine;
using SpriteReader;
using MonoGame.Framework;

namespace XNABubbleShoot
{
    public partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Backing field for Instance. It stays null until Instance is first read, and after that
        /// it always refers to the same screen object.
        /// </summary>
        static GamePlay gamePlay;
        World _MyWorld;
        /// <summary>
        /// Sprite frames are looked up by string key, separate from the fish frames in FishFrame,
        /// which use int keys.
        /// </summary>
        internal Dictionary<string, SpriteFrame> _sprites = new Dictionary<string, SpriteFrame>();
        public static bool isGameSummaryPage = false;
        public static int LevelNo = 0;
        bool displayedofferpuchase = false;
        List<Colo> ListColo = new List<Colo>();
        Colo StructColo;
        #region BallCreationParameter
        public Texture2D[] TexBall = new Texture2D[28];
        Texture2D[] TexBallColor = new Texture2D[7];
        Texture2D[] ElectricBall = new Texture2D[9];
        Texture2D[] Germ = new Texture2D[5];
        Texture2D[] GermNor = new Texture2D[8];
        Texture2D[] GermBlast = new Texture2D[5];
        Texture2D[,] TexBlast = new Texture2D[9, 12];
        Texture2D[] TexShell = new Texture2D[3];
        Texture2D[] TexSpark = new Texture2D[4];
        Texture2D[] TexFire = new Texture2D[5];
        Texture2D[] TexOct = new Texture2D[4];
        Texture2D[] TexPower = new Texture2D[16];
        Texture2D[] TexHalfBall = new Texture2D[14];
        Texture2D[] TexBubbleBreak = new Texture2D[4];
        Texture2D[] TexFillerBreak = new Texture2D[6];
        Texture2D[] Fish = new Texture2D[3];
        Texture2D[] StarProg = new Texture2D[4];
        Texture2D[] Encourage = new Texture2D[6];
        int EncourageStatus = -1;
        int NoOfbubble=0;
        Dictionary<int, SpriteFrame> FishFrame = new Dictionary<int, SpriteFrame>();
        List<int> ListPet = new List<int>();
        List<BallProperty> ListBall = new List<BallProperty>();
        List<Spark> ListSpark = new List<Spark>();
        List<VirtualBall> ListVBall = new List<VirtualBall>();
        List<VirtualBall> ListVGear = new List<VirtualBall>();
        List<VirtualBall> ListInventorySwap = new List<VirtualBall>();
        List<VirtualBall> ListIncrementory = new List<VirtualBall>();
        List<ShootBallProperty> ListShootedBall = new List<ShootBallProperty>();
        List<ShootBallProperty> ListInventory = new List<ShootBallProperty>();
        Texture2D FireRot;
        Texture2D FireElectric;
        Texture2D Ads;
        Texture2D tick;
        Texture2D pause;
        Texture2D tempTextureLoad;
        Texture2D commentbox;
        int NextFishFrame;
        Random _random = new Random();
        List<Point> ListOctopus = new List<Point>();
        List<Body> ListPot = new List<Body>();
        /// <summary>
        /// Six rows of five integers each. Code that reads this table must index the rows 0 to 5
        /// and the columns 0 to 4.
        /// </summary>
        int[,] Pot = { { -580, 640, 80, 130, 0 }, { -330, 690, 54, 148, 0 }, { -110, 720, 63, 148, 2 }, { 120, 730, 64, 140, 0 }, { 340, 690, 51, 140, -7 }, { 570, 630, 31, 100, -13 } };
        Texture2D[] TexHelp = new Texture2D[2];
        List<Texture2D> LevelImg = new List<Texture2D>();
        /// <summary>
        /// Seven colours, the same count as the TexBallColor array, so one index can select both a
        /// colour and its texture.
        /// </summary>
        Color[] BubbleColor = { Color.Red, Color.Purple, Color.Blue, Color.Yellow, Color.Green, Color.Brown, Color.WhiteSmoke };
        Texture2D[] TexNum = new Texture2D[3];
        Texture2D[] TexBomb = new Texture2D[11];
        Texture2D BackGround;

        #endregion
        #region Property
        BallProperty StructBallProp;
        Spark StructSpark;
        VirtualBall StructVBall;
        VirtualBall StructBlackHole;
        GoingInVisible StructGoing;
        ShootBallProperty StructShoot;
        List<int> ListBallWithTimmer = new List<int>();
        List<int> ListBallTimmer = new List<int>();
        /// <summary>
        /// The enum value is stored as an int so that it can sit next to the int ball codes held in
        /// the lists below.
        /// </summary>
        int NextBird = (int)AllCommans.BallName.Bird1;
        private Random ran = new Random();
        List<Vector2> FollowedPath = new List<Vector2>();
        float delta = 0.02f;

        List<int> ListGear = new List<int>();
        List<VirtualBallRotation> ListGearRotation = new List<VirtualBallRotation>();
        VirtualBallRotation StructVBallRotation;
        bool isShell = false;
        List<VirtualBall> ListOctopusFireBall = new List<VirtualBall>();
        int case5 = 5;
        List<BallProperty> ListBirdAfterFree = new List<BallProperty>();
        List<int> ListEffectedBall = new List<int>();
        List<ShootBallProperty> ListUnusedDisjoint = new List<ShootBallProperty>();
        List<Body> ListDisjoint = new List<Body>();
        List<BallProperty> ListBeforeDisjoint = new List<BallProperty>();
        List<BallProperty> ListBeforeInVissible = new List<BallProperty>();
        List<Encour> ListEncourage = new List<Encour>();
        List<Animate> ListAnimationBlast = new List<Animate>();
        List<Animate> ListAnimationGermBlast = new List<Animate>();
        List<Animate> ListAnimationHalfBalllBlast = new List<Animate>();
        List<Animate> ListAnimationBubbleBreak = new List<Animate>();
        List<Animate> ListAnimationFillerBreak = new List<Animate>();
        List<TypeScore> ListScore = new List<TypeScore>();
        int Adjust; int ScIn;
        List<TypeScore> ListScoreInventory = new List<TypeScore>();
        int ScoreMeter = 10; List<int> ListDiamond = new List<int>();
        List<int> ListFiller = new List<int>();
        List<int> ListBomb = new List<int>();
        List<Animate> ListAnimationBomb = new List<Animate>();
        List<int> ListElectric = new List<int>(); List<int> ChangeInScale = new List<int>();
        List<int> ListColorBomb = new List<int>();
        List<int> ListHidden = new List<int>();
        List<int> ListQuestionMark = new List<int>();
        List<int> ListBallIncrementor = new List<int>();
        List<int> ListBubble = new List<int>();
        List<int> ListGermMatch = new List<int>();
        List<int> ListCrystal = new List<int>();
        Vector2 ScaleMax;
        bool OfferPurchase;
        int PowerActive = -1;
        int sp = 25;
        bool watchTogetMoves = false;
        List<Animate> ListAnimationElectric = new List<Animate>();
        List<Animate> ListAnimationFireBlast = new List<Animate>();
        List<VirtualBall> ListVFire = new List<VirtualBall>();
        List<Point> ListGermAttack = new List<Point>();
        int case0;
        bool EndButton = false;
        Encour StructEncour;
        bool changeBallTimmer;
        Animate StructAnimate;
        TypeScore StructScore;
        float GoScore;
        /// <summary>
        /// Static and zeroed on every ReInitialize, so it only ever holds the score of the current
        /// level.
        /// </summary>
        public static float LevelScore;
        int MatchCount;
        Point BubblePopped;
        float _ShooterAngle;
        bool trigger;
        Vector2 PowerDragPos;
        public static bool AdsatGamePage;
        float demoAngle;
        bool CheckForCorrection;
        int LastshootedBallColor;
        bool isMatchingOn;
        bool isAddNewRow;
        int helpWait;
        int helpCount;
        int handNo;
        VirtualBall _TweenPowerMovement;
        VirtualBall _TweenPowerPurchase;
        /// <summary>
        /// Created once when the field is initialised and reused for every level, unlike _MapMove,
        /// which ReInitialize replaces each time.
        /// </summary>
        TweenObject _tweenHelp = new TweenObject();
        int DisplayFrom;
        Vector2 heart;
        int fishCount;
        int CounterEle;
        float QueScale;
        Color LocColo;
        bool DrawInvisible;
        bool PotFront;
        Vector2 vec;
        Point Pt;
        Rectangle rec;
        /// <summary>
        /// Star1 to Star3 are static score thresholds, and ReInitialize recomputes them from the
        /// number of coloured balls in the level.
        /// </summary>
        public static float Star1;
        public static float Star2;
        public static float Star3;
        /// <summary>
        /// MaxBall is static. ReInitialize adds the level's ExtraMove entry to it right after
        /// LevelMatrix.GetLevel runs.
        /// </summary>
        public static int MaxBall;
        public static int Inventry;
        public static int MaxRand;
        public static int Mode;
        int purchaseMenu;
        bool AfterLevelComplete;
        public Skeleton hand;
        Spine.AnimationState animation_state;
        int ShootCount;
        int Soundpop;
        internal static bool is_user_rewarded;
        Vector2 initialPosOfPower = new Vector2(5.1f, 7.8f);
        Vector2 PosOfPowerAtUse = new Vector2(-4.7f, 7.8f);
        Vector2 PowerElectricShock = new Vector2(4.7f, 7.8f);
        int[,] RecScore = { { -46, 77 }, { -21, 79 }, { 0, 77 }, { 24, 79 }, { 48, 77 } };
        #endregion
        #region Grid
        Body Map;
        int _MaxRow;
        int _MaxCol;
        List<Vector2> ListPathCal = new List<Vector2>();
        /// <summary>
        /// Three fixed positions, the first at x 0 and the next two further to the left, all at y
        /// 5.5.
        /// </summary>
        Vector2[] InventoryStand = { new Vector2(0, 5.5f), new Vector2(-3, 5.5f), new Vector2(-8, 5.5f) };
        List<int> ListOfBallToAdd = new List<int>();
        /// <summary>
        /// Six (x, y) offsets: left and right on the row above, on the same row and on the row
        /// below. No offset has x equal to 0.
        /// </summary>
        Vector2[] Res = { new Vector2(-1, -1), new Vector2(1, -1), new Vector2(-1, 0), new Vector2(1, 0), new Vector2(-1, 1), new Vector2(1, 1) };
        int TotalFishToRescue = 0;
        int TotalFishFree = 0;
        #endregion
        #region Waiter
        List<int> ListPerformMatch = new List<int>();
        float Xgap0;
        float Xgap1;
        bool TriggerWait;
        int waitComp;
        int waitFail;
        bool Run;
        TweenObject _MapMove;
        int delayListbefore;
        int FishSoun;
        #endregion
        #region Counter
        int CountBirdFree;
        int PowerWorkOnBubble;
        int CountRemoveDisjoint;
        int CounterHole;
        int CounterScale;
        int CounterBlast; float _CounterRes;
        int _CounterResStatus;
        int waitDele; int MaxUnUsed;
        bool checkDisjoint;
        int CounterShell;
        int CounterSpark;
        #endregion
        #region Acess
        Microsoft.Xna.Framework.Graphics.Texture2D[] TexBg = new Microsoft.Xna.Framework.Graphics.Texture2D[6];

        /// <summary>
        /// Only the bottom ad slot is enabled for this screen, and taps, double taps, free drags
        /// (aiming) and drag completes (shooting) are the gestures it listens for.
        /// </summary>
        public GamePlay()
        {
            isTopAddAvailable = false;
            isBottomAddAvailable = true;
            isServerAddAvailable = false;
            myGestureType = GestureType.Tap | GestureType.DoubleTap | GestureType.FreeDrag | GestureType.DragComplete;
        }

        /// <summary>
        /// Lazily creates the single screen on first access. Because the same object is returned
        /// every time, per-level state has to be reset in ReInitialize rather than by constructing
        /// a new screen.
        /// </summary>
        public static GamePlay Instance
        {
            get
            {
                if (gamePlay == null)
                {
                    gamePlay = new GamePlay();
                }
                return gamePlay;
            }
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D TexWall { get; private set; }

        public override void Initialize()
        {
            base.Initialize();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
        }

        void LoadFarseerWorld()
        {
            // Gravity is 9.8 along positive y. Assigning a new World replaces the reference to any
            // earlier one held in _MyWorld.
            _MyWorld = new World(new Vector2(0, 9.8f));
        }

        public override void ReInitialize()
        {
            // These flags are reset at the start of every level, so a reward or ad state from the
            // previous level does not carry over.
            watchTogetMoves = true;
            AdsatGamePage = false;
            is_user_rewarded = false;
            screenManager.isDevelopTools = false;
            screenManager.is_daily_task = false;
            SplashScreen.Instance.CheckZoom(0);
            // The check converts world point (5.7, 8.6) to screen pixels and tests a 1x1 rectangle
            // there against the bottom 80 pixels of the viewport. While they overlap, zoom drops
            // by 0.001 and the camera is reset, so the test is repeated at the new zoom. For
            // example, five passes lower a zoom of 1.0 to 0.995.
            while (Rectangle((int)screenManager._GameCamera.ConvertWorldToScreen(Vector2(5.7f, 8.6f)).X, (int)screenManager._GameCamera.ConvertWorldToScreen(Vector2(5.7f, 8.6f)).Y, 1, 1).Intersects(Rectangle(0, screenManager.GraphicsDevice.Viewport.Height - 80, Device_Width, 80)))
            {
                screenManager._GameCameraZoom -= 0.001f;
                screenManager._GameCamera.ResetCamera(screenManager._GameCameraZoom);
            }
            MaxUnUsed = 0; displayedofferpuchase = false;
            Colour();
            // Reapplies the same gesture set as the constructor, so every level starts with tap,
            // double tap, free drag and drag complete enabled.
            myGestureType = GestureType.Tap | GestureType.DoubleTap | GestureType.FreeDrag | GestureType.DragComplete;
            isGameSummaryPage = false;
            AfterLevelComplete = false;
            ClearLists();
            EndButton = false;
            // Loads the level data. MaxBall must already be set here, because the next lines add
            // extra moves to it.
            LevelMatrix.Instance.GetLevel(LevelNo);
            // The guard keeps index LevelNo - 1 below the array length, but it relies on LevelNo
            // being at least 1. For example, with a length of 10, level 9 reads index 8, while
            // level 10 and above get no extra moves.
            if (LevelNo < LevelMatrix.ExtraMove.Length)
            {
                MaxBall += LevelMatrix.ExtraMove[LevelNo - 1];
            }
            LevelScore = 0;
            GoScore = 0;
            // Must run before the counting loop and the map tween, because both of them read
            // ListBall.
            LoadFarseerBody();
            NoOfbubble = 0;
            // Only entries whose _Colour is not -1 count toward NoOfbubble.
            for (int i = 0; i < ListBall.Count; i++)
            {
                if (ListBall[i]._Colour != -1)
                {
                    NoOfbubble++;
                }
            }
            // NoOfbubble / 3 is integer division done before the multiplication, so the remainder
            // is dropped. For example, 50 balls give 16, so Star3 is 6400, Star2 is 4800 and Star1
            // is 3200, the same as for 48 balls.
            Star3 = NoOfbubble / 3 * 400;
            Star2 = NoOfbubble / 3 * 300;
            Star1 = NoOfbubble / 3 * 200;
            HelpInitialize();
            _MapMove = new TweenObject();
            // _MapMove is a brand-new object at this point, so killTarget only matters if the
            // tween manager already holds a tween for it.
            screenManager.tweenManager.killTarget(_MapMove);
            // Reads the last ball in ListBall, so ListBall must not be empty here. The tween
            // starts at that ball's Y offset and runs to (0, 0).
            _MapMove.Location = Vector2(0, ListBall[ListBall.Count - 1].OffSet.Y);
            _MapMove.Equation = TweenEquations.easeNone;
            // ListBall.Count / 90 is integer division. For example, 200 balls give a duration of
            // 2, while fewer than 90 balls give 0.
            Tween.to(_MapMove, (int)Accesors.Position, ListBall.Count / 90).ease(_MapMove.Equation).target(0, 0).start(screenManager.tweenManager).setCallback(_MapMove.complete);
            // Map is placed at the negative of the offset that the tween starts from, while the
            // tween itself runs toward zero.
            Map.Position = Vector2(0, -ListBall[ListBall.Count - 1].OffSet.Y);
            // Requests an interstitial on every level number divisible by 3, such as 3, 6 and 9,
            // but only when one is not already loaded.
            if (LevelNo % 3 == 0 && !screenManager.Is_Interstitial_Loaded())
            {
                screenManager.requestInterstitial = true;
            }
            if (!screenManager.IsRewardLoaded())
            {
                screenManager.can_load_reward_video = true;
            }
            // Called last, after all level state above has been prepared.
            base.ReInitialize();
        }
        #endregion
        #region Parameters
        /// <summary>
        /// Groups a position, an integer status and a texture into one reference-type record.
        /// </summary>
        public class UnUsed
        {
            public Vector2 Pos;
            public int Status;
            public Texture2D Tex;
        }
        /// <summary>
        /// Mutable record of flags, a position and integer counters. Being a class, any change made
        /// through one reference is seen by every holder of the same instance.
        /// </summary>
        public class SwapAccesData
        {
            public bool Access;
            public Vector2 pos;
            public int value;
            public bool MagnetStatus;
            public bool isWPPinMagnetStatus;
            public bool isSwap;
            public int CounterTime;
            public int inventory;
        }
        #endregion
    }
}
