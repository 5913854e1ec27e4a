/*
 * Turns integer draw codes into sprite draws, and loads the stage grid for GamePlay. DrawBubbleAt
 * is the hub. One switch picks a texture, frame, origin, tint and scale for each code, and several
 * codes pass on to another code by calling it again. Animated frames come from counters such as
 * CounterSpark, CounterEle, CounterHole, CounterScale and fishCount, which are read here but never
 * advanced. DrawLayerBack and DrawPotAndDisjoint feed it physics bodies converted to display
 * units, DrawScore paints a two-layer bar, and the Vector2, Point and Rectangle helpers each
 * refill one shared field and return it. copyArray replaces the static virtualArray with a padded
 * copy of a stage table and reads that table's last row as level settings.
 */
using System;
using System.Linq;
using FarseerPhysics;
using FarseerPhysics.Common.Decomposition;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;

namespace XNABubbleShoot
{
    public partial class GamePlay: GameScreen
    {
        /// <summary>
        /// Draws one sprite centred at LPos for the code LColo; a code with no case draws nothing.
        /// Counter plays two roles. For code 6 and the fish codes it is a flag, where 0 adds an
        /// overlay. For 101, 103 to 106, 110, 111, 113 and 201 to 203 it is an index or frame
        /// source, so it must be in range there. Every draw goes through spriteBatch, so the call
        /// must come between its Begin and End.
        /// </summary>
        private void DrawBubbleAt(int LColo, Vector2 LPos, float LRot, float LScale, int Counter = 0)
        {

            // LocColo is a field, so each call, nested ones included, resets it to white before
            // drawing; some cases scale it to fade the sprite.
            LocColo = Color.White ;

             switch(LColo)
                {
                    case 0:
                        // Codes 0 to 5 map straight to TexBall at the same index. The origin uses
                        // Height for both axes, which centres a square texture.
                        spriteBatch.Draw(TexBall[LColo], LPos, null, LocColo, LRot, Vector2(TexBall[LColo].Height,TexBall[LColo].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 1:
                        spriteBatch.Draw(TexBall[LColo], LPos, null, LocColo, LRot, Vector2(TexBall[LColo].Height,TexBall[LColo].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 2:
                        spriteBatch.Draw(TexBall[LColo], LPos, null, LocColo, LRot, Vector2(TexBall[LColo].Height,TexBall[LColo].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 3:
                        spriteBatch.Draw(TexBall[LColo], LPos, null, LocColo, LRot, Vector2(TexBall[LColo].Height,TexBall[LColo].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 4:
                        spriteBatch.Draw(TexBall[LColo], LPos, null, LocColo, LRot, Vector2(TexBall[LColo].Height,TexBall[LColo].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 5:
                        spriteBatch.Draw(TexBall[LColo], LPos, null, LocColo, LRot, Vector2(TexBall[LColo].Height,TexBall[LColo].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 6: // Bubble Electric:

                        // Counter 0 draws a smaller TexBall[21] core at LScale − 0.4, then draws
                        // code 19 on top through a nested call. Any other Counter draws TexBall[6]
                        // alone.
                        if (Counter == 0)
                        {
                            spriteBatch.Draw(TexBall[21], LPos, null, LocColo, LRot, Vector2(TexBall[21].Height, TexBall[21].Height) / 2, LScale - 0.4f, SpriteEffects.None, 1);
                            DrawBubbleAt(19, LPos, 0, LScale);
                        }
                        else
                            spriteBatch.Draw(TexBall[LColo], LPos, null, LocColo, LRot, Vector2(TexBall[LColo].Height, TexBall[LColo].Height) / 2, LScale, SpriteEffects.None, 1);

                        break;
                    case (int)AllCommans.BallName.EmptyShell:
                        spriteBatch.Draw(TexBall[13], LPos, null, LocColo, LRot, Vector2(TexBall[LColo].Height, TexBall[LColo].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 10:
                        // Codes 10 to 14 index TexBallColor from 0 (code 12 → TexBallColor[2]) and
                        // draw 0.8 larger than LScale.
                        spriteBatch.Draw(TexBallColor[LColo - 10], LPos, null, LocColo, LRot, Vector2(TexBallColor[LColo - 10].Height, TexBallColor[LColo - 10].Height) / 2, LScale + 0.8f, SpriteEffects.None, 1);
                        break;
                    case 11:
                        spriteBatch.Draw(TexBallColor[LColo - 10], LPos, null, LocColo, LRot, Vector2(TexBallColor[LColo - 10].Height, TexBallColor[LColo - 10].Height) / 2, LScale + 0.8f, SpriteEffects.None, 1);
                        break;
                    case 12:
                        spriteBatch.Draw(TexBallColor[LColo - 10], LPos, null, LocColo, LRot, Vector2(TexBallColor[LColo - 10].Height, TexBallColor[LColo - 10].Height) / 2, LScale + 0.8f, SpriteEffects.None, 1);
                        break;
                    case 13:
                        spriteBatch.Draw(TexBallColor[LColo - 10], LPos, null, LocColo, LRot, Vector2(TexBallColor[LColo - 10].Height, TexBallColor[LColo - 10].Height) / 2, LScale + 0.8f, SpriteEffects.None, 1);
                        break;
                    case 14:
                        spriteBatch.Draw(TexBallColor[LColo - 10], LPos, null, LocColo, LRot, Vector2(TexBallColor[LColo - 10].Height, TexBallColor[LColo - 10].Height) / 2, LScale + 0.8f, SpriteEffects.None,1);
                        break;
                    case 39:
                        // Rotation is fixed at 0 here, so LRot has no effect on code 39.
                        spriteBatch.Draw(TexPower[8], LPos, null, LocColo, 0, Vector2(TexPower[3].Width / 2, TexPower[3].Height / 2), LScale + 0.3f, SpriteEffects.None, 1);
                        break;
                    case 17:
                        // Scale is fixed at 1.3, so LScale has no effect on code 17.
                        spriteBatch.Draw(TexPower[9], LPos, null, LocColo, LRot, Vector2(TexPower[4].Width, TexPower[4].Height) / 2, 1.3f, SpriteEffects.None, 1);
                        break;
                    case 18:
                        // Uses the full TexBall[14] as its source rectangle, centred by width and
                        // height, at 0.2 above LScale.
                        spriteBatch.Draw(TexBall[14], LPos, Rectangle(0, 0, TexBall[14].Width, TexBall[14].Height), LocColo, LRot, Vector2(TexBall[14].Width / 2, TexBall[14].Height / 2), LScale + 0.2f, SpriteEffects.None, 1);
                        break;
                    case 19:
                        spriteBatch.Draw(TexBall[27], LPos, null, LocColo, LRot, Vector2(TexBall[27].Height, TexBall[27].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 20:
                        spriteBatch.Draw(TexBallColor[6], LPos, null, LocColo, LRot, Vector2(TexBallColor[6].Height, TexBallColor[6].Height) / 2, LScale, SpriteEffects.None, 1);
                        // The two sparks are added only while _MapMove.Location.Y is 0. Index 1 is
                        // drawn before index 0, so spark 0 lands on top. Each goes through code
                        // 110 at an offset from LPos, with its Img as the TexSpark frame.
                        if (_MapMove.Location.Y == 0)
                        {
                            
                            if (ListSpark.Count > 1)
                            {

                                DrawBubbleAt(110, LPos + ListSpark[1].Coordinate, 1, 1, ListSpark[1].Img);
                            }
                            if (ListSpark.Count > 0)
                            {
                                DrawBubbleAt(110, LPos + ListSpark[0].Coordinate, 1, 1, ListSpark[0].Img);
                            }

                        }
                            break;
                    case 21:
                        // Code 21 uses TexBallColor[5] and code 20 uses TexBallColor[6], both past
                        // the five entries that codes 10 to 14 use.
                        spriteBatch.Draw(TexBallColor[5], LPos, null, LocColo, LRot, Vector2(TexBallColor[5].Height, TexBallColor[5].Height) / 2, LScale + 0.8f, SpriteEffects.None, 1);
                        break;
                    case 22:
                        spriteBatch.Draw(TexBall[12], LPos, null, LocColo, LRot, Vector2(TexBall[12].Height, TexBall[12].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 23:
                        // The ElectricBall frame advances every two ticks of CounterEle
                        // (CounterEle 7 → frame 3). The fixed 50×50 origin centres a 100-pixel
                        // frame.
                        spriteBatch.Draw(ElectricBall[CounterEle / 2], LPos, null, LocColo, LRot, Vector2(100, 100) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 24:
                        spriteBatch.Draw(TexBall[25], LPos, null, LocColo, LRot, Vector2(TexBall[25].Height, TexBall[25].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case (int)AllCommans.BallName.Fire:
                        // The index goes 20→0→20 over each 40 ticks of CounterSpark, then is
                        // divided by 6, giving frames 0–3. TexOct needs at least 4 entries.
                        spriteBatch.Draw(TexOct[(Math.Abs(CounterSpark % 40 - 20)) / 6], LPos, null, LocColo, 0, Vector2(TexOct[0].Height, TexOct[0].Height) / 2, 1, SpriteEffects.None, 1);
                        break;
                    case (int)AllCommans.BallName.GearBall:
                        spriteBatch.Draw(TexBall[8], LPos, null, LocColo, LRot, Vector2(TexBall[8].Height, TexBall[8].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 27:
                        // Tint and scale pulse with the distance of CounterEle from 8. CounterEle
                        // 8 gives tint 0.5 and scale 0.8, and CounterEle 0 or 16 gives 0.9 and
                        // 1.2. Rotation follows CounterHole in degrees, and LScale is not used.
                        spriteBatch.Draw(TexBall[10], LPos, null, LocColo * (0.5f + (Math.Abs(CounterEle - 8) / 20f)), MathHelper.ToRadians(CounterHole), Vector2(TexBall[8].Height, TexBall[8].Height) / 2, 0.8f + (Math.Abs(CounterEle - 8) / 20f), SpriteEffects.None, 1);
                        break;
                    case 28:
                        // GermNor changes frame every 51 ticks of CounterHole, so 0–50 shows frame
                        // 0 and 51–101 shows frame 1. The array must reach index CounterHole / 51.
                        spriteBatch.Draw(GermNor[CounterHole / 51], LPos, null, LocColo, LRot, Vector2(GermNor[0].Height, GermNor[0].Height) / 2, LScale + 0.2f, SpriteEffects.None, 1);
                        break;
                    case 29:
                    // The frame key is CounterSpark % 6 as text, "0" to "5", looked up in _sprites
                    // for the source rectangle and centre. The sheet turns 3 degrees per tick, and
                    // TexBall[6] is laid over it at half tint.
                    spriteBatch.Draw(FireRot, LPos, Rectangle(_sprites[Convert.ToString(CounterSpark % 6)]._source.X, _sprites[Convert.ToString(CounterSpark % 6)]._source.Y, _sprites[Convert.ToString(CounterSpark % 6)]._source.Width, _sprites[Convert.ToString(CounterSpark % 6)]._source.Height), LocColo, MathHelper.ToRadians(3 * CounterSpark), _sprites[Convert.ToString(CounterSpark % 6)].center, 1, SpriteEffects.None, 1);
                    spriteBatch.Draw(TexBall[6], LPos, null, LocColo*0.5f, LRot, Vector2(TexBall[6].Height, TexBall[6].Height) / 2, 1, SpriteEffects.None, 1);
                    break;
                    case 30:
                    // With d = |CounterScale − 50| the scale is (1 − d/400, 1 + d/400), so
                    // CounterScale 50 gives (1, 1) and 0 or 100 gives (0.875, 1.125). LScale is
                    // ignored.
                    spriteBatch.Draw(TexBall[9], LPos, null, LocColo, LRot, Vector2(TexBall[0].Height, TexBall[0].Height) / 2, Vector2(1f - (Math.Abs(CounterScale - 50) / 400f) , 1f + (Math.Abs(CounterScale - 50) / 400f)) , SpriteEffects.None, 1);
                    break;
                    case 31:
                                // Codes 31 to 36 all draw as code 30.
                                DrawBubbleAt(30, LPos, LRot, LScale);
                                break;
                    case 32:DrawBubbleAt(30, LPos, LRot, LScale);
                                break;
                    case 33:DrawBubbleAt(30, LPos, LRot, LScale);
                                break;
                    case 34:DrawBubbleAt(30, LPos, LRot, LScale);
                                break;
                    case 35:DrawBubbleAt(30, LPos, LRot, LScale);
                                break;
                    case 36:DrawBubbleAt(30, LPos, LRot, LScale);
                                break;
                    case 40:
                                // With d = |CounterScale − 50| the scale is (0.8 + d/200, 1 −
                                // d/200). CounterScale 50 gives (0.8, 1), and 0 or 100 gives
                                // (1.05, 0.75). Codes 41 to 46 draw as this code.
                                spriteBatch.Draw(TexBall[7], LPos, null, LocColo , LRot, Vector2(TexBall[0].Height, TexBall[0].Height) / 2, Vector2(0.8f + (Math.Abs(CounterScale - 50) / 200f), 1f - (Math.Abs(CounterScale - 50) / 200f)), SpriteEffects.None, 1);
                                break;
                    case 41:DrawBubbleAt(40, LPos, LRot, LScale);
                                break;
                    case 42:DrawBubbleAt(40, LPos, LRot, LScale);
                                break;
                    case 43:DrawBubbleAt(40, LPos, LRot, LScale);
                                break;
                    case 44:DrawBubbleAt(40, LPos, LRot, LScale);
                                break;
                    case 45:DrawBubbleAt(40, LPos, LRot, LScale);
                                break;
                    case 46:DrawBubbleAt(40, LPos, LRot, LScale);
                                break;
                    case (int)AllCommans.BallName.Bird1:// Farxifisk
                    // FishFrame holds 62 frames per fish. This fish uses 0–61, and the next two
                    // cases add 62 and 124, so FishFrame needs 186 entries. fishCount 70 picks
                    // frame 8. Counter 0 adds the code-54 overlay on top.
                    spriteBatch.Draw(Fish[0], LPos, Rectangle(FishFrame[fishCount%62]._source.X,FishFrame[fishCount%62]._source.Y,FishFrame[fishCount%62]._source.Width,FishFrame[fishCount%62]._source.Height), LocColo, LRot, FishFrame[fishCount%62].center, LScale - 0.7f, SpriteEffects.None, 1);
                                if (Counter == 0)
                                {
                                    DrawBubbleAt(54, LPos, 0, LScale);
                                }
                                break;
                    case 51: // Golden Spark Fish
                    // Same as above with Fish[1], frames 62–123, and 0.6 taken off LScale.
                    spriteBatch.Draw(Fish[1], LPos, Rectangle(FishFrame[(fishCount%62) + 62]._source.X,FishFrame[(fishCount%62) + 62]._source.Y,FishFrame[(fishCount%62) + 62]._source.Width,FishFrame[(fishCount%62) + 62]._source.Height), LocColo, LRot, FishFrame[(fishCount%62) + 62].center, LScale - 0.6f, SpriteEffects.None, 1);
                                if (Counter == 0)
                                {
                                    DrawBubbleAt(54, LPos, 0, LScale);
                                }
                                break;
                    case 52:// Electric Fish
                    // Fish[2] uses frames 124–185 and takes only 0.2 off LScale.
                    spriteBatch.Draw(Fish[2], LPos, Rectangle(FishFrame[(fishCount%62) + 124]._source.X,FishFrame[(fishCount%62) + 124]._source.Y,FishFrame[(fishCount%62) + 124]._source.Width,FishFrame[(fishCount%62) + 124]._source.Height), LocColo, LRot, FishFrame[(fishCount%62) + 124].center, LScale - 0.2f, SpriteEffects.None, 1);
                                if (Counter == 0)
                                {
                                    DrawBubbleAt(54, LPos, 0, LScale);
                                }
                                break;
                    case 54:// Bắn ra khí Fish
                    // The overlay for the fish codes is TexBall[27] at 0.8 tint with no rotation;
                    // code 19 draws the same texture at full tint.
                    spriteBatch.Draw(TexBall[27], LPos, null, LocColo*0.8f, MathHelper.ToRadians(0), Vector2(TexBall[27].Height, TexBall[27].Height) / 2, LScale , SpriteEffects.None, 1);
                                
                                break;
                    case 90: // wrap tron
                             // Codes 90–95 draw the plain codes 0–5 with the code-96 wrap on top.
                             DrawBubbleAt(LColo-90, LPos, LRot, 1, 0);
                             DrawBubbleAt(96, LPos, LRot, 1, 0); break;
                    case 91: 
                                DrawBubbleAt(LColo-90, LPos, LRot, 1, 0);
                             DrawBubbleAt(96, LPos, LRot, 1, 0); break;
                    case 92: DrawBubbleAt(LColo-90, LPos, LRot, 1, 0);
                             DrawBubbleAt(96, LPos, LRot, 1, 0); break;
                    case 93: DrawBubbleAt(LColo-90, LPos, LRot, 1, 0);
                             DrawBubbleAt(96, LPos, LRot, 1, 0); break;
                    case 94: DrawBubbleAt(LColo-90, LPos, LRot, 1, 0);
                             DrawBubbleAt(96, LPos, LRot, 1, 0); break;
                    case 95: DrawBubbleAt(LColo-90, LPos, LRot, 1, 0);
                             DrawBubbleAt(96, LPos, LRot, 1, 0); break;
                    case 96:
                            // The wrap is always drawn at 0.85, whatever LScale is.
                            spriteBatch.Draw(TexBall[11], LPos, null, LocColo, LRot, Vector2(TexBall[11].Height, TexBall[11].Height) / 2, 0.85f, SpriteEffects.None, 1);
                    break;
                    case 103:
                        // The Germ frame is Counter / 3 (Counter 7 → frame 2). The origin is a
                        // fixed 50×50, and the sprite is stretched to 1.1 by 1.3.
                        spriteBatch.Draw(Germ[Counter / 3], LPos, null, Color.White, LRot, Vector2(100, 100) / 2, Vector2(1.1f, 1.3f), SpriteEffects.None, 1);
                        break;
                    case 104:
                    // Counter picks the entry in ListAnimationBlast. An entry with Color 8 draws
                    // only if ChangeInScale holds its AnimationIndex. Any other Color draws only
                    // when it is a valid first index of TexBlast. The frame is the entry's Counter
                    // / TimeForEachFrame, so 7 and 3 give frame 2.
                    if(ListAnimationBlast[Counter].Color == 8 && !ChangeInScale.Contains(ListAnimationBlast[Counter].AnimationIndex)){}
                    else if(ListAnimationBlast[Counter].Color > -1 && ListAnimationBlast[Counter].Color < TexBlast.GetLength(0))
                    spriteBatch.Draw(TexBlast[ListAnimationBlast[Counter].Color,(ListAnimationBlast[Counter].Counter / ListAnimationBlast[Counter].TimeForEachFrame)], LPos, null, Color.White, LRot, Vector2(TexBlast[ListAnimationBlast[Counter].Color, (ListAnimationBlast[Counter].Counter / ListAnimationBlast[Counter].TimeForEachFrame)].Width, TexBlast[ListAnimationBlast[Counter].Color, (ListAnimationBlast[Counter].Counter / ListAnimationBlast[Counter].TimeForEachFrame)].Height) /2, LScale, SpriteEffects.None, 1);
                        break;
                    case 105:
                        // The frame advances every two ticks of the entry's Counter. The origin is
                        // taken from GermBlast[0], so all frames are centred by its size.
                        spriteBatch.Draw(GermBlast[ListAnimationGermBlast[Counter].Counter / 2], LPos, null, Color.White, LRot, Vector2(GermBlast[0].Width, GermBlast[0].Height) / 2, LScale , SpriteEffects.None, 1);
                        break;
                    case 106:
                        // Here the entry's Counter is the TexBlast frame directly, with no
                        // division, and the origin comes from TexBlast[0,0].
                        spriteBatch.Draw(TexBlast[ListAnimationFireBlast[Counter].Color,ListAnimationFireBlast[Counter].Counter], LPos, null, Color.White, LRot, Vector2(TexBlast[0,0].Height,TexBlast[0,0].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 101:
                        // Counter selects the shell texture; scale is fixed at 0.85.
                        spriteBatch.Draw(TexShell[Counter], LPos, null, Color.White, LRot, Vector2(TexShell[Counter].Height, TexShell[Counter].Height) / 2, 0.85f, SpriteEffects.None, 1);
                        break;
                    case 110:
                        // Alpha is |360 − CounterSpark| / 180, which is 1 at 180 or 540 and 0 at
                        // 360. Rotation is CounterSpark in degrees, scale is fixed at 1, and
                        // Counter picks the TexSpark image.
                        spriteBatch.Draw(TexSpark[Counter], LPos, null, Color.White * (Math.Abs(360 - CounterSpark) / 180f), MathHelper.ToRadians(CounterSpark), Vector2(TexSpark[0].Height, TexSpark[0].Height) / 2, 1, SpriteEffects.None, 1);
                        break;
                    case 111:
                        // The key joins the digit (Counter % 5) + 1 to a fixed prefix, so Counter
                        // 0–4 picks keys ending 1–5 and then repeats. The frame is turned 90
                        // degrees and drawn at double size.
                        spriteBatch.Draw(FireElectric, LPos, Rectangle(_sprites["flash_xiaochu000"+((Counter%5)+1)]._source.X,_sprites["flash_xiaochu000"+((Counter%5)+1)]._source.Y,_sprites["flash_xiaochu000"+((Counter%5)+1)]._source.Width,_sprites["flash_xiaochu000"+((Counter%5)+1)]._source.Height), Color.White, MathHelper.ToRadians(90), _sprites["flash_xiaochu000"+((Counter%5)+1)].center, 2, SpriteEffects.None, 1);
                        break;
                    case 118:
                        // While BubblePopped.Y is below 70, the bubble fills from the bottom.
                        // TexBall[17] hangs from its bottom centre, and TexBall[14] is cut to its
                        // lowest Y/70 share. With Y 35 and a 100-pixel texture, the source starts
                        // at row 50 and is 50 rows tall, with its origin at its bottom.
                        if (BubblePopped.Y < 70)
                        {
                            spriteBatch.Draw(TexBall[17], LPos, null, Color.White, LRot, Vector2(TexBall[17].Height / 2, TexBall[17].Height), LScale , SpriteEffects.None, 1);
                            spriteBatch.Draw(TexBall[14], LPos, Rectangle(0, TexBall[14].Height-(int)(TexBall[14].Height * (BubblePopped.Y/70f)), TexBall[14].Width,(int)(TexBall[14].Height * (BubblePopped.Y/70f))), Color.White, LRot, Vector2(TexBall[14].Height / 2, TexBall[14].Height*(BubblePopped.Y/70f)), LScale, SpriteEffects.None, 1);
                        }
                        else
                        {
                            // From 70 on, LPos is ignored. The rotating yellow TexBall[23] and
                            // TexBall[14] are drawn at PowerElectricShock, converted from physics
                            // units to pixels.
                            spriteBatch.Draw(TexBall[23], ConvertUnits.ToDisplayUnits(PowerElectricShock), null, Color.Yellow, MathHelper.ToRadians(CounterSpark), Vector2(TexBall[23].Width / 2, TexBall[23].Height / 2), 1, SpriteEffects.None, 1);
                            spriteBatch.Draw(TexBall[14], ConvertUnits.ToDisplayUnits(PowerElectricShock), Rectangle(0, 0, TexBall[14].Width, TexBall[14].Height), Color.White, LRot, Vector2(TexBall[14].Width / 2, TexBall[14].Height / 2), LScale, SpriteEffects.None, 1);
                        }
                        break;
                    case 113:
                        // Counter picks the half-ball texture, centred by width and height.
                        spriteBatch.Draw(TexHalfBall[Counter], LPos, null, Color.White, LRot, Vector2(TexHalfBall[Counter].Width, TexHalfBall[Counter].Height) / 2, LScale, SpriteEffects.None, 1);
                        break;
                    case 114:
                        spriteBatch.Draw(TexFire[4], LPos, null, Color.White, LRot, Vector2(TexFire[4].Width, TexFire[4].Height) / 2, 1, SpriteEffects.None, 1);
                        break;
                    case 201:
                        // For codes 201–203, Counter picks the entry in the matching animation
                        // list, and the frame is its Counter / TimeForEachFrame. Only code 201
                        // draws at 2.5 × LScale, and rotation is 0 for all three.
                        spriteBatch.Draw(TexBubbleBreak[ListAnimationBubbleBreak[Counter].Counter / ListAnimationBubbleBreak[Counter].TimeForEachFrame], LPos, null, Color.White, 0, Center(TexBubbleBreak[ListAnimationBubbleBreak[Counter].Counter / ListAnimationBubbleBreak[Counter].TimeForEachFrame]), LScale*2.5f , SpriteEffects.None, 1);
                        break;
                    case 202:
                        spriteBatch.Draw(TexBomb[ListAnimationBomb[Counter].Counter / ListAnimationBomb[Counter].TimeForEachFrame], LPos, null, Color.White, 0, Center(TexBomb[ListAnimationBomb[Counter].Counter / ListAnimationBomb[Counter].TimeForEachFrame]), LScale, SpriteEffects.None, 1);
                        break;
                    case 203:
                        spriteBatch.Draw(TexFillerBreak[ListAnimationFillerBreak[Counter].Counter / ListAnimationFillerBreak[Counter].TimeForEachFrame], LPos, null, Color.White, 0, Center(TexFillerBreak[ListAnimationFillerBreak[Counter].Counter / ListAnimationFillerBreak[Counter].TimeForEachFrame]), LScale, SpriteEffects.None, 1);
                        break;
                    case 204: // Bubble Hurt
                    // Alpha is |fishCount − 31| / 45, which is 0 at fishCount 31 and about 0.69 at
                    // 0 or 62.
                    spriteBatch.Draw(FireElectric, LPos, Rectangle(_sprites["flash0"]._source.X,_sprites["flash0"]._source.Y,_sprites["flash0"]._source.Width,_sprites["flash0"]._source.Height), Color.White *(Math.Abs(fishCount - 31) / 45f), MathHelper.ToRadians(90), _sprites["flash0"].center, 0.95f, SpriteEffects.None, 1);
                        break;
                 }
        }

        private Vector2 Center(Texture2D tex)
        {
            // Width and height are halved as integers before conversion, so a 101-pixel side gives
            // 50, not 50.5.
            return Vector2(tex.Width / 2, tex.Height / 2);
        }

        private void GetInfo(int Lb)
        {

        }

        private void DrawLayerBack()
        {

            // The pots and falling bodies are drawn in this back layer only while PotFront is
            // false.
            if (!PotFront)
            {
                
                DrawPotAndDisjoint();
            }

        }

        /// <summary>
        /// Draws, in display units, the sides of the pots (ListPot[2..], built from Pot; the walls
        /// ListPot[0..1] are drawn in DrawLayerWorld), the falling bodies at the size of their
        /// circles, with the colour kept in UserData, and the score popups.
        /// </summary>
        private void DrawPotAndDisjoint()
        {
            for (int i = 2; i < ListPot.Count; i++)
            {
                // Row i − 2 of Pot describes ListPot[i]. Columns 2 and 3 give the width and height
                // used for both the source rectangle and the centre, and column 4 gives the angle
                // in degrees. Pot must have at least ListPot.Count − 2 rows. The sides are drawn
                // at half alpha.
                spriteBatch.Draw(TexWall, ConvertUnits.ToDisplayUnits(ListPot[i].Position), Rectangle(0, 0, Pot[i - 2, 2], Pot[i - 2, 3]), Color.White * 0.5f, MathHelper.ToRadians(Pot[i - 2, 4]), Vector2(Pot[i - 2, 2], Pot[i - 2, 3]) / 2, 1.0f, SpriteEffects.None, 1);
            }
            for (int i = 0; i < ListDisjoint.Count; i++)
            {
                // UserData must be a Vector2; its X, cut to an int, is the draw code. Counter 0
                // means fish and code-6 bodies also get their overlays.
                DrawBubbleAt((int)((Vector2)ListDisjoint[i].UserData).X, ConvertUnits.ToDisplayUnits(ListDisjoint[i].Position), 0, 0.5f, 0);
            }
            for (int i = 0; i < ListScore.Count; i++)
            {
                // Each score is centred by half its measured string size and tinted by BubbleColor
                // at its Colo index.
                spriteBatch.DrawString(screenManager.MyGameFont, ListScore[i].Score.ToString(), ConvertUnits.ToDisplayUnits(ListScore[i].Pos), BubbleColor[ListScore[i].Colo], 0, screenManager.MyGameFont.MeasureString(ListScore[i].Score.ToString()) / 2, ListScore[i].Scale, SpriteEffects.None, 1);
            }
        }

        private void DrawScore()
        {

                    // The outer bar is 1000 × 50, centred at (0, −535).
                    spriteBatch.Draw(screenManager.blank,
                        Vector2(0,-535),
                        Rectangle(0, 0, 1000, 50),
                        Color.SkyBlue, 0f,
                        Vector2(1000, 50) / 2,
                        1f, 0, 1);
                    
                    // The inner 976 × 26 bar shares the centre, leaving a 12-pixel rim on every
                    // side: (1000 − 976) / 2 and (50 − 26) / 2. Both use layer depth 1, so which
                    // lies on top depends on the batch's sort mode; in call order this one comes
                    // second.
                    spriteBatch.Draw(screenManager.blank,
                        Vector2(0,-535),
                        Rectangle(0, 0, 976, 26),
                        Color.DeepSkyBlue, 0f,
                        Vector2(976, 26) / 2,
                        1f, 0, 1);
        }

        /// <summary>
        /// Inside this class, a call written Vector2(a, b) with no new reaches this method. It
        /// overwrites the vec field each time, but Vector2 is a struct, so the caller gets a copy
        /// and later calls leave earlier results unchanged.
        /// </summary>
        private Vector2 Vector2(int X, int Y)
        {
            vec.X = X;
            vec.Y = Y;
            return vec;
        }

        /// <summary>
        /// Same pattern as Vector2: the shared Pt field is refilled and returned by value.
        /// </summary>
        private Point Point(int p1, int p2)
        {
            Pt.X = p1;
            Pt.Y = p2;
            return Pt;
        }

        /// <summary>
        /// Refills the shared rec field and returns it by value, so a rectangle built earlier keeps
        /// its values after later calls.
        /// </summary>
        private Rectangle Rectangle(int X, int Y, int w, int h)
        {
            rec.X = X;
            rec.Y = Y;
            rec.Width = w;
            rec.Height = h;
            return rec;
        }

        /// <summary>
        /// Static, so all GamePlay instances share one grid, and copyArray replaces this starting
        /// array with a new one. This one has 16 rows of 10 cells, and its last two rows are all
        /// −1, the same padding copyArray writes.
        /// </summary>
        public static int[,] virtualArray = new int[,]
            {

{1, 2, -1, -1, -1, -1, -1, -1, -1, 1},
{-1, 3, 2, 3, 4, 5, 2, 3, 4, 5},
{1, 1, 5, 2, 3, 4, 5, 0, 1, 2},
{-1, -1, 2, 3, 4, 5, 0, 1, 2, 3},
{-1, -1, 5, -1, -1, -1, 5, 0, -1, 2},
{1, 1, 5, 2, 3, 4, 5, 0, 1, 2},
{-1, -1, 2, 3, 4, 5, 0, 1, 14, 3},
{-1, -1, 5, -1, -1, -1, 15, 0, -1, 2},
{1, 1, 5, 2, 3, 4, 5, 0, 13, 2},
{-1, -1, 2, 3, 4, 5, 0, 1, 12, 3},
{-1, 20, 5, -1, -1, -1, 5, 0, 11, 2},
{1, 1, 0, 2, 3, 14, 5, 0, 10, 2},
{-1, -1, 0, 23, 6, 6, 6, 1, 2, 3},
{-1, -1, 5, 6, 6, 6, 6, 0, -1, 2},
{-1, -1, -1, -1, -1, -1, -1, -1, -1, -1},
{-1, -1, -1, -1, -1, -1, -1, -1, -1, -1}
            };

        private void copyArray(int[,] Stage)
        {
            // The new grid has one row more than Stage. Rows up to Stage rows − 2 are copied, and
            // the last two rows are filled with −1: the row where Stage's settings row would fall,
            // and the extra one. A 15-row stage gives 16 rows, 14 of them copied. Stage needs at
            // least one row and eight columns for the settings reads below.
            virtualArray = new int[Stage.GetLength(0)+1, Stage.GetLength(1)];
            // The last row of Stage holds settings, not grid cells; columns 0–2 are Star1 to
            // Star3.
            Star1 = Stage[Stage.GetLength(0)-1, 0];
            Star2 = Stage[Stage.GetLength(0)-1, 1];
            Star3 = Stage[Stage.GetLength(0)-1, 2];
            // The stage's ball count in column 3 is taken only while MaxBall is under 100. From
            // 100 on, MaxBall becomes 20 and column 3 is ignored.
            if (MaxBall < 100)
            {
                MaxBall = Stage[Stage.GetLength(0)-1, 3];

            }
            else
                MaxBall = 20;
            Inventry = Stage[Stage.GetLength(0)-1, 4];
            // Inventry joins columns 4 and 5 as two decimal digits, so 2 and 5 give 25.
            Inventry = Inventry*10 + Stage[Stage.GetLength(0)-1, 5];
            // Columns 6 and 7 give Mode and MaxRand.
            Mode = Stage[Stage.GetLength(0)-1, 6];
            MaxRand = Stage[Stage.GetLength(0)-1, 7];
            for (int a = 0; a < virtualArray.GetLength(0); a++)
            {
                for (int b = 0; b < virtualArray.GetLength(1); b++)
                {
                    if (a < Stage.GetLength(0) - 1)
                    {

                        virtualArray[a, b] = Stage[a, b];
                    }
                    else
                        virtualArray[a, b] = -1;

                }
                
            }
        }

        /// <summary>
        /// Static and zero at start, so all GamePlay instances share these five counts.
        /// </summary>
        public static int[] PowerCount = new int[5];
    }

}
