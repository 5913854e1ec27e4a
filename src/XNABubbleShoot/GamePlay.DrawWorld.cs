/*
 * Draws the gameplay world layer each frame through spriteBatch: side walls, shot and moving
 * bubbles, the inventory, the grid of placed balls with their shells, effect animations, timers,
 * the followed path, sparks and freed birds. Positions are physics-space vectors turned into
 * pixels by ToDisplayUnits, and most grid-relative items add Map.Position first. The loops run in
 * a fixed order, and each later loop's sprites are submitted after the earlier ones. The method
 * never calls Begin or End, so its caller must open spriteBatch before calling it. Besides
 * drawing, it writes DisplayFrom, which records where the visible grid rows start.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using SoundEffect = Microsoft.Xna.Framework.Audio.SoundEffect;
using TweenAccesors;
using TweenEngine;
using FarseerPhysics;
using XNABubbleShoot;
using GameState = XNABubbleShoot.GameState;
using MonoGame;

namespace XNABubbleShoot
{
    public partial class GamePlay : GameScreen
    {
        void DrawLayerWorld()
        {
            // The guard tests ListInventory, but the body reads ListPot[0] and ListPot[1], so
            // ListPot must hold at least two entries whenever the inventory is non-empty. Each
            // wall is a 100x2000 slice centred on its pot at half opacity.
            if (ListInventory.Count > 0)
            {
                spriteBatch.Draw(TexWall, ListPot[0].Position.ToDisplayUnits(),
                    Rectangle(0, 0, 100, 2000), Color.White * 0.5f, 0, Vector2(100, 2000) / 2, 1.0f, SpriteEffects.None, 1);

                spriteBatch.Draw(TexWall, ListPot[1].Position.ToDisplayUnits(),
                    Rectangle(0, 0, 100, 2000), Color.White * 0.5f, 0, Vector2(100, 2000) / 2, 1.0f, SpriteEffects.None, 1);
            }
            // Shot balls are drawn at their physics body positions, with no map offset added.
            for (int b = 0; b < ListShootedBall.Count; b++)
            {
                DrawBubbleAt(ListShootedBall[b]._Colour, ListShootedBall[b]._Ball.Position.ToDisplayUnits(),
                    0, 1.0f, 0);
            }

            // ListVBall tween locations are already in world space, unlike the later tween loops
            // that add Map.Position.
            for (int b = 0; b < ListVBall.Count; b++)
            {
                DrawBubbleAt(ListVBall[b]._Colour, ListVBall[b]._tweenObj.Location.ToDisplayUnits(),
                    0, 1.0f, 0);
            }

            DrawInventory();

          // TexBall[15] is drawn centred 0.7 units above the map origin at scale 1.7, and it moves
          // with _MapMove.
          spriteBatch.Draw(TexBall[15], (Map.Position + Vector2(0, -0.7f) + _MapMove.Location).ToDisplayUnits(),
            null, Color.White, 0, Vector2(TexBall[15].Width / 2, TexBall[15].Height / 2), 1.7f, SpriteEffects.None, 1);


            // DisplayFrom is cleared each frame, and the grid loop below raises it past every row
            // it skips.
            DisplayFrom = 0;




            // Each grid ball's position combines the map origin, its slot offset, the map scroll
            // and its ReSet vector scaled by _CounterRes / 100. When _CounterRes is 100, the whole
            // ReSet vector is added.
            for (int x = 0; x < ListBall.Count; x++)
            {
                Vector2 _pos = Map.Position + ListBall[x].OffSet + ListBall[x].ReSet * (_CounterRes / 100) + _MapMove.Location;

                // Only balls whose Y lies strictly between -9 and 12 units are drawn. Any other
                // ball sends control to the row skip below.
                if (_pos.Y > -9 && _pos.Y < 12.0f)
                {
                    // Hidden balls and balls with a negative colour are passed over, but they
                    // still count as visible for the row skip.
                    if (ListBall[x].IsAppear && ListBall[x]._Colour > -1)
                    {

                        // ChangeInScale holds grid indices. The highlight is placed from
                        // Map.Position and OffSet only, so it ignores _MapMove and ReSet.
                        if (ChangeInScale.Contains(x))
                        {
                            spriteBatch.Draw(TexBall[20], (Map.Position + ListBall[x].OffSet).ToDisplayUnits(),
                                null, Color.White, 0, Center(TexBall[20]), 1.0f + 0.8f, SpriteEffects.None, 1);
                        }


                        // Rotation is stored in degrees. The base scale, 1.0 for colours with a
                        // new image and 1.3 otherwise, is divided by the ball's Scale, so a Scale
                        // of 2 gives 0.5 or 0.65.
                        if (GotNewImage(ListBall[x]._Colour))
                        {
                            DrawBubbleAt(ListBall[x]._Colour, (_pos).ToDisplayUnits(),
                        MathHelper.ToRadians(ListBall[x].Rotation), 1.0f / ListBall[x].Scale, 0);

                        }
                        else
                        {
                            DrawBubbleAt(ListBall[x]._Colour, (_pos).ToDisplayUnits(),
                        MathHelper.ToRadians(ListBall[x].Rotation), 1.3f / ListBall[x].Scale, 0);

                        }

                        // ShellState picks the frame of shell sprite 101: state 1 uses frame 0,
                        // states 2 and 4 use frame 1, and state 3 uses frame 2. State 0 or any
                        // other value draws no shell.
                        switch (ListBall[x].ShellState)
                        {
                            case 0: break;

                            case 1:

                                DrawBubbleAt(101, (_pos).ToDisplayUnits(),
                      0.0f, 1.3f / ListBall[x].Scale, 0);

                                break;
                            case 2:

                                DrawBubbleAt(101, (_pos).ToDisplayUnits(),
                     0.0f, 1.3f / ListBall[x].Scale, 1);

                                break;

                            case 4:

                                DrawBubbleAt(101, (_pos).ToDisplayUnits(),
                      0.0f, 1.3f / ListBall[x].Scale, 1);

                                break;
                            case 3:

                                DrawBubbleAt(101, (_pos).ToDisplayUnits(),
                      0.0f, 1.3f / ListBall[x].Scale, 2);

                                break;
                        }
                    }
                }
                else
                {
                    // This assumes balls are stored row by row, _MaxCol per row. Adding _MaxCol -
                    // 1 plus the loop increment jumps to the next row. For example, with _MaxCol 8
                    // and an out-of-band ball at x 16, x becomes 23, DisplayFrom becomes 24, and
                    // the loop resumes at 24.
                    x += (_MaxCol - 1);
                    DisplayFrom = x + 1;
                }
            }






            DrawMovingDisjoint();







            for (int b = 0; b < ListAnimationBomb.Count; b++)
            {
                // These effect loops pass the list position b as Counter, and DrawBubbleAt takes
                // the frame from that list entry.
                DrawBubbleAt(ListAnimationBomb[b].Color, (Map.Position + ListAnimationBomb[b].Posi).ToDisplayUnits(),
                       0.0f, 3.0f, b);
            }


            for (int b = 0; b < ListAnimationBubbleBreak.Count; b++)
            {
                DrawBubbleAt(ListAnimationBubbleBreak[b].Color, (Map.Position + ListAnimationBubbleBreak[b].Posi).ToDisplayUnits(),
                       0.0f, 1.0f, b);
            }


            for (int b = 0; b < ListAnimationFillerBreak.Count; b++)
            {

                DrawBubbleAt(ListAnimationFillerBreak[b].Color, (Map.Position + ListAnimationFillerBreak[b].Posi).ToDisplayUnits(),
                       0.0f, 2.0f, b);
            }





            // Electric effects use their own Counter as the frame, not the list position.
            for (int b = 0; b < ListAnimationElectric.Count; b++)
            {
                DrawBubbleAt(ListAnimationElectric[b].Color, (Map.Position + ListAnimationElectric[b].Posi).ToDisplayUnits(),
                       0.0f, 1.0f, ListAnimationElectric[b].Counter);
            }



            // Dividing Counter by four lets each frame of sprite 113 last several counter steps.
            for (int b = 0; b < ListAnimationHalfBalllBlast.Count; b++)
            {
                DrawBubbleAt(113, (Map.Position + ListAnimationHalfBalllBlast[b].Posi).ToDisplayUnits(),
                       0.0f, 4.0f, ListAnimationHalfBalllBlast[b].Counter / 4);

            }

            // Each germ attack stores a grid index in X and a frame in Y. Its position skips
            // _MapMove and ReSet.
            for (int b = 0; b < ListGermAttack.Count; b++)
            {
                DrawBubbleAt(103, (Map.Position + ListBall[ListGermAttack[b].X].OffSet).ToDisplayUnits(),
                0.0f, 1.0f, ListGermAttack[b].Y);

            }

            // Every entry is drawn in the first entry's colour. Entry 0's tween location is used
            // as it stands, while the others are offset by Map.Position.
            for (int a = 0; a < ListIncrementory.Count; a++)
            {

                if (a == 0)
                    DrawBubbleAt(ListIncrementory[0]._Colour, ListIncrementory[a]._tweenObj.Location.ToDisplayUnits(),
                    0, 1.0f, 0);
                else
                {
                    DrawBubbleAt(ListIncrementory[0]._Colour, (ListIncrementory[a]._tweenObj.Location + Map.Position).ToDisplayUnits(),
                  0, 1.0f, 0);
                }
            }




            // A negative Counter draws the entry's own colour, and any other value draws blast
            // sprite 104.
            for (int b = 0; b < ListAnimationBlast.Count; b++)
            {
                if (ListAnimationBlast[b].Counter >= 0)
                {
                    DrawBubbleAt(104, (Map.Position + ListAnimationBlast[b].Posi).ToDisplayUnits(),

                        0.0f, 1.0f, b);
                }
                else
                {
                    DrawBubbleAt(ListAnimationBlast[b].Color, (Map.Position + ListAnimationBlast[b].Posi).ToDisplayUnits(),

                        0.0f, 1.0f, b);
                }
            }



            // The fire sprite is turned 90 degrees from its ball's Rotation, which is added here
            // as if it were already in radians.
            for (int b = 0; b < ListVFire.Count; b++)
            {
                DrawBubbleAt(114, (Map.Position + ListVFire[b]._tweenObj.Location).ToDisplayUnits(),
                ListVFire[b].VBall.Rotation + MathHelper.ToRadians(90), 0.5f, 0);
            }


            // Fire blasts and germ blasts with a negative Counter draw nothing.
            for (int b = 0; b < ListAnimationFireBlast.Count; b++)
            {
                if (ListAnimationFireBlast[b].Counter >= 0)
                    DrawBubbleAt(106, (Map.Position + ListAnimationFireBlast[b].Posi).ToDisplayUnits(),
                           0.0f, 1.0f, b);
            }




            for (int b = 0; b < ListAnimationGermBlast.Count; b++)
            {
                if (ListAnimationGermBlast[b].Counter >= 0)
                    DrawBubbleAt(ListAnimationGermBlast[b].Color, (Map.Position + ListAnimationGermBlast[b].Posi).ToDisplayUnits(),
                                0.0f, 1.0f, b);
            }








            for (int b = 0; b < ListOctopusFireBall.Count; b++)
            {
                DrawBubbleAt(ListOctopusFireBall[b]._Colour, (Map.Position + ListOctopusFireBall[b]._tweenObj.Location).ToDisplayUnits(),
                    0, 0.3f, 0);
            }


            // The black hole is drawn only while its tween object exists.
            if (StructBlackHole._tweenObj != null)
            {
                DrawBubbleAt(StructBlackHole._Colour, (Map.Position + StructBlackHole._tweenObj.Location).ToDisplayUnits(),
                         0, 0.9f, 0);
            }

            for (int a = 0; a < ListVGear.Count; a++)
            {
                // A gear with colour -1 is skipped entirely, including its shell and timer.
                if (ListVGear[a]._Colour != -1)
                {


                    DrawBubbleAt(ListVGear[a]._Colour, (Map.Position + ListVGear[a]._tweenObj.Location).ToDisplayUnits(),
                    0, 0.9f, 0);


                    // The shell mapping matches the grid loop, but the scale is a fixed 1.17
                    // rather than being divided by a Scale.
                    switch (ListVGear[a].VBall.ShellState)
                    {
                        case 1:
                            DrawBubbleAt(101, (Map.Position + ListVGear[a]._tweenObj.Location).ToDisplayUnits(),
                      0, 1.17f, 0);
                            break;
                        case 2:
                            DrawBubbleAt(101, (Map.Position + ListVGear[a]._tweenObj.Location).ToDisplayUnits(),
                   0, 1.17f, 1);
                            break;

                        case 4:
                            DrawBubbleAt(101, (Map.Position + ListVGear[a]._tweenObj.Location).ToDisplayUnits(),
                   0, 1.17f, 1);

                            break;
                        case 3:
                            DrawBubbleAt(101, (Map.Position + ListVGear[a]._tweenObj.Location).ToDisplayUnits(),
                       0, 1.17f, 2);
                            break;
                    }

                    // CategoryNo indexes ListBallTimmer, and -1 means the ball has no timer. The
                    // badge origin uses Width for both axes.
                    if (ListVGear[a].VBall.CategoryNo != -1)
                    {
                        spriteBatch.Draw(TexBall[22], (Map.Position + ListVGear[a]._tweenObj.Location).ToDisplayUnits(),
                        null, Color.White, 0, Vector2(TexBall[22].Width, TexBall[22].Width) / 2, 0.6f, SpriteEffects.None, 1);


                        // The timer value picks its digit sprite with an offset of one, so a timer
                        // of 1 uses TexNum[0]. The value must be at least 1 and no more than
                        // TexNum.Length.
                        spriteBatch.Draw(TexNum[ListBallTimmer[ListVGear[a].VBall.CategoryNo] - 1], (Map.Position + ListVGear[a]._tweenObj.Location).ToDisplayUnits(),
                        null, Color.White, 0, Vector2(TexNum[ListBallTimmer[ListVGear[a].VBall.CategoryNo] - 1].Width, TexNum[ListBallTimmer[ListVGear[a].VBall.CategoryNo] - 1].Height) / 2, 0.5f, SpriteEffects.None, 1);
                    }
                }

            }




            // ListBallWithTimmer holds grid indices. The count check keeps a stale index from
            // reading past the end of ListBall.
            for (int a = 0; a < ListBallWithTimmer.Count; a++)
            {
                if (ListBall.Count > ListBallWithTimmer[a] && ListBall[ListBallWithTimmer[a]].IsAppear && ListBall[ListBallWithTimmer[a]].CategoryNo != -1)
                {
                    // The badge position repeats the grid loop's _pos formula, so the timer stays
                    // on its ball while the map scrolls.
                    spriteBatch.Draw(TexBall[22], (Map.Position + ListBall[ListBallWithTimmer[a]].OffSet + _MapMove.Location + ListBall[ListBallWithTimmer[a]].ReSet * (_CounterRes / 100)).ToDisplayUnits(),
                            null, Color.White, 0, Vector2(TexBall[22].Width, TexBall[22].Width) / 2, 0.6f, SpriteEffects.None, 1);


                    spriteBatch.Draw(TexNum[ListBallTimmer[ListBall[ListBallWithTimmer[a]].CategoryNo] - 1], (Map.Position + _MapMove.Location + ListBall[ListBallWithTimmer[a]].OffSet + ListBall[ListBallWithTimmer[a]].ReSet * (_CounterRes / 100)).ToDisplayUnits(),
                            null, Color.White, 0, Vector2(TexNum[ListBallTimmer[ListBall[ListBallWithTimmer[a]].CategoryNo] - 1].Width, TexNum[ListBallTimmer[ListBall[ListBallWithTimmer[a]].CategoryNo] - 1].Height) / 2, 0.5f, SpriteEffects.None, 1);

                }
            }


            for (int x = 0; x < FollowedPath.Count; x++)
            {
                // Each point of FollowedPath is drawn as colour 6 at half scale.
                DrawBubbleAt(6, FollowedPath[x].ToDisplayUnits(),
                                    0, 0.5f, 0);
            }



            for (int s = 0; s < ListSpark.Count; s++)
            {
                // For is a grid index checked against ListBall.Count. Coordinate is added after
                // ToDisplayUnits, so it is a pixel offset, and the sprite uses a fixed rotation of
                // 1 radian with the spark's Img as its frame.
                if (ListSpark[s].For < ListBall.Count && ListBall[ListSpark[s].For]._Colour != -1)
                {
                    DrawBubbleAt(110, ((Map.Position + ListBall[ListSpark[s].For].OffSet + _MapMove.Location + ListBall[ListSpark[s].For].ReSet * (_CounterRes / 100)).ToDisplayUnits() + (ListSpark[s]).Coordinate), 1.0f, 1.0f, ListSpark[s].Img);
                }
            }


            for (int b = 0; b < ListBirdAfterFree.Count; b++)
            {
                // Only the first freed bird grows and animates with CountBirdFree. For example, a
                // count of 5 gives scale 1.5 and frame 5, and the float cast keeps the fraction.
                // Later birds are drawn still at scale 1.
                if (b == 0)
                {
                    DrawBubbleAt(ListBirdAfterFree[0]._Colour, (Map.Position + ListBirdAfterFree[0].OffSet).ToDisplayUnits(),
                        0, 1.0f + (float)CountBirdFree / 10, CountBirdFree);
                }
                else
                {
                    DrawBubbleAt(ListBirdAfterFree[b]._Colour, (Map.Position + ListBirdAfterFree[b].OffSet).ToDisplayUnits(),
                                       0, 1.0f, 0);
                }
            }






        }
    }
}
