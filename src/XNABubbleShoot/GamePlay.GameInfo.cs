/*
 * Handles per-level touch steps of the help sequence and draws the gameplay HUD: score, level
 * number, remaining fish count, an ad or pause button, a three-star score bar and floating
 * encouragement images. DrawLayerFront is the front-layer entry point; it draws the pot when
 * asked, marks affected bubbles, then calls DrawGameInfo and DrawPower. DrawGameInfo swaps the
 * sprite batch's transform twice, so it needs a batch already begun and leaves one begun under the
 * game camera. The InWorld variants lay out the same items in physics units passed through
 * ConvertUnits. DrawNumber builds numbers up to four digits from per-digit textures.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using MonoGame.Extended.BitmapFonts;
using System.Xml.Serialization;
using FarseerPhysics.Factories;
using System.Xml.Linq;
using Microsoft.Xna.Framework.Input.Touch;
using TweenAccesors;

namespace XNABubbleShoot
{
    public partial class GamePlay : GameScreen
    {
        #region Methods

        /// <summary>
        /// Applies one touch to the help sequence, chosen by HelpTryCase, and changes only
        /// helpWait, the help tween and the hand flag.
        /// </summary>
        private void HelpTouch()
        {
            switch (HelpTryCase(LevelNo))
            {
                default:
                    break;

                // On the listed levels every touch resets helpWait to 1.
                case 0:
                    helpWait = 1;
                    break;
                // On level 1 a touch flags the help tween as complete and drives helpWait far
                // below zero in one step.
                case 1:
                    _tweenHelp.complete.isFinished = true;
                    helpWait = -1000;
                    break;
                // On level 2 each touch advances helpWait by one and hides the hand.
                case 2:
                    helpWait++;
                    screenManager.DrawHand = false;
                    break;
            }
        }

        int HelpTryCase(int levelNo)
        {
            // This checks the LevelNo field, not the levelNo parameter. Each listed level maps
            // to case 0. Any other level returns its own number, so levels 1 and 2 fall into cases
            // 1 and 2 of HelpTouch.
            if (LevelNo == 12 || LevelNo == 25 || LevelNo == 30 || LevelNo == 40 || LevelNo == 43 || LevelNo == 50 || LevelNo == 57 || LevelNo == 95 || LevelNo == 113 || LevelNo == 137 || LevelNo == 237 || LevelNo == 263)
                return 0;
            else
                return LevelNo;
        }

        /// <summary>
        /// Drawing order here sets what ends up on top. The pot comes first when PotFront is set,
        /// then the bubble marks, then the HUD, then the power display.
        /// </summary>
        private void DrawLayerFront()
        {
            // Draw the pictures
            if (PotFront) { DrawPotAndDisjoint(); }

            // ListEffectedBall holds indices into ListBall. An index at or past ListBall.Count is
            // skipped rather than drawn, so the two lists may fall out of step for a frame.
            for (int i = 0; i < ListEffectedBall.Count; i++)
            {
                if (ListBall.Count > ListEffectedBall[i])
                {
                    // Each mark sits at the map's physics position plus the ball's offset,
                    // converted to display pixels.
                    DrawBubbleAt(204, ConvertUnits.ToDisplayUnits(Map.Position + ListBall[ListEffectedBall[i]].OffSet), 0, 1, 0);
                }
            }
            DrawGameInfo();

            DrawPower();
        }

        private void DrawGameInfo()
        {
            // Ends the caller's batch so the HUD can be drawn under a different view matrix. If no
            // batch is open, End throws.
            spriteBatch.End();
            var _mat = screenManager._mono_camera.GetViewMatrix(Microsoft.Xna.Framework.Vector2.Zero);
            // The view matrix is taken at a zero parallax vector, so the HUD positions that follow
            // are in the mono camera's screen space.
            spriteBatch.Begin(transformMatrix: _mat);

            // The same background strip is drawn twice, mirrored at y 0 and unmirrored at y 70, to
            // form the top bar.
            spriteBatch.Draw(TexBg[0], Vector2(Device_Width / 2,0), null, Color.White, 0, Vector2(TexBg[0].Width / 2, TexBg[0].Height / 2), Vector2(.67f, .6f), SpriteEffects.FlipHorizontally, 1);
            spriteBatch.Draw(TexBg[0], Vector2(Device_Width / 2, 70), null, Color.White, 0, Vector2(TexBg[0].Width / 2, TexBg[0].Height / 2), Vector2(.67f, .6f), SpriteEffects.None, 1);
            spriteBatch.Draw(TexBg[1], Vector2(45, 35), null, Color.White, 0, Vector2(TexBg[1].Width / 2, TexBg[1].Height / 2), 0.7f, SpriteEffects.None, 1);
            spriteBatch.DrawString(screenManager.MyGameFont, "Score : " + GoScore, Vector2(140, 20), Color.Red, 0, screenManager.MyGameFont.MeasureString("Score:") / 2, .3f, SpriteEffects.None, 1);

            BitmapFontExtensions.DrawString(spriteBatch, Bitmap_Font, "Level", Vector2(19, 4), Color.White, 0, Vector2(0, 0), .3f, SpriteEffects.None, 0);
            BitmapFontExtensions.DrawString(spriteBatch, Bitmap_Font, LevelNo.ToString(), Vector2(45, 45), Color.White, 0, screenManager.MyGameFont.MeasureString(LevelNo.ToString()) / 2, .4f, SpriteEffects.None, 1);
            
            // The ad icon and its caption replace the pause icon at almost the same spot whenever
            // a video ad is available.
            if (screenManager.Is_Any_Video_Ad_Available())
            {
                
                spriteBatch.Draw(Ads, Vector2 (430,30), null, Color.White, 0, Vector2(Ads.Width, Ads.Height) / 2, .45f, SpriteEffects.None, 1);
                spriteBatch.DrawString(gameFont, "  Free\n Coins", Vector2(410, 50), Color.Red, 0, Vector2(0,0), 0.2f, SpriteEffects.None, 0);
            }
            else
            {
                spriteBatch.Draw(pause, Vector2(430, 40), null, Color.White, 0, Vector2(pause.Width, pause.Height) / 2, .75f, SpriteEffects.None, 1);
            }

            DrawTarget(Vector2(270, 25), 0, .15f, 0);
            // Shows how many fish remain while the count is positive. Once every fish is free, or
            // the count goes below zero, a tick is drawn instead.
            if (TotalFishToRescue - TotalFishFree > 0)
                spriteBatch.DrawString(screenManager.MyGameFont, " X" + (TotalFishToRescue - TotalFishFree), Vector2(290, 15), Color.Black, 0, Vector2(0, 0), .3f, SpriteEffects.None, 0);
            else
                spriteBatch.Draw(tick, Vector2(305, 23), null, Color.White, 0, Vector2(tick.Width/2, tick.Height/2), .6f, SpriteEffects.None, 0);

            DrawProgressBar();
            // Restarts the batch under the game camera. Encouragement images and whatever the
            // caller draws afterwards use world coordinates, and the caller still owns the final
            // End.
            spriteBatch.End();
            spriteBatch.Begin(transformMatrix: screenManager._GameCamera.View);
            #region Encourage_MSG
            for (int i = 0; i < ListEncourage.Count; i++)
            {
                // Each image takes its alpha from EnColor and grows with its tween's X location. A
                // Location.X of 0.5 draws it at 1.5 times its size.
                spriteBatch.Draw(Encourage[ListEncourage[i].EnType], ConvertUnits.ToDisplayUnits(ListEncourage[i].EnPos), null, Color.White * ListEncourage[i].EnColor, 0,
               Vector2(Encourage[ListEncourage[i].EnType].Width, Encourage[ListEncourage[i].EnType].Height) / 2, 1 + ListEncourage[i].EnObj.Location.X, SpriteEffects.None, 1);
            }
            #endregion
        }
        /// <summary>
        /// Draws the same HUD items as DrawGameInfo at fixed world positions in physics units. It
        /// never touches the batch, so it relies on the transform the caller began.
        /// </summary>
        private void DrawGameInfoInWorld()
        {
            spriteBatch.Draw(TexBg[0], ConvertUnits.ToDisplayUnits(Vector2(0, -10.6f)), null, Color.White, 0, Vector2(TexBg[0].Width / 2, TexBg[0].Height / 2), 1.6f, SpriteEffects.FlipHorizontally, 1);
            spriteBatch.Draw(TexBg[0], ConvertUnits.ToDisplayUnits(Vector2(0, -8.7f)), null, Color.White, 0, Vector2(TexBg[0].Width / 2, TexBg[0].Height / 2), 1.6f, SpriteEffects.None, 1);

            // The badge's X follows screenManager.W, at one tenth of it in physics units, offset
            // by 5.
            spriteBatch.Draw(TexBg[1], ConvertUnits.ToDisplayUnits(Vector2(-5 + screenManager.W / 10f, -10.5f)), null, Color.White, 0, Vector2(TexBg[1].Width / 2, TexBg[1].Height / 2), 1.5f, SpriteEffects.FlipHorizontally, 1);
            spriteBatch.Draw(TexBg[1], ConvertUnits.ToDisplayUnits(Vector2(-5 + screenManager.W / 10f, -8.7f)), null, Color.White, 0, Vector2(TexBg[1].Width / 2, TexBg[1].Height / 2), 1.5f, SpriteEffects.None, 1);
            spriteBatch.DrawString(screenManager.MyGameFont, "Level", ConvertUnits.ToDisplayUnits(Vector2(-5.7f, -9.4f)), Color.Yellow);
            spriteBatch.DrawString(screenManager.MyGameFont, LevelNo.ToString(), ConvertUnits.ToDisplayUnits(Vector2(-5, -8.4f)), Color.Yellow, 0, screenManager.MyGameFont.MeasureString(LevelNo.ToString()) / 2, 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(screenManager.MyGameFont, "Score : " + GoScore, ConvertUnits.ToDisplayUnits(Vector2(-2, -9.5f)), Color.Red, 0, screenManager.MyGameFont.MeasureString("Score:") / 2, 1, SpriteEffects.None, 1);

            DrawBubbleAt(51, ConvertUnits.ToDisplayUnits(Vector2(3.8f, -8.9f)), 0, 1, 0);
            // Unlike DrawGameInfo, nothing is drawn once no fish remain.
            if (TotalFishToRescue - TotalFishFree > 0)
                spriteBatch.DrawString(screenManager.MyGameFont, " X " + (TotalFishToRescue - TotalFishFree), ConvertUnits.ToDisplayUnits(Vector2(4.2f, -9.2f)), Color.Black);

            DrawProgressBar();

            #region Encourage_MSG
            for (int i = 0; i < ListEncourage.Count; i++)
            {
                spriteBatch.Draw(Encourage[ListEncourage[i].EnType], ConvertUnits.ToDisplayUnits(ListEncourage[i].EnPos), null, Color.White * ListEncourage[i].EnColor, 0,
               Vector2(Encourage[ListEncourage[i].EnType].Width, Encourage[ListEncourage[i].EnType].Height) / 2, 1 + ListEncourage[i].EnObj.Location.X, SpriteEffects.None, 1);
            }
            #endregion
        }
        private void DrawProgressBar()
        {
            float fillWidth = 0;
            // fillWidth is the filled width in texture pixels, capped at 600. With Star3 = 3000 and
            // GoScore = 1500 it is 300, the half-way point. A Star3 of zero divides by zero.
            fillWidth = (GoScore / Star3) * 600;

            if (GoScore > Star3)
                fillWidth = 600;

            spriteBatch.Draw(StarProg[0], Vector2(400 - 160, 150 - 85), null, Color.White, 0, Vector2(StarProg[0].Width, StarProg[0].Height) / 2, 0.42f, SpriteEffects.None, 1);
            // The source rectangle crops the fill texture to fillWidth pixels from its left edge.
            // Its origin is on the left edge, so the bar grows rightward from x 114.
            spriteBatch.Draw(StarProg[1], Vector2(114, 150 - 85), new Rectangle(0, 0, (int)fillWidth, StarProg[1].Height), Color.White, 0, Vector2(0, StarProg[0].Height) / 2, 0.42f, SpriteEffects.None, 1);

            // The fill caps only when GoScore is above Star3, but a star shows as reached
            // (StarProg[3]) once GoScore equals its threshold. With Star1 = 1000, Star2 = 2000,
            // Star3 = 3000 and GoScore = 2000, the first two stars are lit and the third is not.
            if (GoScore < Star3)
            {
                // The stars sit at fixed x positions: 233 for Star1, 293 for Star2, 353 for Star3.
                spriteBatch.Draw(StarProg[2], Vector2(353, 150 - 85), null, Color.White, 0, Vector2(0, StarProg[2].Height / 2), 0.4f, SpriteEffects.None, 1);
            }
            else
            {
                spriteBatch.Draw(StarProg[3], Vector2(353, 150 - 85), null, Color.White, 0, Vector2(0, StarProg[3].Height / 2), 0.4f, SpriteEffects.None, 1);
            }
            if (GoScore < Star2)
            {
                spriteBatch.Draw(StarProg[2], Vector2(293, 150 - 85), null, Color.White, 0, Vector2(0, StarProg[2].Height / 2), 0.4f, SpriteEffects.None, 1);
            }
            else
            {
                spriteBatch.Draw(StarProg[3], Vector2(293, 150 - 85), null, Color.White, 0, Vector2(0, StarProg[3].Height / 2), 0.4f, SpriteEffects.None, 1);
            }
            if (GoScore < Star1)
            {
                spriteBatch.Draw(StarProg[2], Vector2(233, 150 - 85), null, Color.White, 0, Vector2(0, StarProg[2].Height / 2), 0.4f, SpriteEffects.None, 1);
            }
            else
            {
                spriteBatch.Draw(StarProg[3], Vector2(233, 150 - 85), null, Color.White, 0, Vector2(0, StarProg[3].Height / 2), 0.4f, SpriteEffects.None, 1);
            }
        }
        private void DrawProgressBarInWorld()
        {
            float fillWidth = 0;
            // This is the same fill width as in DrawProgressBar, with the same divide-by-zero edge.
            fillWidth = (GoScore / Star3) * 600;

            if (GoScore > Star3)
                fillWidth = 600;

            // b moves the frame, the fill and all three markers down together, so changing it
            // moves the whole bar as one.
            float b = .3f;
            spriteBatch.Draw(StarProg[0], ConvertUnits.ToDisplayUnits(Vector2(0, -8.8f + b)), null, Color.White, 0, Vector2(StarProg[0].Width, StarProg[0].Height) / 2, 1, SpriteEffects.None, 1);
            // The fill starts at x = -3 and the markers at -3.2, both with left-edge origins.
            spriteBatch.Draw(StarProg[1], ConvertUnits.ToDisplayUnits(Vector2(-3, -8.8f + b)), new Rectangle(0, 0, (int)fillWidth, StarProg[1].Height), Color.White, 0, Vector2(0, StarProg[0].Height) / 2, 1, SpriteEffects.None, 1);

            // Each star marker is placed along the bar by its share of the top score
            Vector2 star3Pos = ConvertUnits.ToDisplayUnits(Vector2(-3.2f + (Star3 / Star3) * 6, -8.8f + b));
            // For any nonzero Star3 the top marker lands at x = 2.8 (-3.2 + 6). The lower markers
            // sit in proportion to their threshold's share of Star3.
            Vector2 star2Pos = ConvertUnits.ToDisplayUnits(Vector2(-3.2f + (Star2 / Star3) * 6, -8.8f + b));
            Vector2 star1Pos = ConvertUnits.ToDisplayUnits(Vector2(-3.2f + (Star1 / Star3) * 6, -8.8f + b));

            // Markers switch to the reached texture at GoScore equal to the threshold, matching
            // DrawProgressBar.
            Texture2D star3Tex = GoScore < Star3 ? StarProg[2] : StarProg[3];
            spriteBatch.Draw(star3Tex, star3Pos, null, Color.White, 0, Vector2(0, star3Tex.Height / 2), 1, SpriteEffects.None, 1);

            Texture2D star2Tex = GoScore < Star2 ? StarProg[2] : StarProg[3];
            spriteBatch.Draw(star2Tex, star2Pos, null, Color.White, 0, Vector2(0, star2Tex.Height / 2), 1, SpriteEffects.None, 1);

            Texture2D star1Tex = GoScore < Star1 ? StarProg[2] : StarProg[3];
            spriteBatch.Draw(star1Tex, star1Pos, null, Color.White, 0, Vector2(0, star1Tex.Height / 2), 1, SpriteEffects.None, 1);
        }
        /// <summary>
        /// Draws Num from the TexNum digit textures around LPos, which is in physics units. Num
        /// must be non-negative; values of 10000 and above draw nothing. Every digit's layout uses
        /// TexNum[0]'s size, so all digit textures are assumed to share it.
        /// </summary>
        private void DrawNumber(int Num, Vector2 LPos, float LScale)
        {
            // A single digit is centred on LPos.
            if (Num < 10)
                spriteBatch.Draw(TexNum[Num], ConvertUnits.ToDisplayUnits(LPos), null, Color.White, 0, Vector2(TexNum[0].Width, TexNum[0].Height) / 2, LScale, SpriteEffects.None, 1);
            else if (Num < 100)
            {
                // Two-digit numbers draw the tens just left of LPos and the ones just right of it.
                spriteBatch.Draw(TexNum[Num / 10], ConvertUnits.ToDisplayUnits(LPos), null, Color.White, 0, LScale *
                    Vector2(TexNum[0].Width, TexNum[0].Height / 2), LScale, SpriteEffects.None, 1);
                // The ones digit has a left-edge origin, so it starts at LPos.
                spriteBatch.Draw(TexNum[Num % 10], ConvertUnits.ToDisplayUnits(LPos), null, Color.White, 0, LScale *
                   Vector2(0, TexNum[0].Height / 2), LScale, SpriteEffects.None, 1);
            }
            else if (Num < 1000)
            {
                // Three digits: 375 draws 3, 7 and 5. The origins multiplied by LScale put the
                // hundreds left of centre, the tens centred and the ones right of centre.
                spriteBatch.Draw(TexNum[Num / 100], ConvertUnits.ToDisplayUnits(LPos), null, Color.White, 0, LScale *
                    Vector2((TexNum[0].Width / 2) * 1.5f, TexNum[0].Height / 2), LScale, SpriteEffects.None, 1);
                spriteBatch.Draw(TexNum[(Num / 10) % 10], ConvertUnits.ToDisplayUnits(LPos), null, Color.White, 0, LScale *
                    Vector2(TexNum[0].Width / 2, TexNum[0].Height / 2), LScale, SpriteEffects.None, 1);
                spriteBatch.Draw(TexNum[Num % 10], ConvertUnits.ToDisplayUnits(LPos), null, Color.White, 0, LScale *
                    Vector2(-(TexNum[0].Width / 2) * 1.5f, TexNum[0].Height / 2), LScale, SpriteEffects.None, 1);
            }
            else if (Num < 10000)
            {
                // Four digits split by division and remainder: 4827 gives 4827/1000 = 4, 827/100 =
                // 8, 27/10 = 2 and 7.
                spriteBatch.Draw(TexNum[Num / 1000], ConvertUnits.ToDisplayUnits(LPos), null, Color.White, 0, LScale *
                    Vector2(TexNum[0].Width * 2, TexNum[0].Height / 2), LScale, SpriteEffects.None, 1);
                // The origins of 2, 1, -1 and -2 widths put the first two digits left of LPos and
                // the last two right of it, so no digit is centred.
                spriteBatch.Draw(TexNum[(Num % 1000) / 100], ConvertUnits.ToDisplayUnits(LPos), null, Color.White, 0, LScale *
                    Vector2(TexNum[0].Width * 1, TexNum[0].Height / 2), LScale, SpriteEffects.None, 1);
                spriteBatch.Draw(TexNum[(Num % 100) / 10], ConvertUnits.ToDisplayUnits(LPos), null, Color.White, 0, LScale *
                    Vector2(-TexNum[0].Width * 1, TexNum[0].Height / 2), LScale, SpriteEffects.None, 1);
                spriteBatch.Draw(TexNum[(Num % 10) / 1], ConvertUnits.ToDisplayUnits(LPos), null, Color.White, 0, LScale *
                     Vector2(-TexNum[0].Width * 2, TexNum[0].Height / 2), LScale, SpriteEffects.None, 1);
            }
        }



        #endregion
    }
}
