/*
 * Runs the level-select screen as one shared GameScreen. Each page is a grid of 6 by 4 level
 * buttons, the pages sit side by side, and the _tween offset slides them horizontally.
 * ReInitialize runs on each visit: it picks the page holding MainPage.LevelNumber and starts the
 * page slide, a scroll tween and the current-level bounce. Each Update turns touch gestures into
 * page slides, scroll changes or a stored tap, and checkTapping turns that tap into a GamePlay
 * launch for unlocked levels. Update also derives currentPage and the chapter star sum once a
 * slide lands, and Draw renders ribbons, header, star count, arrows and every page's buttons.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using TweenEngine;
using TweenAccesors;

namespace XNABubbleShoot
{
    /// <summary>
    /// Sealed singleton screen. The private constructor plus Instance mean every caller shares one
    /// object, so all fields (page, tap and tween state) persist between visits, and ReInitialize
    /// must reset what a new visit needs.
    /// </summary>
    sealed class LevelPage : GameScreen
    {
        float CurrentYCord;
        /// <summary>
        /// Left margin that centres the four-column grid, set in LoadContent. DrawLevel and
        /// checkTapping both offset buttons by it, and checkTapping also keeps it as the margin on
        /// each side of its grid hit box.
        /// </summary>
        int xGap;
        Vector2 tappingPosition;
        /// <summary>
        /// Set by updateLevel when a tap lands outside both arrow boxes, with tappingPosition saved
        /// alongside. checkTapping consumes it in the same Update and clears it on every path, and
        /// updateLevel drops new taps while it is set.
        /// </summary>
        bool isTap;
        /// <summary>
        /// Highest unlocked level, copied from MainPage.LevelNumber in ReInitialize and static so
        /// it is shared. Buttons numbered up to it are drawn and accepted as unlocked, the one
        /// equal to it is drawn bouncing, and DrawLevel raises 0 to 1.
        /// </summary>
        public static int actualLevel;

        /// <summary>
        /// Backing field for Instance; null until the first read.
        /// </summary>
        private static LevelPage levelPage;
        public Texture2D textCoin;

        int TotalStars;
        int bossDelay;
        /// <summary>
        /// Read and cleared by onBackKey, where a set value makes the first back press stay on this
        /// screen.
        /// </summary>
        public bool isPlayScreen;
        public int calculateLevel;

        // Icon
        Vector2 iconCurrent, iconFinal;
        bool AutoScroll;
        /// <summary>
        /// Static texture loaded in LoadContent and drawn by DrawStar.
        /// </summary>
        public static Texture2D star;

        /// <summary>
        /// Animated offset added to the current level's button in DrawLevel; ReInitialize restarts
        /// it as a bounce from (0,-15) to (0,0).
        /// </summary>
        TweenObject _tweenObject;
        /// <summary>
        /// Horizontal page offset. Its Location.X shifts every page in DrawLevel, and Update turns
        /// X values that are exact multiples of Device_Width into currentPage: 0 is page 1,
        /// -Device_Width is page 2.
        /// </summary>
        TweenObject _tween;
        /// <summary>
        /// Index into ListItem read by GetButValue; cases 1 to 7 and 10 need it to be a valid
        /// index.
        /// </summary>
        int WorkingIndex;
        /// <summary>
        /// Read only by GetButValue case 11 in this class.
        /// </summary>
        bool freeDragWorking;
        Vector2 diff;
        Vector2 ButtonPos;
        /// <summary>
        /// Frame counters for the restartable tweens at ListTween 13 to 15. countN is the wait
        /// drawn at random and countNRun the frames waited so far; UpdateTween restarts a tween
        /// when the two are equal. Both start at 0.
        /// </summary>
        int count13, count13Run;
        int count14, count14Run;
        int count15, count15Run;

        /// <summary>
        /// Private so Instance is the only way to get a LevelPage. It clears the three ...Available
        /// flags inherited from GameScreen for this screen.
        /// </summary>
        private LevelPage()
        {
            this.isTopAddAvailable = false;
            this.isServerAddAvailable = false;
            this.isBottomAddAvailable = false;
        }

        /// <summary>
        /// Creates the screen lazily on the first read and returns that same object afterwards.
        /// </summary>
        public static LevelPage Instance
        {
            get
            {
                if (levelPage == null)
                {
                    levelPage = new LevelPage();
                }
                return levelPage;
            }
        }

        /// <summary>
        /// Builds the two tween targets and the ListItem and ListButtons lists before the base
        /// call. ReInitialize indexes ListButtons and UpdateTween indexes ListTween 13 to 15, so
        /// this must run before either. Neither loader clears its list, so a second call would
        /// append the tables and tweens again.
        /// </summary>
        public override void Initialize()
        {
            _tweenObject = new TweenObject();
            _tween = new TweenObject();
            LoadRainForest();
            LoadTweenVariables();
            base.Initialize();
        }

        /// <summary>
        /// Prepares a fresh visit. It resets tap and star totals and selects the page for
        /// MainPage.LevelNumber. It then starts three tweens: the 2-second TweenScrol move, the
        /// 0.5-second page slide on _tween and the repeating bounce on _tweenObject. Last, it
        /// refreshes the chapter star sum. PageNo, MaxPage and the ListButtons index here use
        /// groups of 50 levels, while the page grid uses 24.
        /// </summary>
        public override void ReInitialize()
        {
            // Example: LastLevel 400 gives 400 / 50 - 1 = 7. Integer division drops the remainder,
            // so 449 also gives 7.
            MaxPage = MainPage.Instance.LastLevel / 50 - 1;
            screenManager.isDevelopTools = false;
            AutoScroll = true;
            SplashScreen.Instance.CheckZoom(1);
            // World-space point three quarters across the viewport and 150 units above its bottom,
            // converted through screenManager's _GameCamera.
            ButtonPos = screenManager._GameCamera.ConvertScreenToWorld(new Vector2(3 * screenManager.GraphicsDevice.Viewport.Width / 4, screenManager.GraphicsDevice.Viewport.Height - 150));
            // The three gesture types this screen asks for; updateLevel has branches for exactly
            // these and ignores any other type.
            myGestureType = GestureType.Tap | GestureType.HorizontalDrag | GestureType.VerticalDrag;
            LevelPage.actualLevel = MainPage.LevelNumber;
            isTap = false;
            CurrentYCord = 0;
            TotalStars = 0;
            // Zero-based group of 50: levels 1 to 50 give 0, and level 51 gives 1.
            PageNo = (LevelPage.actualLevel - 1) / 50;
            // TotalStars becomes the sum over the whole starList, one stored star count per level.
            for (int a = 0; a < MainPage.starList.Length; a++)
            {
                TotalStars = TotalStars + MainPage.starList[a];
            }

            TweenScrol.Equation = TweenEquations.easeNone;
            // Moves TweenScrol linearly over 2 seconds to the negated ListButtons entry for the
            // current level. The index (LevelNumber - 1) % 50 makes the 50 entries repeat every 50
            // levels. Example: levels 1 and 51 both use entry 0, LevelButton {-197,-138}, stored
            // as (-1.97,-1.38), so the target is (1.97,1.38).
            Tween.to(TweenScrol, (int)Accesors.Position, 2f).ease(TweenScrol.Equation).target(-ListButtons[(MainPage.LevelNumber - 1) % 50].X , -ListButtons[(MainPage.LevelNumber - 1) % 50].Y)
                .setCallback(TweenScrol.complete).start(screenManager.tweenManager);

            // Cleared after start so that a flag left true by an earlier visit does not make
            // Update treat this new scroll as already done. Update keeps copying
            // TweenScrol.Location into Scroll until the flag is set again.
            TweenScrol.complete.isFinished = false;

            // Fallback page if no page in the search loop below matches.
            currentPage = 1;

            // Finds the first page i whose last level, i * 24, is at least actualLevel. Example:
            // level 24 stops at i = 1 and level 25 at i = 2. A level of 0 matches i = 0 and sets
            // currentPage to 0.
            for(int i=0;i<=noOfPages;i++)
            {
                if(LevelPage.actualLevel<=i*NumberOfColoumn*NumberOfRow)
                {
                    currentPage = i;
                    break;
                }
            }

            // Killing earlier tweens on _tween before zeroing its Location keeps an unfinished
            // slide from a previous visit from moving it further.
            screenManager.tweenManager.killTarget(_tween);
            _tween.Location = new Vector2(0, 0);
            _tween.Equation = TweenEquations.easeNone;

            // Slides from 0 by -(currentPage - 1) * Device_Width over 0.5 seconds. Page 3 ends at
            // -2 * Device_Width, which Update maps back to page 3.
            screenManager.UpdateTween(_tween, 0, 0.5f, -((currentPage - 1) * Device_Width));

            // Marks the slide as running. This blocks horizontal drags and taps in updateLevel
            // until Update sees the offset land on a page boundary.
            isTweenUpdate = true;
            // Same kill-then-reset pattern for the bounce. _tweenObject starts 15 units up and
            // eases down to 0 with a bounce, repeating yoyo-style 100 times with a 0.1-second gap.
            screenManager.tweenManager.killTarget(_tweenObject);
            _tweenObject.Location = new Vector2(0, -15);
            _tweenObject.Equation = TweenEquations.easeOutBounce;
            Tween.to(_tweenObject, 1, 1f).target(0, 0).ease(TweenEquations.easeOutBounce).repeatYoyo(100, 0.1f).start(screenManager.tweenManager);

            // Uses whatever initialNumber_of_page already holds; Update recomputes both once the
            // slide settles on a page.
            Update_Chapter_Stars();
            base.ReInitialize();
        }
        /// <summary>
        /// Sums starList over the 24 levels of the current page: entries initialNumber_of_page
        /// through initialNumber_of_page + 23, since level n is stored at n - 1. Example: page 2
        /// has initialNumber_of_page 24 and adds entries 24 to 47, which are levels 25 to 48.
        /// starList needs at least initialNumber_of_page + 24 entries.
        /// </summary>
        void Update_Chapter_Stars()
        {
            star_per_chapter = 0;


            for (int i = initialNumber_of_page + 1; i < initialNumber_of_page + 1 + NumberOfRow * NumberOfColoumn; i++)
            {
                star_per_chapter = star_per_chapter + MainPage.starList[i - 1];
            }
        }
        /// <summary>
        /// Computes the grid's left margin and loads the ten page textures plus the star. Example:
        /// with Device_Width 480, four buttons of 90 plus three gaps of 15 take 405, leaving 75, so
        /// xGap is 37 after integer division.
        /// </summary>
        public override void LoadContent()
        {
            xGap = (Device_Width - (button_width * NumberOfColoumn + xGapBetweenButtons * (NumberOfColoumn - 1))) / 2; // initial X cord

            // Each slot is filled from the asset named by its index, "LevelPage\0" to
            // "LevelPage\9". DrawLevel and DrawSimpleLevelPage choose textures only by these
            // indices.
            for (int loaditem = 0; loaditem < _textures.Length; loaditem++)
            {
                _textures[loaditem] = LoadAsset<Texture2D>("LevelPage\\" + loaditem);
            }
            // Slot 5 is then replaced by an image read from the asset folder, which
            // DrawSimpleLevelPage stretches over the whole screen.
            _textures[5] = screenManager.LoadImageFromAssetFolder("level_background.jpg");
            star = LoadAsset<Texture2D>("GameSummary\\star");
            base.LoadContent();
        }

        /// <summary>
        /// Draws this screen's content before base.Draw, so anything the base draws lands on top.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            DrawSimpleLevelPage();
            base.Draw(gameTime);
        }

        /// <summary>
        /// Expects spriteBatch to be inside Begin when called, because it starts with End. It
        /// restarts the batch with the mono camera's view matrix and leaves it open for base.Draw.
        /// Call order sets layering: background, top ribbon, bottom ribbon, chapter title, star
        /// icon and count, arrows, then the level buttons.
        /// </summary>
        private void DrawSimpleLevelPage()
        {
            spriteBatch.End();
            Matrix transform = screenManager._mono_camera.GetViewMatrix(Microsoft.Xna.Framework.Vector2.Zero);
            // Deferred sorting with alpha blending draws sprites in call order, so later draws
            // cover earlier ones.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, transform);
            spriteBatch.Draw(_textures[5], new Rectangle(0, 0, Device_Width, Device_Height), Color.White);
            spriteBatch.Draw(_textures[3], new Vector2(Device_Width / 2, _textures[3].Height / 2), null, Color.White, 0.0f, new Vector2(_textures[3].Width/2, _textures[3].Height/2), (0.8f),
                                                                    SpriteEffects.None, 0.0f);              // Top Ribbon
            // Same ribbon texture turned 180 degrees about its centre and placed 700 units plus
            // half its height down, giving the bottom band at 80% scale.
            spriteBatch.Draw(_textures[3], new Vector2((Device_Width) / 2, 550+150 + _textures[3].Height / 2), null, Color.White, MathHelper.ToRadians(180), new Vector2(_textures[3].Width / 2, _textures[3].Height / 2), (0.8f),
                                                                        SpriteEffects.None, 0.0f);

            // Text is drawn at scale 0.5, so half the measured width is used to centre it: x =
            // (Device_Width - 0.5 * width) / 2.
            spriteBatch.DrawString(GameScreen.gameFont, "Chapter " + currentPage, new Vector2((Device_Width - 0.5f * GameScreen.gameFont.MeasureString("Chapter " + currentPage).X) / 2, 20), Color.White, 0.0f, new Vector2(0, 0), 0.5f,
                                                                    SpriteEffects.None, 0.0f);          // Page Text

            // Star icon tilted 12 degrees at 27% scale, at a fixed point left of the star count
            // text.
            spriteBatch.Draw(_textures[9], new Vector2(200, 763), null, Color.White, MathHelper.ToRadians(12),
                                      new Vector2((_textures[9].Width / 2), (_textures[9].Height / 2)), 0.27f, SpriteEffects.None, 0.0f);        // Star Icon
            // The last page (17) is shown as out of 48 stars instead of 72. 72 is 24 levels times
            // 3 stars, and 48 is 16 levels times 3, which matches the 400-level cap: page 17 holds
            // levels 385 to 400.
            if (currentPage == noOfPages)
            {
                // The nine leading spaces are part of the measured string, so centring counts them
                // and the number lands to the right of the icon.
                spriteBatch.DrawString(GameScreen.gameFont, "         " + star_per_chapter + " / 48", new Vector2((Device_Width - 0.5f * GameScreen.gameFont.MeasureString("         " + star_per_chapter + " / 48").X) / 2, 745), Color.White, 0.0f, new Vector2(0, 0), 0.5f,
                                                                      SpriteEffects.None, 0.0f);          // Star Text
            }
            else
            {
                spriteBatch.DrawString(GameScreen.gameFont, "         " + star_per_chapter + " / 72", new Vector2((Device_Width - 0.5f * GameScreen.gameFont.MeasureString("         " + star_per_chapter + " / 72").X) / 2, 745), Color.White, 0.0f, new Vector2(0, 0), 0.5f,
                                                                      SpriteEffects.None, 0.0f);          // Star Text
            }

            // Arrows appear only where a neighbour page exists. The tap boxes in updateLevel sit
            // over these arrows and check the same page limits.
            if (currentPage > 1)
                spriteBatch.Draw(_textures[4], new Vector2(Device_Width / 2 - 205, 55), null, Color.White, 0.0f, new Vector2(_textures[4].Width / 2, _textures[4].Height / 2), 0.75f,
                                                                     SpriteEffects.None, 0.0f);          // Left Arrow
            // Right arrow is the same texture mirrored with FlipHorizontally.
            if (currentPage < noOfPages)
                spriteBatch.Draw(_textures[4], new Vector2(Device_Width / 2 + 205, 55), null, Color.White, 0.0f, new Vector2(_textures[4].Width / 2, _textures[4].Height / 2), 0.75f,
                                                                      SpriteEffects.FlipHorizontally, 0.0f);       // Right Arrow
            DrawLevel();
        }

        /// <summary>
        /// Lays out every page side by side, page p shifted by p * Device_Width plus the slide
        /// offset, so the visible page is the one the offset brings to x = 0. Each button gets one
        /// of three looks: current level (slot 0, raised 15 and bouncing), completed level (slot 2
        /// with its number and a star overlay), or locked (slot 1). Example: page index 1, row 2,
        /// column 3 is level 24 + 4 * 2 + 3 + 1 = 36.
        /// </summary>
        public void DrawLevel()
        {
            for (int pageNo = 0; pageNo < noOfPages; pageNo++)
            {
                for (int i = 0; i < NumberOfRow; i++)
                {
                    for (int j = 0; j < NumberOfColoumn; j++)
                    {
                        // Columns step by 105 from xGap. Adding _tween.Location.X moves all pages
                        // together during a slide.
                        levelButtonPosition.X = pageNo * Device_Width + xGap + (button_width + xGapBetweenButtons) * j + _tween.Location.X;
                        // Rows start at ygap 90 and step by 105. The extra 2 draws buttons 2 units
                        // lower than the boxes checkTapping tests.
                        levelButtonPosition.Y = ygap + (button_height + yGapBetweenButtons) * i + 2;

                        levelNumber = pageNo * NumberOfRow * NumberOfColoumn + (NumberOfColoumn * i + j + 1);

                        levelText = Convert.ToString(levelNumber);
                        lengthOfInt = levelText.Length;

                        // Raises a stored 0 to 1, so level 1 counts as unlocked.
                        if (LevelPage.actualLevel == 0)
                        {
                            LevelPage.actualLevel = 1;
                        }
                        // Levels only increase through the loops, so the first level past 400 ends
                        // the whole method. Levels 401 to 408 on page 17 are not drawn.
                        if (levelNumber > Max_Level)
                        {
                            return;
                        }
                        // Levels up to actualLevel count as unlocked. The equal one is the current
                        // level and is drawn with no number and no stars.
                        if (LevelPage.actualLevel >= levelNumber)
                        {
                            if (LevelPage.actualLevel == levelNumber)
                            {
                                spriteBatch.Draw(
                                    _textures[0],
                                    levelButtonPosition - new Vector2(0, 15) + _tweenObject.Location,
                                    null,
                                    Color.White);

                            }
                            else
                            {
                                spriteBatch.Draw(
                                   _textures[2],
                                   levelButtonPosition,
                                   null,
                                   Color.White);
                                // Number centred within the 90-wide button at half scale, 20 units
                                // below its top.
                                spriteBatch.DrawString(GameScreen.gameFont, levelText,
                                    levelButtonPosition +
                                        new Vector2(
                                            (button_width - 0.5f * GameScreen.gameFont.MeasureString(levelText).X) / 2, 20),
                                    Color.White, 0.0f,
                                    new Vector2(0, 0), 0.5f,
                                    SpriteEffects.None, 0.0f);
                                // starList is indexed from zero, so level levelNumber reads entry
                                // levelNumber - 1. Values other than 1, 2 or 3 draw no star overlay.
                                if (MainPage.starList[levelNumber-1] == 1)
                                {
                                    spriteBatch.Draw(_textures[6],
                                        levelButtonPosition,
                                        null,
                                        Color.White);
                                }
                                else if (MainPage.starList[levelNumber - 1] == 2)
                                {
                                    spriteBatch.Draw(_textures[7],
                                        levelButtonPosition,
                                        null,
                                        Color.White);
                                }
                                else if (MainPage.starList[levelNumber - 1] == 3)
                                {
                                    spriteBatch.Draw(_textures[8],
                                       levelButtonPosition,
                                       null,
                                       Color.White);
                                }
                            }
                            
                        }
                        else
                        {
                            // Locked levels get only slot 1, with no number.
                            spriteBatch.Draw(
                             _textures[1],
                             levelButtonPosition,
                             null,
                             Color.White);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 1-based page on screen. It is set by ReInitialize and by Update when a slide lands, and
        /// compared with noOfPages for arrows and swipes.
        /// </summary>
        int currentPage;
        /// <summary>
        /// Count of levels on pages before currentPage, (currentPage - 1) * 24. checkTapping adds
        /// the tapped button's index to it, and Update_Chapter_Stars starts its sum there.
        /// </summary>
        int initialNumber_of_page;
        /// <summary>
        /// True while a page slide runs. It is set with every slide start and cleared in Update at
        /// a page boundary.
        /// </summary>
        bool isTweenUpdate;
        /// <summary>
        /// Stars earned on the current page, drawn over a fixed 72 or, on the last page, 48.
        /// </summary>
        int star_per_chapter;
        /// <summary>
        /// Highest playable level. DrawLevel stops at it, checkTapping refuses buttons beyond it,
        /// and UpdateTween also uses it as a random upper bound.
        /// </summary>
        public const int Max_Level = 400;
        /// <summary>
        /// Grid of 6 rows by 4 columns, 24 levels per page. DrawLevel, checkTapping, Update and
        /// Update_Chapter_Stars all rely on this product.
        /// </summary>
        int NumberOfRow = 6;
        int NumberOfColoumn = 4;
        /// <summary>
        /// Buttons are 90 square with 15 gaps, so rows and columns step by 105. checkTapping's grid
        /// box is 6 * 90 + 5 * 15 = 615 tall.
        /// </summary>
        int button_height = 90, button_width = 90;
        int xGapBetweenButtons = 15, yGapBetweenButtons = 15;
        int ygap = 90;
        /// <summary>
        /// Scratch values rewritten for each button by DrawLevel; levelButtonPosition is also
        /// reused by checkTapping.
        /// </summary>
        int levelNumber;
        string levelText;
        int lengthOfInt;
        Vector2 levelButtonPosition;

        /// <summary>
        /// Opens and closes an empty batch with default states before the base call, so this
        /// override draws nothing of its own.
        /// </summary>
        public override void DrawBackground()
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, null);
            spriteBatch.End();
            base.DrawBackground();
        }

         /// <summary>
         /// Returns the text for slot ca, matching the labels in ButStr. 0 is WorkingIndex itself;
         /// 1 to 7 and 10 read fields of ListItem[WorkingIndex]; 8 and 9 are fixed words; 11 shows
         /// " T" or "F" from freeDragWorking; anything else is empty. The ListItem cases need
         /// WorkingIndex inside the list.
         /// </summary>
         private  string GetButValue(int ca)
               {
                    string temp="";
                    switch(ca)
                        {
                           case 0:temp=""+WorkingIndex;break;
                           case 1:temp=""+ListItem[WorkingIndex].ItemNo;break;
                           case 2:temp=""+ListItem[WorkingIndex].Posi.X;break;
                           case 3:temp=""+ListItem[WorkingIndex].Posi.Y;break;
                           case 4:temp=""+ListItem[WorkingIndex].Scale.X;break;
                           case 5:temp=""+ListItem[WorkingIndex].Scale.Y;break;
                           case 6:temp=""+ListItem[WorkingIndex].Origin;break;
                           case 7:temp=""+ListItem[WorkingIndex].Rotation;break;
                           case 8:temp="Add";break;
                           case 9:temp="M/U";break;
                           case 10:temp=" "+ListItem[WorkingIndex].TweenIndex;break;
                           case 11:if(freeDragWorking){temp=" T";}else{temp="F";}break;
                           default:temp="";break;
                        }
                    return temp;
               }

        /// <summary>
        /// Draws up to three copies of star around Pos, with offsets given in physics units and
        /// turned into screen units by ConvertUnits.ToDisplayUnits. stars above 1 adds the two
        /// outer stars, and 1 or 3 adds the middle one. So 1 draws one, 2 draws two and 3 draws
        /// three, while 0 draws none and 4 draws two.
        /// </summary>
        void DrawStar(Vector2 Pos,int stars)
        {
            if (stars > 1)
            {
                spriteBatch.Draw(star, Pos + FarseerPhysics.ConvertUnits.ToDisplayUnits(-0.7f, 0.7f), null, Color.White, 0, new Vector2(star.Width, star.Height) / 2, 1, SpriteEffects.None, 1);
                spriteBatch.Draw(star, Pos + FarseerPhysics.ConvertUnits.ToDisplayUnits(0.5f, 0.7f), null, Color.White, 0, new Vector2(star.Width, star.Height) / 2, 1, SpriteEffects.None, 1);
            }
            if(stars == 1 || stars == 3)
                spriteBatch.Draw(star, Pos + FarseerPhysics.ConvertUnits.ToDisplayUnits(-0.1f, .8f), null, Color.White, 0, new Vector2(star.Width, star.Height) / 2, 1, SpriteEffects.None, 1);
        }

        /// <summary>
        /// Each frame this settles the page once a slide stops, steps the icon movement and feeds
        /// the scroll tween into Scroll. It then reads gestures, resolves any tap and restarts the
        /// short tweens. updateLevel runs before checkTapping, so a tap read this frame is handled
        /// this frame.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Acts only while the slide offset is an exact multiple of Device_Width, which holds
            // at rest on a page boundary, including 0. The float remainder is compared with 0
            // exactly.
            if (isTweenUpdate && _tween.Location.X % Device_Width == 0)
            {
                
                // Every branch gives page = |X / Device_Width| + 1 and initialNumber_of_page =
                // (page - 1) * 24; the listed cases match the default formula. Example: X = -2 *
                // Device_Width takes case -2, giving page 3 and initialNumber_of_page 48.
                switch((int)(_tween.Location.X/Device_Width))     // calculating page number to display from tween X cord
                {
                    default:
                        isTweenUpdate = false;
                        currentPage = Math.Abs((int)(_tween.Location.X / Device_Width)) + 1;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColoumn;
                        break;
                    case -1:
                         isTweenUpdate = false;
                        currentPage = 2;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColoumn;
                        break;
                    case 0:
                         isTweenUpdate = false;
                        currentPage = 1;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColoumn;
                        break;
                    case -2:
                         isTweenUpdate = false;
                        currentPage = 3;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColoumn;
                        break;
                    case -3:
                         isTweenUpdate = false;
                        currentPage = 4;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColoumn;
                        break;
                    case -4:
                         isTweenUpdate = false;
                        currentPage = 5;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColoumn;
                        break;
                    case -5:
                         isTweenUpdate = false;
                        currentPage = 6;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColoumn;
                        break;
                    case -6:
                         isTweenUpdate = false;
                        currentPage = 7;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColoumn;
                        break;
                    case -7:
                         isTweenUpdate = false;
                        currentPage = 8;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColoumn;
                        break;
                    case -8:
                         isTweenUpdate = false;
                        currentPage = 9;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColoumn;
                        break;
                 }

                // Recomputed here because the page may have just changed.
                Update_Chapter_Stars();
            }
            // Moves iconCurrent toward iconFinal by 2 units per frame along the normalised
            // direction, snapping each axis once its remaining gap is within the step. Example:
            // from (0,0) to (3,4) the step is (1.2,1.6); frames reach (1.2,1.6), then (2.4,3.2),
            // then snap to (3,4). updateLevel drops gestures while the two differ.
            if (iconCurrent != iconFinal)
            {
                diff = iconFinal - iconCurrent;
                diff.Normalize();
                diff *= 2;
                if (Math.Abs(iconFinal.X - iconCurrent.X) > Math.Abs(diff.X))
                    iconCurrent.X += diff.X;
                else
                    iconCurrent.X = iconFinal.X;
                if (Math.Abs(iconFinal.Y - iconCurrent.Y) > Math.Abs(diff.Y))
                    iconCurrent.Y += diff.Y;
                else
                    iconCurrent.Y = iconFinal.Y;
            }
            // While AutoScroll is on, Scroll follows TweenScrol. On the frame the tween reports
            // finished it copies once more, turns AutoScroll off and leaves Scroll to vertical
            // drags.
            if (AutoScroll && !TweenScrol.complete.isFinished)
                Scroll = TweenScrol.Location;
            else if(AutoScroll && TweenScrol.complete.isFinished)
            {
                Scroll = TweenScrol.Location;
                AutoScroll=false;
            }
            updateLevel(gameTime);
            checkTapping();
            UpdateTween();
            base.Update(gameTime);
        }

        /// <summary>
        /// Resolves a tap stored by updateLevel. It first tests the tap against the page-local grid
        /// rectangle, then against each 90-square button at its unshifted position, since the shown
        /// page sits at offset 0 once a slide has landed. A hit on a button numbered up to
        /// actualLevel and up to 400 plays the click and switches to GamePlay with that level.
        /// </summary>
        public void checkTapping()
        {
            if (isTap)
            {
                // Grid box from (xGap, ygap), Device_Width - 2 * xGap wide and 615 tall. It
                // rejects most misses before the 24 button tests.
                if (screenManager.checkPointsForMonoCamera(new Rectangle(xGap, ygap, Device_Width - 2 * xGap, button_height * NumberOfRow + yGapBetweenButtons * (NumberOfRow - 1)
                    ), tappingPosition))
                {
                    // layering buttons
                    for (int i = 0; i < NumberOfRow; i++)
                    {
                        for (int j = 0; j < NumberOfColoumn; j++)
                        {
                            levelButtonPosition.X = xGap + (button_width + xGapBetweenButtons) * j;
                            levelButtonPosition.Y = ygap + (button_height + yGapBetweenButtons) * i;
                            // testing each layered button

                            if (screenManager.checkPointsForMonoCamera(new Rectangle( Convert.ToInt32(levelButtonPosition.X), Convert.ToInt32(levelButtonPosition.Y), button_width, button_height), tappingPosition))
                            {
                                // Example: on page 2 (initialNumber_of_page 24), row 1 column 2 is
                                // 24 + 4 + 2 + 1 = 31.
                                int levelButtonNumber = initialNumber_of_page + (NumberOfColoumn * i + j + 1);
                                // Locked or out-of-range buttons still consume the tap: isTap is
                                // cleared below with no sound and no screen change.
                                if (levelButtonNumber <= Max_Level && LevelPage.actualLevel >= levelButtonNumber)
                                {
                                    AudioManager.PlaySound("click");
                                    GamePlay.LevelNo = levelButtonNumber;
                                    screenManager.setCurrentScreen(GamePlay.Instance, false, false);
                                }
                                isTap = false;
                            }
                        }
                    }
                    // A tap between two buttons hits none of them and is dropped as well.
                    isTap = false;
                }
                else
                {
                    isTap = false;
                }
            }
        }

        /// <summary>
        /// Sixteen tween targets built by LoadTweenVariables and used by index. Index 0 has no
        /// tween, 1 to 6 run position tweens, 7 to 12 rotation tweens, and 13 to 15 the short
        /// tweens UpdateTween restarts. Item.TweenIndex values set by GetItemStruct fall within
        /// this range.
        /// </summary>
        List<TweenObject> ListTween = new List<TweenObject>();
        /// <summary>
        /// Drains every pending gesture each frame. While iconCurrent differs from iconFinal,
        /// gestures are read and dropped. Otherwise horizontal drags start a page slide, vertical
        /// drags nudge Scroll, and taps either hit an arrow box or are stored for checkTapping.
        /// </summary>
        public void updateLevel(GameTime gameTime)
        {
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                if (iconCurrent == iconFinal)
                {
                    switch (gesture.GestureType)
                    {
                        case GestureType.HorizontalDrag:
                            // Any horizontal drag cancels a tap stored earlier in the same batch
                            // of gestures.
                            isTap = false;
                            // One slide at a time: drags during a slide are skipped, and continue
                            // moves on to the next queued gesture.
                            if (isTweenUpdate)
                            {
                                continue;
                            }
                            switch (currentPage)
                            {
                                // Page 1 only slides forward, on a leftward drag (negative
                                // Delta.X), by -Device_Width.
                                case 1:
                                    if (gesture.Delta.X < 0)
                                    {
                                        _tween.Equation = TweenEquations.easeOutBack;
                                        screenManager.UpdateTween(_tween, 0, 0.5f, -Device_Width);
                                        isTweenUpdate = true;
                                    }
                                    break;
                                default:
                                    // Middle pages slide either way, while the last page, in the
                                    // else branch, only slides back on a rightward drag. A drag
                                    // with Delta.X of exactly 0 starts nothing.
                                    if (currentPage < noOfPages)
                                    {
                                        if (gesture.Delta.X > 0)
                                        {
                                            _tween.Equation = TweenEquations.easeOutBack;
                                            screenManager.UpdateTween(_tween, 0, 0.5f, Device_Width);
                                            isTweenUpdate = true;
                                        }
                                        else if (gesture.Delta.X < 0)
                                        {
                                            _tween.Equation = TweenEquations.easeOutBack;
                                            screenManager.UpdateTween(_tween, 0, 0.5f, -Device_Width);
                                            isTweenUpdate = true;
                                        }
                                    }
                                    else
                                    {
                                        if (gesture.Delta.X > 0)
                                        {
                                            _tween.Equation = TweenEquations.easeOutBack;
                                            screenManager.UpdateTween(_tween, 0, 0.5f, Device_Width);
                                            isTweenUpdate = true;
                                        }

                                    }
                                    break;
                            }
                            break;
                        case GestureType.VerticalDrag:
                            // Scroll.Y is held near 0 to 50 by checking before each 0.5 step. An
                            // upward drag (negative Delta.Y) lowers it only while above 0, and a
                            // downward drag raises it only while below 50. While AutoScroll is on,
                            // Update overwrites Scroll from TweenScrol each frame.
                            if (gesture.Delta.Y < 0)
                            {
                                if (Scroll.Y > 0)   // for up scroll
                                {
                                    Scroll -= new Vector2(0, 0.5f);              // speed of scroll
                                }
                            }
                            else if (gesture.Delta.Y > 0)
                            {
                                if (Scroll.Y < 50)   // for down scroll
                                {
                                    Scroll += new Vector2(0, 0.5f);              // speed of scroll
                                }
                            }
                            break;

                        case GestureType.Tap:
                            // A tap already waiting, or a slide in progress, makes further taps be
                            // dropped.
                            if (isTap || isTweenUpdate) break;
                            // Box over the left arrow, 76 square from (Device_Width/2 - 235, 12);
                            // the right arrow's box below starts at Device_Width/2 + 160.
                            if (screenManager.checkPointsForMonoCamera(new Rectangle(Device_Width / 2 - 235, 12, 76, 76)))
                            {
                                if (currentPage > 1)
                                {
                                    _tween.Equation = TweenEquations.easeOutBack;
                                    screenManager.UpdateTween(_tween, 0, 0.5f, Device_Width);
                                    isTweenUpdate = true;
                                    // initialNumber_of_page is set from the page being left;
                                    // Update overwrites it when the slide lands on the new page.
                                    initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColoumn;
                                }
                            }

                            else if (screenManager.checkPointsForMonoCamera(new Rectangle(Device_Width / 2 + 160, 12, 76, 76)))
                            {
                                if (currentPage < noOfPages)
                                {
                                    _tween.Equation = TweenEquations.easeOutBack;
                                    screenManager.UpdateTween(_tween, 0, 0.5f, -Device_Width);
                                    isTweenUpdate = true;
                                    initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColoumn;
                                }
                            }

                            else
                            {
                                // Any other tap is kept for checkTapping, which runs after this
                                // method in the same Update.
                                isTap = true;
                                tappingPosition = gesture.Position;
                            }
                            break;
                        default:
                            // do not put anything here
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Back first clears isPlayScreen if it is set and stays here; only a back press with it
        /// clear returns to MainPage.
        /// </summary>
        public void onBackKey()
        {
            if (isPlayScreen)
            {
                isPlayScreen = false;
            }
            else
            {
                screenManager.setCurrentScreen(MainPage.Instance, false, false);
            }
        }

        /// <summary>
        /// Fills ListTween with 16 targets and starts tweens on indices 1 to 15 through
        /// screenManager.tweenManager; index 0 gets none. Indices 1 to 6 move Position to y 0.5 or
        /// 1 over 3, 5 or 8 seconds. Indices 7 to 12 turn Rotation to ±15, ±20 or ±25 over 5 to 7
        /// seconds. All of these repeat yoyo-style 1000 times. Indices 13 to 15 use tween type 3
        /// for 0.05 to 0.1 seconds and repeat twice.
        /// </summary>
        private void LoadTweenVariables()
        {
            TweenObject _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            // Entries 0 and 1 are both added before the first tween starts, so ListTween[1] exists
            // when it is targeted.
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            //i=1
            Tween.to(ListTween[1], (int)Accesors.Position, 3).ease(TweenEquations.easeNone).target(0f, 0.5f).repeatYoyo(1000, 0f)          //unselected three
                .setCallback(ListTween[1].complete).start(screenManager.tweenManager);
            //i=2
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[2], (int)Accesors.Position, 5).ease(TweenEquations.easeNone).target(0f, 0.5f).repeatYoyo(1000, 0f)          //unselected five
                .setCallback(ListTween[2].complete).start(screenManager.tweenManager);
            //i=3
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[3], (int)Accesors.Position, 8).ease(TweenEquations.easeNone).target(0f, 0.5f).repeatYoyo(1000, 0f)          //unselected eighth
                .setCallback(ListTween[3].complete).start(screenManager.tweenManager);
            //i=4
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[4], (int)Accesors.Position, 3).ease(TweenEquations.easeNone).target(0f, 1f).repeatYoyo(1000, 0f)          //selected three
                .setCallback(ListTween[4].complete).start(screenManager.tweenManager);
            //i=5
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[5], (int)Accesors.Position, 5).ease(TweenEquations.easeNone).target(0f, 1f).repeatYoyo(1000, 0f)          //selected five
                .setCallback(ListTween[5].complete).start(screenManager.tweenManager);
            //i=6
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[6], (int)Accesors.Position, 8).ease(TweenEquations.easeNone).target(0f, 1f).repeatYoyo(1000, 0f)          //selected eighth
                .setCallback(ListTween[6].complete).start(screenManager.tweenManager);
            //i=7
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[7], (int)Accesors.Rotation, 7).ease(TweenEquations.easeNone).target(-15f).repeatYoyo(1000, 0f)         //star 1
                .setCallback(ListTween[7].complete).start(screenManager.tweenManager);
            //i=8
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[8], (int)Accesors.Rotation, 6).ease(TweenEquations.easeNone).target(-25f).repeatYoyo(1000, 0f)          //star 2
                .setCallback(ListTween[8].complete).start(screenManager.tweenManager);
            //i=9
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[9], (int)Accesors.Rotation, 5).ease(TweenEquations.easeNone).target(-20f).repeatYoyo(1000, 0f)          //star 3
                .setCallback(ListTween[9].complete).start(screenManager.tweenManager);
            //i=10
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[10], (int)Accesors.Rotation, 5).ease(TweenEquations.easeNone).target(15f).repeatYoyo(1000, 0f)         //star 4
                .setCallback(ListTween[10].complete).start(screenManager.tweenManager);
            //i=11
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[11], (int)Accesors.Rotation, 6).ease(TweenEquations.easeNone).target(25f).repeatYoyo(1000, 0f)          //star 5
                .setCallback(ListTween[11].complete).start(screenManager.tweenManager);
            //i=12
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[12], (int)Accesors.Rotation, 7).ease(TweenEquations.easeNone).target(20f).repeatYoyo(1000, 0f)         //star 6
                .setCallback(ListTween[12].complete).start(screenManager.tweenManager);
            //i=13
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            // Each tween passes its own complete object as callback; UpdateTween watches the flags
            // of 13 to 15 to know when to restart them.
            Tween.to(ListTween[13], 3, .1f).ease(TweenEquations.easeNone).target(0f, .1f).repeatYoyo(2, 0f)          //sparkle 1
                .setCallback(ListTween[13].complete).start(screenManager.tweenManager);
            //i=14
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[14], 3, .05f).ease(TweenEquations.easeNone).target(0f, .1f).repeatYoyo(2, 0f)         //sparkle 2
                .setCallback(ListTween[14].complete).start(screenManager.tweenManager);
            //i=15
            _tween1 = new TweenObject();
            ListTween.Add(_tween1);
            Tween.to(ListTween[15], 3, .1f).ease(TweenEquations.easeNone).target(0f, .05f).repeatYoyo(2, 0f)         //sparkle 3
                .setCallback(ListTween[15].complete).start(screenManager.tweenManager);
        }

        /// <summary>
        /// Shared random source for GetItemStruct during loading and for the pauses in UpdateTween.
        /// </summary>
        Random Rand = new Random();
        /// <summary>
        /// Restarts each tween at ListTween 13, 14 and 15 after a random pause. While a tween
        /// reports finished, its run counter rises by one per Update. When the counter equals the
        /// drawn wait, the flag is reset, Scale zeroed, the tween started again and a new wait
        /// drawn. The first restart happens on the first finished frame, because both counters
        /// start at 0.
        /// </summary>
        private void UpdateTween()
        {
            if (ListTween[13].complete.isFinished)          //sparkle 1
            {
                if (count13 == count13Run)
                {
                    ListTween[13].complete.isFinished = false;
                    ListTween[13].Scale = new Vector2(0, 0);
                    // This restart uses repeatYoyo(1), while the first start in LoadTweenVariables
                    // and the restarts of 14 and 15 use 2.
                    Tween.to(ListTween[13], 3, .1f).ease(TweenEquations.easeNone).target(0f, .1f).repeatYoyo(1, 0f)         
                .setCallback(ListTween[13].complete).start(screenManager.tweenManager);
                    // Random.Next excludes the upper bound, so this pause is 40 to 199 frames.
                    // Index 14 waits 40 to 299 and index 15 waits 40 to 399 through Max_Level.
                    count13 = Rand.Next(40, 200);
                    count13Run = 0;
                }
                else
                    count13Run++;
            }
            if (ListTween[14].complete.isFinished)      //sparkle 2
            {
                if (count14 == count14Run)
                {
                    ListTween[14].complete.isFinished = false;
                    ListTween[14].Scale = new Vector2(0, 0);

                    Tween.to(ListTween[14], 3, .05f).ease(TweenEquations.easeNone).target(0f, .1f).repeatYoyo(2, 0f)         
                .setCallback(ListTween[14].complete).start(screenManager.tweenManager);
                    count14Run = 0;
                    count14 = Rand.Next(40, 300);
                }
                else
                    count14Run++;
            }
            if (ListTween[15].complete.isFinished)      //sparkle 3
            {
                if (count15 == count15Run)
                {
                    ListTween[15].complete.isFinished = false;
                    ListTween[15].Scale = new Vector2(0, 0);
                    Tween.to(ListTween[15], 3, .1f).ease(TweenEquations.easeNone).target(0f, .05f).repeatYoyo(2, 0f)       //sparkle 3
                .setCallback(ListTween[15].complete).start(screenManager.tweenManager);
                    count15Run = 0;
                    count15 = Rand.Next(40, Max_Level);
                }
                else
                    count15Run++;
            }
        }
        /// <summary>
        /// Page count used for arrow display, swipe limits, the start-page search and DrawLevel's
        /// page loop. At 24 per page, 17 pages give 408 slots, covering Max_Level.
        /// </summary>
        public int noOfPages = 17;
        /// <summary>
        /// Target of the 2-second scroll set up in ReInitialize; its complete flag tells Update
        /// when to stop copying it into Scroll.
        /// </summary>
        TweenObject TweenScrol = new TweenObject();

        /// <summary>
        /// Twelve labels whose positions match GetButValue's cases 0 to 11.
        /// </summary>
        private string[] ButStr =
        {
            "Indx", "Img", "Px", "Py", "Sx", "Sy", "Ogn", "Rot",
            "Del", "M/D", "Print", "F/Drg"
        };


        #region Level

        /// <summary>
        /// Current scroll value, fed by TweenScrol while AutoScroll is on and by vertical drags
        /// afterwards.
        /// </summary>
        private Vector2 Scroll = new Vector2(0, 0);

        /// <summary>
        /// Ten slots filled by LoadContent; DrawSimpleLevelPage and DrawLevel pick each one by
        /// index.
        /// </summary>
        public Texture2D[] _textures = new Texture2D[10];
        /// <summary>
        /// Fifty coordinate pairs in hundredths. LoadRainForest divides each value by 100 into
        /// ListButtons, and ReInitialize reads entry (level - 1) % 50 as the scroll target.
        /// Example: {181,-319} becomes (1.81,-3.19).
        /// </summary>
        int[,] LevelButton = {
                                {-197,-138},
                                {181,-319},
                                {581,-538},
                                {1001,-747},
                                {1011,-997},
                                {1340,-1227},
                                {1661,-1398},
                                {1570,-1648},
                                {1211,-1798},
                                {791,-1629},
                                {422,-1459},
                                {22,-1279},
                                {-388,-1248},
                                {-777,-1248},
                                {-1056,-1048},
                                {-838,-788},
                                {-618,-559},
                                {-1097,-348},
                                {-1467,-429},
                                {-1827,-579},
                                {-2147,-759},
                                {-2497,-929},
                                {-2787,-1088},
                                {-3177,-1018},
                                {-3727,-1188},
                                {-3737,-1448},
                                {-3347,-1629},
                                {-2977,-1838},
                                {-2566,-1698},
                                {-2127,-1479},
                                {-1656,-1429},
                                {-1377,-1638},
                                {-997,-1798},
                                {-668,-1948},
                                {-138,-1879},
                                {211,-2019},
                                {272,-2327},
                                {-97,-2477},
                                {-407,-2638},
                                {-888,-2528},
                                {-1236,-2377},
                                {-1756,-2678},
                                {-1506,-2897},
                                {-1097,-3088},
                                {-1097,-3338},
                                {-1436,-3477},
                                {-1197,-3747},
                                {-807,-3958},
                                {-917,-4247},
                                {-1006,-4547}
                                 };

        /// <summary>
        /// One row per ListItem entry, with eight columns read by LoadRainForest in order: item
        /// number, position x and y in hundredths, scale x and y in tenths, origin index, rotation
        /// and tween index. Example: {7, -3752, -5059, 45, 50, 7, 0, 15} becomes item 7 at
        /// (-37.52,-50.59), scale (4.5,5.0), origin 7, rotation 0 and tween 15, before
        /// GetItemStruct adjusts it.
        /// </summary>
        private int[,] RainForestData = {
                                            {0, -3820, -5059, 43, 43, 0, 0, 0 },
                                            {7, -3752, -5059, 45, 50, 7, 0, 15 },
                                            {0, -3102, -5059, 43, 43, 0, 0, 0 },
                                            {8, -3170, -5390, 43, 50, 0, 0, 13},
                                            {0, -4150, -4787, 43, 43, 0, 0, 1 },
                                            {0, -3387, -4844, 43, 43, 0, 0, 2 },
                                            {0, -3820, -4844, 43, 43, 0, 0, 0 },
                                            {8, -3752, -4844, 43, 43, 7, 0, 13},
                                            {0, -3102, -4626, 43, 43, 0, 0, 3 },
                                            {0, -3387, -4743, 43, 43, 0, 0, 0 },
                                            {7, -3502, -4743, 43, 50, 7, 0, 14},
                                            {0, -4150, -4412, 43, 43, 0, 0, 5 },
                                            {0, -3820, -4412, 43, 43, 0, 0, 0 },
                                            {0, -3102, -4194, 43, 43, 0, 0, 0 },
                                            {13, -3387, -4844, 25, 25, 0, 0, 0 },
                                            {12, -3604, -4626, 43, 43, 7, 3, 7 },
                                            {12, -3968, -4572, 43, 43, 7, -1, 7 },
                                            {12, -3820, -4626, 43, 50, 7, -3, 10 },
                                            {12, -3604, -4572, 43, 43, 7, 3, 11 },
                                            {12, -3820, -4572, 43, 43, 7, -2, 7 },
                                            {12, -3718, -4572, 43, 50, 7, 4, 11 },
                                            {13, -3102, -4626, 32, 32, 0, 0, 0 },
                                            {13, -2954, -4412, 25, 25, 0, 0, 0 },
                                            {0, -4468, -4109, 43, 43, 0, 0, 4 },
                                            {0, -3387, -3979, 43, 43, 0, 0, 0 },
                                            {0, -4036, -3979, 43, 43, 0, 0, 0 },
                                            {0, -3820, -3894, 43, 43, 0, 0, 0 },
                                            {8, -4036, -4109, 45, 50, 7, 0, 15 },
                                            {8, -3820, -3979, 45, 50, 7, 0, 14 },
                                            {8, -3934, -4194, 45, 50, 0, 0, 15 },
                                            {8, -3387, -3979, 45, 50, 7, 0, 13 },
                                            {0, -4468, -3626, 43, 43, 0, 0, 5 },
                                            {0, -4036, -3626, 43, 43, 0, 0, 6 },
                                            {0, -900, -5100, 43, 43, 0, 0, 0 },
                                            {0, -1226, -4918, 43, 43, 0, 0, 0 },
                                            {0, -565, -4918, 43, 43, 0, 0, 0 },
                                            {0, -1555, -4754, 43, 43, 0, 0, 1 },
                                            {0, -900, -4754, 43, 43, 0, 0, 0 },
                                            {0, -230, -4754, 43, 43, 0, 0, 6 },
                                            {8, -847, -5390, 43, 43, 0, 0, 13 },
                                            {0, -1226, -4572, 43, 43, 0, 0, 0 },
                                            {0, -565, -4572, 43, 43, 0, 0, 0 },
                                            {8, -686, -5258, 43, 43, 0, 0, 15 },
                                            {7, -1186, -5313, 43, 43, 0, 0, 14 },
                                            {0, -1555, -4326, 43, 43, 0, 0, 0 },
                                            {0, -900, -4412, 43, 43, 0, 0, 0 },
                                            {0, -202, -4412, 43, 43, 0, 0, 0 },
                                            {7, -565, -5040, 43, 45, 0, 0, 15 },
                                            {8, -1340, -4879, 43, 43, 0, 0, 14 },
                                            {8, -272, -4702, 43, 43, 0, 0, 15 },
                                            {0, -1239, -4250, 43, 43, 0, 0, 0 },
                                            {0, -565, -4234, 43, 43, 0, 0, 0 },
                                            {3, -1145, -4422, 43, 43, 0, 0, 0 },
                                            {12, -565, -4487, 45, 45, 7, -3, 10 },
                                            {12, -470, -4450, 43, 43, 7, -3, 10 },
                                            {12, -635, -4354, 43, 43, 7, -4, 10 },
                                            {12, -486, -4270, 43, 43, 7, -4, 12 },
                                            {0, -1555, -4179, 43, 43, 0, 0, 1 },
                                            {0, -900, -4061, 43, 43, 0, 0, 0 },
                                            {12, -331, -4354, 43, 43, 7, -5, 12 },
                                            {0, 500, -4061, 43, 43, 0, 0, 0 },
                                            {8, 572, -4394, 43, 43, 0, 0, 15 },
                                            {0, -1913, -3894, 43, 43, 0, 0, 0 },
                                            {8, -1956, -4270, 43, 43, 0, 0, 13 },
                                            {0, -1226, -3894, 43, 43, 0, 0, 0 },
                                            {8, -1768, -4179, 43, 43, 0, 0, 15 },
                                            {0, -536, -3894, 43, 43, 0, 0, 0 },
                                            {0, 140, -3894, 43, 43, 0, 0, 0 },
                                            {0, 826, -3894, 43, 43, 0, 0, 0 },
                                            {7, 787, -4305, 43, 43, 0, 0, 15 },
                                            {8, 229, -4234, 43, 43, 0, 0, 14 },
                                            {8, -1313, -3962, 43, 43, 7, 0, 15 },
                                            {0, -2251, -3725, 43, 43, 0, 0, 1 },
                                            {0, -1555, -3711, 43, 43, 0, 0, 0 },
                                            {0, -900, -3711, 43, 43, 0, 0, 0 },
                                            {0, -202, -3711, 43, 43, 0, 0, 0 },
                                            {0, 500, -3711, 43, 43, 0, 0, 4 },
                                            {0, -1900, -3545, 43, 43, 0, 0, 1 },
                                            {0, -1226, -3545, 43, 43, 0, 0, 0 },
                                            {0, -565, -3529, 43, 43, 0, 0, 4 },
                                            {11, -255, -3927, 43, 43, 0, 0, 0 },
                                            {9, -1555, -3927, 43, 43, 7, 0, 0 },
                                            {0, -1555, -3370, 43, 43, 0, 0, 0 },
                                            {0, -900, -3370, 43, 43, 0, 0, 0 },
                                            {0, -202, -3370, 43, 43, 0, 0, 0 },
                                            {9, -1480, -3876, 43, 43, 7, 0, 0 },
                                            {10, -635, -3529, 43, 50, 7, -1, 12 },
                                            {9, -1661, -3845, 43, 43, 7, 0, 0 },
                                            {10, -779, -3443, 50, 50, 7, 1, 7 },
                                            {9, -1488, -3745, 43, 43, 7, 0, 0 },
                                            {0, -1913, -3197, 43, 43, 0, 0, 0 },
                                            {0, -1226, -3197, 43, 43, 0, 0, 0 },
                                            {0, -565, -3197, 43, 43, 0, 0, 0 },
                                            {0, 140, -3197, 43, 43, 0, 0, 0 },
                                            {10, -565, -3461, 50, 50, 7, -4, 9 },
                                            {10, -635, -3277, 43, 43, 7, -5, 8 },
                                            {10, -565, -3313, 43, 43, 7, 0, 10 },
                                            {13, 68, -3495, 25, 25, 0, 0, 0 },
                                            {0, -1555, -3027, 43, 43, 0, 0, 3 },
                                            {0, -900, -3027, 43, 43, 0, 0, 0 },
                                            {0, -202, -3027, 43, 43, 0, 0, 0 },
                                            {0, 500, -3027, 43, 43, 0, 0, 0 },
                                            {0, -1913, -2846, 43, 43, 0, 0, 0 },
                                            {0, -1226, -2846, 43, 43, 0, 0, 0 },
                                            {0, -565, -2846, 43, 43, 0, 0, 1 },
                                            {8, -420, -2846, 45, 50, 7, 0, 1 },
                                            {0, 140, -2846, 43, 43, 0, 0, 0 },
                                            {0, 826, -2846, 43, 43, 0, 0, 0 },
                                            {7, 322, -2900, 45, 45, 7, 0, 13 },
                                            {7, -1876, -2846, 43, 43, 7, 0, 15 },
                                            {8, 826, -2900, 43, 50, 7, 0, 13 },
                                            {0, -2954, -2680, 43, 43, 0, 0, 0 },
                                            {0, -1555, -2680, 43, 43, 0, 0, 0 },
                                            {0, -900, -2680, 43, 43, 0, 0, 0 },
                                            {0, -202, -2680, 43, 43, 0, 0, 1 },
                                            {0, 500, -2680, 43, 43, 0, 0, 0 },
                                            {7, 511, -2763, 45, 45, 7, 0, 15 },
                                            {0, -3280, -2505, 43, 43, 0, 0, 0 },
                                            {8, -272, -2763, 43, 43, 7, 0, 1 },
                                            {0, -2604, -2505, 43, 43, 0, 0, 0 },
                                            {0, -1913, -2505, 43, 43, 0, 0, 0 },
                                            {0, -1226, -2505, 43, 43, 0, 0, 0 },
                                            {0, -1570, -2326, 43, 43, 0, 0, 0 },
                                            {0, -565, -2505, 43, 43, 0, 0, 0 },
                                            {13, -915, -2885, 32, 25, 0, 0, 0 },
                                            {0, 140, -2505, 43, 43, 0, 0, 0 },
                                            {0, 826, -2763, 43, 43, 0, 0, 6 },
                                            {7, -2927, -2630, 45, 50, 7, 0, 15 },
                                            {13, -1186, -2763, 25, 25, 0, 0, 0 },
                                            {8, -2604, -2546, 45, 50, 7, 0, 13 },
			                                {8, 826, -2846, 43, 43, 7, 0, 6 },
                                            {12, -1847, -2846, 43, 43, 7, -1, 7 },
                                            {12, -1877, -2793, 43, 43, 7, -2, 10 },
                                            {12, -1984, -2721, 43, 43, 7, -2, 9 },
                                            {12, -2093, -2686, 50, 50, 7, -2, 11 },
                                            {12, -2072, -2635, 50, 43, 7, 0, 11 },
                                            {7, -3252, -2559, 43, 43, 7, 0, 15 },
                                            {0, -2954, -2351, 43, 43, 0, 0, 0 },
                                            {7, -3036, -2379, 45, 45, 7, 0, 15 },
                                            {0, -2236, -2351, 43, 43, 0, 0, 0 },
                                            {0, -900, -2351, 43, 43, 0, 0, 0 },
                                            {0, -202, -2351, 43, 43, 0, 0, 0 },
                                            {0, 500, -2351, 43, 43, 0, 0, 0 },
                                            {0, 1186, -2351, 43, 43, 0, 0, 0 },
                                            {0, -2604, -2163, 43, 43, 0, 0, 0 },
                                            {0, -1913, -2163, 43, 43, 0, 0, 0 },
                                            {0, -1226, -2163, 43, 43, 0, 0, 0 },
                                            {8, -2604, -2559, 43, 43, 0, 0, 13 },
                                            {0, -565, -2163, 43, 43, 0, 0, 0 },
                                            {0, 140, -2163, 43, 43, 0, 0, 0 },
                                            {0, 826, -2163, 43, 43, 0, 0, 0 },
                                            {0, 1526, -2163, 43, 43, 0, 0, 0 },
                                            {0, -2954, -2020, 43, 43, 0, 0, 1 },
                                            {0, -2236, -2020, 43, 43, 0, 0, 0 },
                                            {0, -1555, -2020, 43, 43, 0, 0, 0 },
                                            {0, -900, -2020, 43, 43, 0, 0, 0 },
                                            {0, -202, -2020, 43, 43, 0, 0, 0 },
                                            {0, 500, -2020, 43, 43, 0, 0, 0 },
                                            {0, 1186, -2020, 43, 43, 0, 0, 0 },
                                            {0, 1870, -2020, 43, 43, 0, 0, 0 },
                                            {0, 2558, -2163, 43, 43, 0, 0, 0 },
                                            {0, -3280, -1820, 43, 43, 0, 0, 0 },
                                            {0, -2604, -2007, 43, 43, 0, 0, 4 },
                                            {0, -1913, -1820, 43, 43, 0, 0, 0 },
                                            {0, -1226, -1820, 43, 43, 0, 0, 4 },
                                            {0, -565, -1820, 43, 43, 0, 0, 0 },
                                            {0, 140, -1820, 43, 43, 0, 0, 0 },
                                            {0, 826, -1820, 43, 43, 0, 0, 2 },
                                            {0, 1526, -1820, 43, 43, 0, 0, 0 },
                                            {0, 2227, -1820, 43, 43, 0, 0, 0 },
                                            {0, 2918, -1820, 43, 43, 0, 0, 0 },
                                            {0, -3647, -1648, 43, 43, 0, 0, 0 },
                                            {0, -2954, -1648, 43, 43, 0, 0, 0 },
                                            {0, -2236, -1648, 43, 43, 0, 0, 0 },
                                            {8, -2202, -1736, 50, 50, 7, 0, 15 },
                                            {0, -1555, -1648, 43, 43, 0, 0, 0 },
                                            {0, -900, -1648, 43, 43, 0, 0, 0 },
                                            {7, -3430, -2288, 50, 50, 0, 0, 0 },
                                            {0, -202, -1648, 43, 43, 0, 0, 0 },
                                            {0, 500, -1648, 43, 43, 0, 0, 0 },
                                            {0, 1186, -1648, 43, 43, 0, 0, 0 },
                                            {0, 1870, -1648, 43, 43, 0, 0, 0 },
                                            {0, 2558, -1648, 43, 43, 0, 0, 0 },
                                            {0, -3968, -1497, 43, 43, 0, 0, 0 },
                                            {0, -3280, -1497, 43, 43, 0, 0, 0 },
                                            {0, -2604, -1497, 43, 43, 0, 0, 0 },
                                            {0, -1913, -1497, 43, 43, 0, 0, 0 },
                                            {0, -1226, -1497, 43, 43, 0, 0, 0 },
                                            {0, -565, -1373, 43, 43, 0, 0, 3 },
                                            {0, 140, -1497, 43, 43, 0, 0, 0 },
                                            {0, 826, -1497, 43, 43, 0, 0, 0 },
                                            {0, 1526, -1497, 43, 43, 0, 0, 0 },
                                            {10, -2093, -1631, 64, 64, 7, -4, 9 },
                                            {10, -1913, -1525, 73, 50, 7, 4, 10 },
                                            {10, -2236, -1711, 50, 50, 7, 0, 9 },
                                            {10, -1956, -1820, 43, 43, 7, -3, 8 },
                                            {10, -1765, -1604, 43, 43, 7, 4, 12 },
                                            {8, -3754, -1720, 43, 50, 7, 0, 13 },
                                            {8, -3647, -1648, 43, 50, 7, 0, 14 },
                                            {8, -3895, -1588, 43, 50, 7, 0, 14 },
                                            {0, -4327, -1307, 43, 43, 0, 0, 0 },
                                            {0, -3647, -1307, 43, 43, 0, 0, 0 },
                                            {0, -2954, -1307, 43, 43, 0, 0, 0 },
                                            {0, -2236, -1307, 43, 43, 0, 0, 0 },
                                            {0, -1555, -1307, 43, 43, 0, 0, 0 },
                                            {0, -900, -1172, 43, 43, 0, 0, 3 },
                                            {0, -202, -1307, 43, 43, 0, 0, 0 },
                                            {0, 500, -1307, 43, 43, 0, 0, 0 },
                                            {0, 1186, -1307, 43, 43, 0, 0, 0 },
                                            {0, 1870, -1307, 43, 43, 0, 0, 0 },
                                            {7, -4111, -1388, 45, 50, 7, 0, 15 },
                                            {0, -3968, -1158, 43, 43, 0, 0, 0 },
                                            {0, -3280, -1158, 43, 43, 0, 0, 0 },
                                            {0, -2604, -1158, 43, 43, 0, 0, 0 },
                                            {0, -1913, -1158, 43, 43, 0, 0, 0 },
                                            {0, -1226, -1158, 43, 43, 0, 0, 0 },
                                            {0, -565, -1158, 43, 43, 0, 0, 0 },
                                            {0, 140, -1158, 43, 43, 0, 0, 0 },
                                            {0, 826, -1011, 43, 43, 0, 0, 0 },
                                            {0, 1526, -1158, 43, 43, 0, 0, 0 },
                                            {0, -4327, -956, 43, 43, 0, 0, 1 },
                                            {0, -3647, -956, 43, 43, 0, 0, 0 },
                                            {0, -2954, -956, 43, 43, 0, 0, 0 },
                                            {0, -2236, -956, 43, 43, 0, 0, 0 },
                                            {0, -1555, -956, 43, 43, 0, 0, 0 },
                                            {0, -900, -956, 43, 43, 0, 0, 0 },
                                            {0, -202, -956, 43, 43, 0, 0, 0 },
                                            {0, 500, -847, 43, 43, 0, 0, 0 },
                                            {0, 1186, -956, 43, 43, 0, 0, 0 },
                                            {0, 1870, -956, 43, 43, 0, 0, 0 },
                                            {0, -3280, -793, 43, 43, 0, 0, 0 },
                                            {0, -2604, -793, 43, 43, 0, 0, 0 },
                                            {0, -1913, -793, 43, 43, 0, 0, 0 },
                                            {0, -1226, -793, 43, 43, 0, 0, 0 },
                                            {0, -565, -793, 43, 43, 0, 0, 0 },
                                            {0, 140, -793, 43, 43, 0, 0, 0 },
                                            {0, 826, -793, 43, 43, 0, 0, 0 },
                                            {0, 1526, -793, 43, 43, 0, 0, 0 },
                                            {8, -1847, -1911, 43, 50, 7, 0, 15 },
                                            {8, -4327, -1011, 45, 50, 7, 0, 1 },
                                            {0, -3647, -631, 43, 43, 0, 0, 2 },
                                            {0, -2954, -631, 43, 43, 0, 0, 5 },
                                            {0, -2236, -631, 43, 43, 0, 0, 0 },
                                            {0, -1555, -631, 43, 43, 0, 0, 0 },
                                            {0, -900, -631, 43, 43, 0, 0, 0 },
                                            {0, -202, -631, 43, 43, 0, 0, 0 },
                                            {0, 500, -631, 43, 43, 0, 0, 0 },
                                            {0, 1186, -631, 43, 43, 0, 0, 0 },
                                            {0, -3280, -452, 43, 43, 0, 0, 5 },
                                            {0, -2604, -452, 43, 43, 0, 0, 5 },
                                            {0, -1913, -452, 43, 43, 0, 0, 0 },
                                            {0, -1226, -452, 43, 43, 0, 0, 0 },
                                            {0, -565, -452, 43, 43, 0, 0, 0 },
                                            {0, 140, -452, 43, 43, 0, 0, 0 },
                                            {0, 826, -452, 43, 43, 0, 0, 0 },
                                            {0, 1526, -452, 43, 43, 0, 0, 0 },
                                            {0, -1555, -287, 43, 43, 0, 0, 0 },
                                            {0, -900, -287, 43, 43, 0, 0, 0 },
                                            {0, -202, -287, 43, 43, 0, 0, 0 },
                                            {0, 500, -287, 43, 43, 0, 0, 0 },
                                            {0, 1186, -287, 43, 43, 0, 0, 0 },
                                            {0, -1913, -95, 43, 43, 0, 0, 6 },
                                            {0, -1226, -95, 43, 43, 0, 0, 0 },
                                            {0, -565, -95, 43, 43, 0, 0, 0 },
                                            {0, 140, -95, 43, 43, 0, 0, 0 },
                                            {0, 826, -95, 43, 43, 0, 0, 0 },
                                            {2, 443, -463, 44, 44, 0, 0, 0 },
                                            {0, -1555, 70, 43, 43, 0, 0, 0 },
                                            {0, -900, 70, 43, 43, 0, 0, 0 },
                                            {0, -202, 70, 43, 43, 0, 0, 0 },
                                            {0, 500, 70, 43, 43, 0, 0, 0 },
                                            {0, 1186, 70, 43, 43, 0, 0, 0 },
                                            {8, 500, 84, 43, 43, 7, 0, 15 },
                                            {0, -1913, 234, 43, 43, 0, 0, 0 },
                                            {0, -1226, 234, 43, 43, 0, 0, 0 },
                                            {0, -565, 234, 43, 43, 0, 0, 0 },
                                            {0, 140, 234, 43, 43, 0, 0, 0 },
                                            {0, 826, 234, 43, 43, 0, 0, 0 },
                                            {0, -1555, 412, 43, 43, 0, 0, 0 },
                                            {0, -900, 412, 43, 43, 0, 0, 0 },
                                            {0, -202, 412, 43, 43, 0, 0, 1 },
                                            {0, 500, 412, 43, 43, 0, 0, 0 },
                                            {0, -1226, 594, 43, 43, 0, 0, 0 },
                                            {0, -565, 594, 43, 43, 0, 0, 1 },
                                            {0, -1555, 770, 43, 43, 0, 0, 0 },
                                            {0, -900, 770, 43, 43, 0, 0, 1 },
                                            {13, -915, 537, 25, 25, 0, 0, 1 },
                                            {0, -1226, 934, 43, 43, 0, 0, 3 },
                                            {9, -254, -2250, 43, 43, 7, 0, 0 },
                                            {9, -365, -2134, 43, 50, 7, 0, 0 },
                                            {9, -184, -2142, 50, 43, 7, 0, 0 },
                                            {9, 13, -2145, 43, 43, 7, 0, 0 },

                                            {11, -915, -2163, 43, 43, 0, 0, 0 },
                                            {8, -1463, -2038, 43, 43, 0, 0, 14 },
                                            {8, -1697, -2038, 50, 50, 0, 0, 14 },

                                            {14, -1234, -1388, 43, 43, 0, 0, 0 },
                                            {2, -847, -452, 43, 43, 0, 0, 0 },
                                            {11, 284, -1736, 73, 43, 0, 0, 0 },
                                            {12, 1336, -2142, 43, 43, 7, 1, 11 },
                                            {12, 1150, -2180, 43, 45, 7, 4, 10 },
                                            {12, 1437, -2038, 50, 43, 7, 1, 10 },
                                            {12, 1112, -2145, 43, 43, 7, -3, 9 },
                                            {12, 1336, -1979, 43, 43, 7, -2, 11 },
                                            {13, 1836, -2032, 43, 43, 0, 0, 0 },
                                            {7, -790, -9, 43, 45, 0, 0, 13 },
                                            {13, 1526, -1063, 25, 25, 0, 0, 0 },
                                            {8, 1444, -561, 43, 43, 7, 0, 15 },
                                            {8, 1552, -452, 43, 45, 7, 0, 15 },
                                            {7, 1220, -362, 43, 43, 0, 0, 14 },
                                            {7, 877, 270, 43, 43, 7, 0, 14 },
                                            {8, 572, 394, 43, 50, 7, 0, 15 },
                                            {11, -202, -847, 50, 64, 0, 0, 0 },
                                            {10, -272, -511, 50, 50, 7, -4, 10 },
                                            {10, -56, -631, 50, 43, 7, -2, 8 },

                                            {9, -1636, -1158, 43, 43, 7, 0, 0 },
                                            {9, -1765, -1063, 43, 43, 7, 0, 0 },
                                            {9, -1552, -1011, 43, 43, 7, 0, 0 },
                                            {9, -1965, -1063, 43, 43, 7, 0, 0 },
                                            {9, -1768, -972, 43, 43, 7, 0, 0 },
                                            {9, -1445, -833, 43, 43, 7, 0, 0 },
                                            {9, -1697, -768, 43, 43, 7, 0, 0 },
                                            {9, -1913, -847, 43, 43, 7, 0, 0 },
                                            {9, -1552, -725, 43, 43, 7, 0, 0 },
                                            {11, -2927, -1525, 43, 43, 0, 0, 0 },
                                            {12, -1204, 286, 43, 43, 7, -4, 7 },
                                            {12, -1204, 377, 43, 43, 7, 1, 9 },
                                            {12, -1119, 429, 43, 43, 7, 3, 8 },
                                            {14, -163, 162, 43, 43, 0, 0, 1 },
                                            {12, -1209, 502, 43, 43, 7, -2, 9 },

                                            {8, -1877, 195, 43, 43, 7, 0, 14 },
                                            {8, -1661, 320, 43, 43, 7, 0, 14 },
                                            {8, -1552, 665, 43, 50, 7, 0, 14 },

                                            {13, -740, 486, 25, 25, 0, 0, 1 },
                                            {7, 2518, -1648, 25, 43, 7, 0, 14 },
                                            {8, 502, -668, 43, 45, 7, 0, 15 },

                                            {10, 122, -686, 43, 43, 7, -2, 8 },
                                            {10, 265, -561, 43, 43, 7, -3, 9 },
                                            {10, 52, -631, 43, 43, 7, 1, 10 },
                                            {1, -904, -4250, 43, 40, 0, 0, 0 },
                                            {4, -659, -4075, 40, 40, 0, 0, 0 },
                                            {2, -877, -3902, 39, 40, 0, 0, 0 },
                                            {2, -1211, -3745, 44, 37, 0, 0, 0 },
                                            {3, -1465, -3570, 40, 44, 0, 0, 0 },
                                            {1, -1240, -3381, 43, 45, 0, 0, 0 },
                                            {4, -993, -3197, 43, 43, 0, 0, 0 },
                                            {2, -1229, -3018, 43, 45, 0, 0, 0 },
                                            {2, -1564, -2846, 40, 39, 0, 0, 0 },
                                            {3, -1809, -2680, 40, 40, 0, 0, 0 },
                                            {5, -561, -2667, 37, 45, 0, 0, 0 },
                                            {1, -1571, -2517, 43, 40, 0, 0, 0 },
                                            {1, -227, -2520, 45, 40, 0, 0, 0 },
                                            {6, -1218, -2388, 44, 40, 0, 0, 0 },
                                            {1, 131, -2351, 43, 43, 0, 0, 0 },
                                            {2, -861, -2511, 40, 40, 0, 0, 0 },
                                            {4, 368, -2188, 43, 43, 0, 0, 0 },
                                            {2, 138, -2010, 43, 43, 0, 0, 0 },
                                            {6, -227, -1879, 43, 43, 0, 0, 0 },
                                            {5, -572, -2002, 44, 44, 0, 0, 0 },
                                            {2, -920, -1850, 45, 43, 0, 0, 0 },
                                            {1, -2562, -1697, 40, 40, 0, 0, 0 },
                                            {2, -1226, -1697, 40, 45, 0, 0, 0 },
                                            {2, -1555, -1522, 43, 43, 0, 0, 0 },
                                            {6, -1893, -1394, 40, 45, 0, 0, 0 },
                                            {1, -2227, -1532, 43, 43, 0, 0, 0 },
                                            {2, -3565, -1513, 43, 45, 0, 0, 0 },
                                            {5, -2895, -1838, 40, 40, 0, 0, 0 },
                                            {2, -3212, -1697, 43, 43, 0, 0, 0 },
                                            {1, -3579, -1152, 45, 43, 0, 0, 0 },
                                            {3, -3829, -1329, 43, 43, 0, 0, 0 },
                                            {6, -3225, -1013, 43, 43, 0, 0, 0 },
                                            {5, -2922, -1090, 43, 44, 0, 0, 0 },
                                            {1, -2597, -965, 45, 43, 0, 0, 0 },
                                            {1, -2236, -783, 44, 43, 0, 0, 0 },
                                            {4, -645, -611, 43, 43, 0, 0, 0 },
                                            {2, 804, -631, 43, 43, 0, 0, 0 },
                                            {1, -900, -793, 43, 43, 0, 0, 0 },
                                            {3, -1140, -972, 43, 43, 0, 0, 0 },
                                            {1, -1884, -611, 43, 43, 0, 0, 0 },
                                            {1, -1554, -452, 43, 43, 0, 0, 0 },
                                            {4, 1004, -793, 43, 43, 0, 0, 0 },
                                            {2, -897, -1147, 43, 43, 0, 0, 0 },
                                            {5, -579, -1298, 43, 43, 0, 0, 0 },
                                            {6, -1204, -315, 43, 45, 0, 0, 0 },
                                            {3, 912, -915, 40, 40, 0, 0, 0 },
                                            {6, -225, -1197, 43, 43, 0, 0, 0 },
                                            {2, 90, -269, 43, 43, 0, 0, 0 },
                                            {2, 1150, -1097, 43, 45, 0, 0, 0 },
                                            {5, 1176, -1802, 43, 43, 0, 0, 0 },
                                            {2, 147, -1323, 50, 43, 0, 0, 0 },
                                            {2, 509, -1495, 40, 43, 0, 0, 0 },
                                            {2, 855, -1669, 43, 43, 0, 0, 0 },
                                            {1, 1515, -1647, 43, 43, 0, 0, 0 },
                                            {4, 1761, -1465, 43, 43, 0, 0, 0 },
                                            {2, 1512, -1286, 45, 45, 0, 0, 0 }
                                        };

        /// <summary>
        /// Filled by LoadRainForest from LevelButton, so it holds 50 entries after one Initialize.
        /// </summary>
        private List<Vector2> ListButtons = new List<Vector2>();

        /// <summary>
        /// Value type, so each copy added to ListItem is independent even though GetItemStruct
        /// fills one shared StructItem field.
        /// </summary>
        struct Item
        {
            public int ItemNo;
            public Vector2 Posi;
            public Vector2 Scale;
            /// <summary>
            /// Anchor index 0 to 8 for GetOrigin, clamped into that range by GetItemStruct.
            /// </summary>
            public int Origin;
            public float Rotation;
            /// <summary>
            /// Index into ListTween; 0 is the entry with no running tween.
            /// </summary>
            public int TweenIndex;
        }

        /// <summary>
        /// One Item per RainForestData row, in table order; GetButValue reads it through
        /// WorkingIndex.
        /// </summary>
        private List<Item> ListItem = new List<Item>();
        /// <summary>
        /// True only while LoadRainForest runs, enabling GetItemStruct's random changes.
        /// </summary>
        bool Loading;
        Item StructItem;

        /// <summary>
        /// Converts both tables into lists, appending to ListItem and ListButtons. Loading brackets
        /// the loop so only these calls get the random changes. Integer columns are divided by
        /// float literals, so -3752 / 100f keeps the fraction and gives -37.52.
        /// </summary>
        public void LoadRainForest()
        {
            Loading = true;
            for (int i = 0; i < RainForestData.GetLength(0); i++)
            {
                ListItem.Add(
                    GetItemStruct(RainForestData[i, 0], new Vector2(RainForestData[i, 1] / 100f, RainForestData[i, 2] / 100f),
                    new Vector2(RainForestData[i, 3] / 10f, RainForestData[i, 4] / 10f), RainForestData[i, 5], RainForestData[i, 6], RainForestData[i, 7]));
            }


            for (int i = 0; i < LevelButton.GetLength(0); i++)
            {
                ListButtons.Add(new Vector2(LevelButton[i, 0] / 100f, LevelButton[i, 1] / 100f));
            }

            Loading = false;
        }

        /// <summary>
        /// Builds an Item from one row. During loading, items 10 and 12 get origin 7, a random
        /// rotation from -5 to 4 and a tween index from 7 to 12, replacing the table's values.
        /// Items 7 and 8 with index 0 draw 8 to 15 and keep only 13, 14 or 15, a 3 in 8 chance;
        /// otherwise they stay 0. Origin is clamped into 0 to 8 on every call.
        /// </summary>
        Item GetItemStruct(int LItem, Vector2 LPosi, Vector2 LScale, int LOrigin, float LRot, int tweenIndex)
        {
            if (Loading)
            {
                if (LItem == 10 || LItem == 12)
                {
                    LOrigin = 7;
                    LRot = (float)Rand.Next(-5, 5);
                    tweenIndex = Rand.Next(7, 13);
                }
                if (tweenIndex == 0)
                {
                    if (LItem == 7 || LItem == 8)
                    {
                        tweenIndex = Rand.Next(8, 16);
                        if (tweenIndex < 13)
                            tweenIndex = 0;
                    }
                }
            }
            // Example: origin -1 becomes 0, and 9 becomes 8.
            if (LOrigin < 0) LOrigin = 0;
            else if (LOrigin > 8) LOrigin = 8;
            // StructItem is one field reused by every call; returning it hands back a copy of the
            // struct.
            StructItem.ItemNo = LItem;
            StructItem.Posi = LPosi;
            StructItem.Scale = LScale;
            StructItem.Origin = LOrigin;
            StructItem.Rotation = LRot;
            StructItem.TweenIndex = tweenIndex;
            return StructItem;
        }

        /// <summary>
        /// Turns an anchor index into a texture origin in pixels. 0 and 3 give the centre, 1 the
        /// top-left, 2 the top middle, 4 the left middle, 5 the right middle, 6 the bottom-left, 7
        /// the bottom middle and 8 the bottom-right; any other value gives (0,0). Halves use
        /// integer division, so a 45-wide texture gives 22.
        /// </summary>
        public Vector2 GetOrigin(Texture2D LTex, int LPoint)
        {
            Vector2 DumOrg = new Vector2(0, 0);
            switch (LPoint)
            {
                case 0: DumOrg = new Vector2(LTex.Width / 2, LTex.Height / 2); break;// Center
                case 1: DumOrg = new Vector2(0, 0); break;// top-left
                case 2: DumOrg = new Vector2(LTex.Width / 2, 0); break;
                case 3: DumOrg = new Vector2(LTex.Width / 2, LTex.Height / 2); break;
                case 4: DumOrg = new Vector2(0, LTex.Height / 2); break;
                case 5: DumOrg = new Vector2(LTex.Width, LTex.Height / 2); break;
                case 6: DumOrg = new Vector2(0, LTex.Height); break;
                case 7: DumOrg = new Vector2(LTex.Width / 2, LTex.Height); break;
                case 8: DumOrg = new Vector2(LTex.Width, LTex.Height); break;
            }
            return DumOrg;
        }

        #endregion

        #region Page
        Vector2 Temp;
        /// <summary>
        /// Both are set in ReInitialize from groups of 50 levels: PageNo from actualLevel, MaxPage
        /// from MainPage.Instance.LastLevel.
        /// </summary>
        int PageNo; int MaxPage;
        #endregion
    }
}
