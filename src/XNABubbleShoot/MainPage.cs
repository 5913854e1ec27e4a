using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using DBHelper;

namespace XNABubbleShoot
{
    /// <summary>
    /// Main menu: Play, the sound and music toggles, the free-coins video and the daily tasks. It
    /// also holds the saved progress the other screens read, loaded once by GetCScoreList and
    /// written back through DatabaseHelperClass as it changes.
    /// </summary>
    public sealed class MainPage : GameScreen
    {
        #region Saved progress
        /// <summary>
        /// Highest unlocked level, from 1.
        /// </summary>
        public static int LevelNumber = 1;
        /// <summary>
        /// Stars per level (index level - 1); LevelPage sums 24 levels for each of its 17 chapters.
        /// </summary>
        public static int[] starList = new int[17 * 24];
        /// <summary>
        /// [0] sound and [1] music (0 = on), [2] reviewed (0 = no), [3] launch count. The
        /// database numbers the last two 3 (Review) and 4 (Launch) in UpdateInfo.
        /// </summary>
        public static int[] settingArray = new int[4];
        static readonly int[] SettingOfInfo = { 0, 1, -1, 2, 3 };
        /// <summary>
        /// [0..3] today's counts of the daily tasks (fish freed, bubbles popped, shots fired,
        /// levels completed), [4..7] their states (1 = coins collected). Index i is saved as
        /// tblDailyTaskStauts row DTName i.
        /// </summary>
        public static int[] DailyTaskVariable = new int[2 * DailyTasks];
        const int DailyTasks = 4;
        static readonly string[] DailyTaskName = { "Rescue fish", "Pop bubbles", "Fire shots", "Complete levels" };
        static readonly int[] DailyTaskTarget = { 10, 150, 50, 3 };
        /// <summary>
        /// Coins of each task; the free-coins video pays those of task 0.
        /// </summary>
        static readonly int[] DailyTaskCoin = { 20, 20, 20, 30 };
        /// <summary>
        /// The server's date once AdRequest has it; until then the daily tasks go by the device's.
        /// </summary>
        public static DateTime ServerTime;
        public static Random ran = new Random();
        public int LastLevel = LevelPage.Max_Level;
        #endregion

        #region Textures
        /// <summary>
        /// MainPage\0..9: 0 play, 1 collect, 2/3 music on/off, 4/5 sound on/off, 6 free coins,
        /// 7 background, 8 pause and 9 tick (both also loaded by GamePlay).
        /// </summary>
        public Texture2D[] _textureButtons = new Texture2D[10];
        public static Texture2D Red_Ribbon, comp;
        #endregion

        static readonly Rectangle PlayButton = new Rectangle(140, 190, 200, 80);
        static readonly Rectangle SoundButton = new Rectangle(150, 310, 64, 64);
        static readonly Rectangle MusicButton = new Rectangle(266, 310, 64, 64);
        static readonly Rectangle FreeCoinsButton = new Rectangle(140, 420, 200, 64);
        static readonly Rectangle CollectButton = new Rectangle(160, 715, 160, 56);

        // Coins just won, shown over the screen while coinLayerTime (updates) lasts.
        int coinLayerCoins;
        int coinLayerTime;

        #region Singleton Constructor
        private MainPage()
        {
            this.isTopAddAvailable = false;
            this.isBottomAddAvailable = false;
            this.isServerAddAvailable = false;
        }

        private static MainPage mainPage;

        public static MainPage Instance
        {
            get
            {
                if (mainPage == null)
                {
                    mainPage = new MainPage();
                }
                return mainPage;
            }
        }
        #endregion

        #region Saving and loading
        /// <summary>
        /// Loads the saved state; runs once at start, from the ScreenManager constructor, after
        /// CreateDatabase. The daily-task rows are made on the first start.
        /// </summary>
        public static void GetCScoreList()
        {
            DatabaseHelperClass db = new DatabaseHelperClass();
            tblScore score = db.ReadLevelAndCoins();
            LevelNumber = Convert.ToInt32(score.Level);
            settingArray = new int[] { Convert.ToInt32(score.Sound), Convert.ToInt32(score.Music), Convert.ToInt32(score.Review), Convert.ToInt32(score.Launch) };

            starList = new int[starList.Length];
            foreach (tblStar star in db.ReadLevelInformation())
                starList[Convert.ToInt32(star.Level) - 1] = Convert.ToInt32(star.Star);

            PowerInfo power = db.ReadPowerInformation()[0];
            GamePlay.PowerCount = new int[] { power.Hammer, power.RowBrush, power.ColorElemenator, power.Bomb, power.ColorBomb };
            ScreenManager.CoinForPurchase = power.Coin;

            DailyTaskVariable = new int[DailyTaskVariable.Length];
            var tasks = db.ReadDailyTaskStatus();
            if (tasks.Count == 0)
            {
                for (int i = 0; i < DailyTaskVariable.Length; i++)
                    db.InsertTblDTS(new tblDailyTaskStauts(i, 0));
            }
            foreach (tblDailyTaskStauts task in tasks)
                DailyTaskVariable[task.DTName] = task.DTState;
            CheckDailyTaskDay(score);
        }

        /// <summary>
        /// On a day other than the one saved, the daily tasks start again from nothing.
        /// </summary>
        static void CheckDailyTaskDay(tblScore score)
        {
            DateTime today = ServerTime == default(DateTime) ? DateTime.Today : ServerTime.Date;
            if (score.Date.Date == today)
                return;
            for (int i = 0; i < DailyTaskVariable.Length; i++)
            {
                DailyTaskVariable[i] = 0;
                storeDTS(i, 0);
            }
            new DatabaseHelperClass().UpdateDateInfo(today, score.DayCount + 1);
        }

        public static void storeDTS(int task, int value)
        {
            new DatabaseHelperClass().UpdateTblDTS(new tblDailyTaskStauts(task, value));
        }

        /// <summary>
        /// Saves a won level; the database keeps the better stars and score of a replay.
        /// </summary>
        public static void storeStar(int level, int stars, int score, int extraMove)
        {
            DatabaseHelperClass db = new DatabaseHelperClass();
            if (db.ReadLevelInfo(level) == null)
                db.Insert(new tblStar(level + "", stars + "", score + "", extraMove + ""));
            else
                db.UpdateLevelInfo(level + "", stars + "", score + "", extraMove + "");
            starList[level - 1] = Math.Max(starList[level - 1], stars);
        }

        /// <summary>
        /// Saves LevelNumber; the coins are saved to PowerInfo by the caller.
        /// </summary>
        public static void storeLevelAndTotalScore()
        {
            new DatabaseHelperClass().UpdateMainLevel(LevelNumber + "", 1);
        }

        /// <summary>
        /// Saves a setting (0 sound, 1 music, 3 reviewed, 4 launch count) and keeps settingArray
        /// in step with it.
        /// </summary>
        public void UpdateInfo(int info, string value)
        {
            new DatabaseHelperClass().UpdateInfo(info, value);
            if (SettingOfInfo[info] >= 0)
                settingArray[SettingOfInfo[info]] = Convert.ToInt32(value);
        }

        /// <summary>
        /// 3 turns sound on or off, 4 music.
        /// </summary>
        public void UpdteButtons(int button)
        {
            switch (button)
            {
                case 3:
                    UpdateInfo(0, 1 - settingArray[0] + "");
                    AudioManager.PlaySound("click");
                    break;
                case 4:
                    UpdateInfo(1, 1 - settingArray[1] + "");
                    AudioManager.PlayMusic("Background", true);
                    break;
            }
        }
        #endregion

        #region Coins and daily tasks
        /// <summary>
        /// Pays the coins of a daily task; the free-coins video pays those of task 0.
        /// </summary>
        public void GetDailytaskCoin(int task)
        {
            ScreenManager.CoinForPurchase += DailyTaskCoin[task];
            new DatabaseHelperClass().UpdatePowerInfo(5, ScreenManager.CoinForPurchase, ScreenManager.CoinForPurchase);
            coinLayerCoins = (coinLayerTime > 0 ? coinLayerCoins : 0) + DailyTaskCoin[task];
            coinLayerTime = 60;
            AudioManager.PlaySound("coingain");
        }

        /// <summary>
        /// Moves every finished daily task from oldStatus to newStatus; the daily-task video calls
        /// it with (0, 1), collecting their coins.
        /// </summary>
        public void changeInDailyTaskStatus(int oldStatus, int newStatus)
        {
            for (int task = 0; task < DailyTasks; task++)
            {
                if (DailyTaskVariable[DailyTasks + task] == oldStatus && DailyTaskVariable[task] >= DailyTaskTarget[task])
                {
                    DailyTaskVariable[DailyTasks + task] = newStatus;
                    storeDTS(DailyTasks + task, newStatus);
                    GetDailytaskCoin(task);
                }
            }
        }

        bool IsDailyTaskToCollect()
        {
            for (int task = 0; task < DailyTasks; task++)
            {
                if (DailyTaskVariable[DailyTasks + task] == 0 && DailyTaskVariable[task] >= DailyTaskTarget[task])
                    return true;
            }
            return false;
        }

        public void UpdateCoinLayer()
        {
            if (coinLayerTime > 0)
                coinLayerTime--;
        }

        /// <summary>
        /// Drawn in the batch begun with the game camera, in display units around the centre.
        /// </summary>
        public void DrawCoinLayer()
        {
            if (coinLayerTime == 0)
                return;
            spriteBatch.Draw(ScreenManager.coin, Vector2(-120, -200), null, Color.White, 0f, Vector2(ScreenManager.coin.Width, ScreenManager.coin.Height) / 2, 0.4f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(screenManager.MyGameFont, "+" + coinLayerCoins, Vector2(-60, -200), Color.Gold, 0, Vector2(0, screenManager.MyGameFont.MeasureString("+").Y / 2), 1.5f, SpriteEffects.None, 1f);
        }
        #endregion

        public override void LoadContent()
        {
            for (int i = 0; i < _textureButtons.Length; i++)
                _textureButtons[i] = LoadAsset<Texture2D>("MainPage\\" + i);
            Red_Ribbon = LoadAsset<Texture2D>("MainPage\\Red_Ribbon");
            comp = LoadAsset<Texture2D>("MainPage\\comp");
            base.LoadContent();
        }

        public override void ReInitialize()
        {
            myGestureType = GestureType.Tap;
            SplashScreen.Instance.CheckZoom(0);
            CheckDailyTaskDay(new DatabaseHelperClass().ReadLevelAndCoins());
            AudioManager.PlayMusic("Background", true);
            base.ReInitialize();
        }

        public override void Update(GameTime gameTime)
        {
            UpdateCoinLayer();
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                if (gesture.GestureType != GestureType.Tap)
                    continue;
                if (screenManager.checkPointsForMonoCamera(PlayButton))
                {
                    AudioManager.PlaySound("click");
                    screenManager.setCurrentScreen(LevelPage.Instance, false, false);
                    break;
                }
                else if (screenManager.checkPointsForMonoCamera(SoundButton))
                {
                    UpdteButtons(3);
                }
                else if (screenManager.checkPointsForMonoCamera(MusicButton))
                {
                    UpdteButtons(4);
                }
                else if (screenManager.checkPointsForMonoCamera(FreeCoinsButton) && screenManager.Is_Any_Video_Ad_Available())
                {
                    ScreenManager.free_coins = true;
                    screenManager.ShowRewardedVideo();
                }
                else if (screenManager.checkPointsForMonoCamera(CollectButton) && IsDailyTaskToCollect())
                {
                    // The coins come with the reward video when there is one.
                    if (screenManager.Is_Any_Video_Ad_Available())
                    {
                        screenManager.is_daily_task = true;
                        screenManager.ShowRewardedVideo();
                    }
                    else
                        changeInDailyTaskStatus(0, 1);
                }
            }
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            screenManager.StartMonoDraw();
            spriteBatch.Draw(_textureButtons[7], Rectangle(0, 0, Device_Width, Device_Height), Color.White);
            DrawCentredString(spriteBatch, ScreenManager.Game_Name, Vector2(Device_Width / 2, 110), 0.8f, 440, Color.White);

            spriteBatch.Draw(ScreenManager.coin, Rectangle(330, 14, 36, 36), Color.White);
            DrawCentredString(spriteBatch, ScreenManager.CoinForPurchase + "", Vector2(415, 32), 0.4f, 90, Color.Gold);

            spriteBatch.Draw(_textureButtons[0], PlayButton, Color.White);
            DrawCentredString(spriteBatch, "Play", PlayButton.Center.ToVector2(), 0.6f, 180, Color.White);
            spriteBatch.Draw(_textureButtons[settingArray[0] == 0 ? 4 : 5], SoundButton, Color.White);
            DrawCentredString(spriteBatch, "Sound", Vector2(SoundButton.Center.X, SoundButton.Bottom + 16), 0.3f, 100, Color.White);
            spriteBatch.Draw(_textureButtons[settingArray[1] == 0 ? 2 : 3], MusicButton, Color.White);
            DrawCentredString(spriteBatch, "Music", Vector2(MusicButton.Center.X, MusicButton.Bottom + 16), 0.3f, 100, Color.White);
            spriteBatch.Draw(_textureButtons[6], FreeCoinsButton, Color.White);
            DrawCentredString(spriteBatch, "Free Coins", FreeCoinsButton.Center.ToVector2(), 0.45f, 180, Color.White);

            DrawCentredString(spriteBatch, "Daily tasks", Vector2(Device_Width / 2, 530), 0.5f, 300, Color.White);
            for (int task = 0; task < DailyTasks; task++)
            {
                int y = 570 + 34 * task;
                Color color = DailyTaskVariable[task] >= DailyTaskTarget[task] ? Color.Gold : Color.White;
                DrawCentredString(spriteBatch, DailyTaskName[task] + "  +" + DailyTaskCoin[task], Vector2(170, y), 0.35f, 230, color);
                DrawCentredString(spriteBatch, Math.Min(DailyTaskVariable[task], DailyTaskTarget[task]) + " / " + DailyTaskTarget[task], Vector2(345, y), 0.35f, 100, color);
                if (DailyTaskVariable[DailyTasks + task] == 1)
                    spriteBatch.Draw(_textureButtons[9], Rectangle(400, y - 14, 28, 28), Color.White);
            }
            spriteBatch.Draw(_textureButtons[1], CollectButton, IsDailyTaskToCollect() ? Color.White : Color.Gray);
            DrawCentredString(spriteBatch, "Collect", CollectButton.Center.ToVector2(), 0.45f, 140, Color.White);
            screenManager.EndMonoDraw();

            DrawCoinLayer();
            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws text in GameFont centred on a point, made smaller where it is wider than maxWidth.
        /// </summary>
        public static void DrawCentredString(SpriteBatch spriteBatch, string text, Vector2 centre, float scale, float maxWidth, Color color)
        {
            Vector2 size = gameFont.MeasureString(text);
            spriteBatch.DrawString(gameFont, text, centre, color, 0, size / 2, Math.Min(scale, maxWidth / size.X), SpriteEffects.None, 0);
        }
    }
}
