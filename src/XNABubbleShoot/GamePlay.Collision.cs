/*
 * Handles a shot ball's physics contacts and the tutorial help overlay for the GamePlay screen.
 * The Farseer collision callback matches the shot ball's body against pot bodies and against the
 * fixtures of the Map body. Those fixture indices line up with ListBall, because AddNewRow
 * attaches one fixture per cell in order. On a hit, the callback picks an empty neighbouring cell
 * with GetIndexToAdd, writes the colour through ChangeBallColor, queues a short tween and a match
 * check, and marks the shot ball spent. The help code has three stages: HelpInitialize prepares a
 * tween, a Spine hand or an image list for the level; HelpUpdate advances counters and the hand
 * each frame; HelpDraw renders the overlay.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.Collision;
using FarseerPhysics.Dynamics.Contacts;
using TweenEngine;
using TweenAccesors;
using Spine;

namespace XNABubbleShoot
{
    public partial class GamePlay : GameScreen
    {

        /// <summary>
        /// Farseer collision callback. Returning true keeps the physical contact response for this
        /// step; returning false cancels it, which only the bubble branch and the no-match ending
        /// do. Shot balls are scanned from last to first, and the first one that matches ends the
        /// call.
        /// </summary>
        private bool _Ball_OnCollision(Fixture fixtureA, Fixture fixtureB, Contact contact)
        {

            for (int j = ListShootedBall.Count - 1; j >= 0; j--)
            {

                // A pot hit is tested with the shot ball as either fixture, before the fixtureA
                // filter below. It mirrors the horizontal speed and keeps the vertical one, so a
                // velocity of (3, -5) becomes (-3, -5).
                if ((ListShootedBall[j]._Ball == fixtureA.Body && ListPot.Contains(fixtureB.Body)) || (ListShootedBall[j]._Ball == fixtureB.Body && ListPot.Contains(fixtureA.Body)))
                {
                    ListShootedBall[j]._Ball.LinearVelocity = new Vector2(-ListShootedBall[j]._Ball.LinearVelocity.X, ListShootedBall[j]._Ball.LinearVelocity.Y);
                    return true;
                }
                // Each shot ball raises this for its own body, as fixtureA; only that ball settles.
                if (ListShootedBall[j]._Ball != fixtureA.Body)
                    continue;

                // Cells before DisplayFrom are skipped. Map.FixtureList[i] is the fixture of cell
                // i, so each test pairs a cell with the fixture that was hit.
                for (int i = DisplayFrom; i < ListBall.Count; i++)
                {
                    // This is the normal stop: the shot ball still has a colour, and it hit a
                    // filled cell that is neither a bubble nor a pass-through cell (bird or colour
                    // 19).
                    if (ListShootedBall[j]._Colour != -1 && ListBall[i]._Colour != -1 && Map.FixtureList[i] == fixtureB && !BallIsBubble(ListBall[i]._Colour) && !AvoidCollision(ListBall[i]._Colour))
                    {
                        int Ins = -1;
                        // The angle runs from the struck cell's screen centre to the shot ball's
                        // screen position, and it chooses which neighbour of cell i the ball will
                        // fill.
                        Ins = GetIndexToAdd(i, getAngle(screenManager._GameCamera.ConvertWorldToScreen(Map.Position + ListBall[i].OffSet), screenManager._GameCamera.ConvertWorldToScreen(ListShootedBall[j]._Ball.Position)));
                        // A target outside the list or already filled is rejected. This covers the
                        // Index + 21 fallback from GetIndexToAdd, and the scan then moves on to
                        // the next cell.
                        if (Ins > -1 && Ins < ListBall.Count && ListBall[Ins]._Colour == -1)
                        {
                            LastshootedBallColor = ListShootedBall[j]._Colour;
                            ChangeBallColor(Ins, ListShootedBall[j]._Colour);
                            // After the colour is written, Colour[k] of the target holds its
                            // neighbours' colours. If any neighbour is a bubble, the target is
                            // emptied again and the ball moves into the first such bubble cell,
                            // found via Links[k].
                            for (int k = 0; k < 6; k++)
                            {

                                if (BallIsBubble(ListBall[Ins].Colour[k]))
                                {
                                    ChangeBallColor(Ins, -1);
                                    Ins = Ins + ListBall[Ins].Links[k];
                                    ChangeBallColor(Ins, ListShootedBall[j]._Colour);
                                    break;
                                }
                            }

                            // The cell is hidden while a VBall tweens from the shot ball's
                            // position to the cell's grid position over 0.05; the cell is expected
                            // to show again when that tween ends.
                            StructBallProp = ListBall[Ins];
                            StructBallProp.IsAppear = false;
                            ListBall[Ins] = StructBallProp;

                            StructVBall._Colour = ListBall[Ins]._Colour;
                            StructVBall.Index = Ins;
                            StructVBall._tweenObj = new TweenObject();
                            StructVBall._tweenObj.Location = ListShootedBall[j]._Ball.Position;
                            StructVBall._tweenObj.Equation = TweenEquations.easeNone;
                            InitializeTween(StructVBall._tweenObj, StructVBall._tweenObj.Location, (Map.Position + ListBall[Ins].OffSet), .05f);
                            ListVBall.Add(StructVBall);

                            // The settled cell is queued for match checking, and ReSetPosition
                            // marks its filled neighbours with their Res values.
                            ListPerformMatch.Add(Ins);
                            ReSetPosition(Ins);

                            // A colour of -1 marks the shot ball as spent, so any later contact
                            // for it fails every _Colour != -1 test in this method.
                            StructShoot = ListShootedBall[j];
                            StructShoot._Colour = -1;
                            StructShoot._Ball.LinearVelocity = Vector2(0, 0);
                            ListShootedBall[j] = StructShoot;

                            return true;
                        }

                    }
                    else if (ListShootedBall[j]._Colour != -1 && AvoidCollision(ListBall[i]._Colour) && Map.FixtureList[i] == fixtureB)
                    {
                        // BubblePopped.X counts each pass-through cell the shot ball clears.
                        BubblePopped = new Point(BubblePopped.X + 1, BubblePopped.Y);
                        // A colour-19 cell plays animation 201 at its offset and awards a score of
                        // 30. Any other pass-through cell, a bird, is copied to ListBirdAfterFree
                        // before the cell is emptied.
                        if (ListBall[i]._Colour == 19)
                        {
                            ListAnimationBubbleBreak.Add(GetAnimate(201, ListBall[i].OffSet, 0, 4));

                            ListScore.Add(GetScore(30, Map.Position + ListBall[i].OffSet, .8f, 6));
                        }
                        else
                        {
                            ListBirdAfterFree.Add(ListBall[i]);
                        }
                        ChangeBallColor(i, -1);


                        // Removing a cell can split the grid, so checkDisjoint flags that a
                        // disconnected-cell check is due.
                        checkDisjoint = true;

                    }
                    else if (ListShootedBall[j]._Colour != -1 && BallIsBubble(ListBall[i]._Colour) && Map.FixtureList[i] == fixtureB)
                    {
                        ChangeBallColor(i, ListShootedBall[j]._Colour);

                        StructBallProp = ListBall[i];
                        StructBallProp.IsAppear = false;
                        ListBall[i] = StructBallProp;

                        StructVBall._Colour = ListBall[i]._Colour;
                        StructVBall.Index = i;
                        StructVBall._tweenObj = new TweenObject();
                        StructVBall._tweenObj.Location = ListShootedBall[j]._Ball.Position;
                        StructVBall._tweenObj.Equation = TweenEquations.easeNone;
                        InitializeTween(StructVBall._tweenObj, StructVBall._tweenObj.Location, (Map.Position + ListBall[i].OffSet), .05f);
                        ListVBall.Add(StructVBall);
                        ListPerformMatch.Add(i);

                        StructShoot = ListShootedBall[j];
                        StructShoot._Colour = -1;
                        StructShoot._Ball.LinearVelocity = Vector2(0, 0);
                        ListShootedBall[j] = StructShoot;

                        return false;
                    }

                }
                // Top-row fallback: empty cells in the first _MaxCol slots still own fixtures, so
                // the ball can attach there directly. This fill has no tween and no ReSetPosition
                // call.
                for (int i = 0; i < _MaxCol; i++)
                {

                    if (ListShootedBall[j]._Colour != -1 && Map.FixtureList.Count > i && Map.FixtureList[i] == fixtureB && ListBall[i]._Colour == -1)
                    {
                        int Ins = -1;
                        Ins = i;
                        if (Ins != -1 && Ins < ListBall.Count && ListBall[Ins]._Colour == -1)
                        {
                            ChangeBallColor(Ins, ListShootedBall[j]._Colour);

                            ListPerformMatch.Add(Ins);

                            StructShoot = ListShootedBall[j];
                            StructShoot._Colour = -1;
                            StructShoot._Ball.LinearVelocity = Vector2(0, 0);
                            ListShootedBall[j] = StructShoot;
                            return true;
                        }

                    }
                }
            }
            // Returned when no branch matched or only pass-through cells were cleared; the contact
            // response is cancelled.
            return false;
        }






        /// <summary>
        /// True for bird colours and colour 19. These are the cells a shot ball clears and flies
        /// through instead of stopping on.
        /// </summary>
        private bool AvoidCollision(int p)
        {
            if (BallIsBird(p))
            {
                return true;
            }
            if (p == 19)
            {
                return true;
            }


            return false;
        }



        /// <summary>
        /// For each of the six directions whose neighbour colour is set, copies Res[i] into that
        /// neighbour's ReSet. The neighbour index is Place + Links[i]. It then restarts the shared
        /// counter at 0 with status 1.
        /// </summary>
        private void ReSetPosition(int Place)
        {
            for (int i = 0; i < 6; i++)
            {
                if (ListBall[Place].Colour[i] != -1)
                {
                    StructBallProp = ListBall[Place + ListBall[Place].Links[i]];
                    StructBallProp.ReSet = Res[i];
                    ListBall[Place + ListBall[Place].Links[i]] = StructBallProp;
                }
            }
            _CounterResStatus = 1;
            _CounterRes = 0f;
        }

        /// <summary>
        /// Sets a cell's colour and resets its scale, then rebuilds its links. GetLink fills the
        /// shared StructBallProp before the write-back, and GetLinkColor runs after it, so the new
        /// colour is in the list when neighbour colours are worked out.
        /// </summary>
        private void ChangeBallColor(int Ind, int newColor)
        {
            StructBallProp = ListBall[Ind];
            StructBallProp._Colour = newColor;
            StructBallProp.Scale = 1;
            // The flat index is split into row and column. With a row width of 10, index 23 is row
            // 2, column 3.
            GetLink(Ind / _MaxCol, Ind % _MaxCol);
            ListBall[Ind] = StructBallProp;
            GetLinkColor(Ind);
        }

        /// <summary>
        /// Appends one row of _MaxCol empty cells. The row number is taken from ListBall.Count
        /// before each Add, so it stays the same across the loop while the count starts on a
        /// multiple of _MaxCol. With a width of 10 and 30 cells, counts 30 to 39 all give row 3.
        /// </summary>
        private void AddNewRow()
        {

            for (int i = 0; i < _MaxCol; i++)
            {
                StructBallProp._Colour = -1;
                StructBallProp.ShellState = 0;
                GetLink((ListBall.Count) / _MaxCol, i);
                ListBall.Add(StructBallProp);
                // Each new cell gets its own circle fixture on Map at its offset. This keeps
                // FixtureList indices equal to ListBall indices, which the collision callback
                // depends on.
                FixtureFactory.AttachCircle(FarseerPhysics.ConvertUnits.ToSimUnits(50), 10f, Map, StructBallProp.OffSet);
            }
        }

        /// <summary>
        /// Maps a contact angle, in radians, to the neighbour of Index where the shot ball settles,
        /// in a grid whose rows are shifted by half a cell. Angles are compared in degrees in
        /// 60-degree sectors: right (+1), left (-1), two next-row neighbours at positive angles and
        /// two previous-row neighbours at negative angles.
        /// </summary>
        private int GetIndexToAdd(int Index, float AtAngle)
        {
            int RowNo = Index / _MaxCol;
            int col = Index % _MaxCol;
            // Row parity fixes the next-row offsets. Even rows use +_MaxCol-1 and +_MaxCol, while
            // odd rows use +_MaxCol and +_MaxCol+1, with the previous-row offsets shifted the same
            // way.
            switch (RowNo % 2)
            {
                case 0:
                    // In the first column of an even row there is no left side. Angles from 30 up
                    // go to the cell in the next row, and angles below 30 go right, including
                    // every negative angle.
                    if (col == 0 && (MathHelper.ToDegrees(AtAngle) >= 30))
                    {
                        return Index + _MaxCol;
                    }
                    else if (col == 0 && (MathHelper.ToDegrees(AtAngle) < 30))
                    {
                        return Index + 1;
                    }
                    else if (col == 0)
                    {
                        return Index + 21;
                    }
                    else if (col == _MaxCol - 1 && (MathHelper.ToDegrees(AtAngle) >= 90) && (MathHelper.ToDegrees(AtAngle) < 150))
                    {
                        return Index + _MaxCol - 1;
                    }
                    else if (col == _MaxCol - 1 && ((MathHelper.ToDegrees(AtAngle) >= 150) && (MathHelper.ToDegrees(AtAngle) < 180) || (MathHelper.ToDegrees(AtAngle) <= -150) && (MathHelper.ToDegrees(AtAngle) > -180)))
                    {
                        return Index - 1;
                    }
                    else if (col == _MaxCol - 1 && (MathHelper.ToDegrees(AtAngle) < 90))
                    {
                        return Index + _MaxCol;
                    }
                    else if (col == _MaxCol - 1)
                    {
                        return Index + 21;
                    }
                    else if (Math.Abs(MathHelper.ToDegrees(AtAngle)) < 30)
                    {
                        return Index + 1;
                    }
                    else if (Math.Abs(MathHelper.ToDegrees(AtAngle)) > 150)
                    {
                        return Index - 1;
                    }
                    else if ((MathHelper.ToDegrees(AtAngle)) > 90)
                    {
                        return Index + _MaxCol - 1;
                    }
                    else if ((MathHelper.ToDegrees(AtAngle)) < 90 && (MathHelper.ToDegrees(AtAngle)) > 30)
                    {
                        return Index + _MaxCol;
                    }
                    else if ((MathHelper.ToDegrees(AtAngle)) <= -30 && (MathHelper.ToDegrees(AtAngle)) > -90)
                    {
                        return Index - _MaxCol;
                    }
                    else if ((MathHelper.ToDegrees(AtAngle)) <= -90 && (MathHelper.ToDegrees(AtAngle)) > -150)
                    {
                        return Index - _MaxCol - 1;
                    }

                    break;
                // Odd rows: the first column sends 90 to 180 to +_MaxCol, 30 to 90 to +_MaxCol+1
                // and |angle| < 30 to +1. Angles of -30 and below reach the fallback.
                case 1:
                    if (col == 0 && (MathHelper.ToDegrees(AtAngle) >= 90) && (MathHelper.ToDegrees(AtAngle) <= 180))
                    {
                        return Index + _MaxCol;
                    }
                    if (col == 0 && (MathHelper.ToDegrees(AtAngle) >= 30) && (MathHelper.ToDegrees(AtAngle) < 90))
                    {
                        return Index + _MaxCol + 1;
                    }
                    else if (col == 0 && Math.Abs(MathHelper.ToDegrees(AtAngle)) < 30)
                    {
                        return Index + 1;
                    }
                    else if (col == 0)
                    {
                        return Index + 21;
                    }
                    else if (col == _MaxCol - 1 && (MathHelper.ToDegrees(AtAngle) < 150) && (MathHelper.ToDegrees(AtAngle) > 0))
                    {
                        return Index + _MaxCol;
                    }
                    else if (col == _MaxCol - 1 && Math.Abs(MathHelper.ToDegrees(AtAngle)) < 180)
                    {
                        return Index - 1;
                    }

                    else if (col == _MaxCol - 1)
                    {
                        return Index + 21;
                    }
                    else if (Math.Abs(MathHelper.ToDegrees(AtAngle)) < 30)
                    {
                        return Index + 1;
                    }
                    else if (Math.Abs(MathHelper.ToDegrees(AtAngle)) > 150)
                    {
                        return Index - 1;
                    }
                    else if ((MathHelper.ToDegrees(AtAngle)) > 90)
                    {
                        return Index + _MaxCol;
                    }
                    else if ((MathHelper.ToDegrees(AtAngle)) < 90 && (MathHelper.ToDegrees(AtAngle)) > 30)
                    {
                        return Index + _MaxCol + 1;
                    }
                    else if ((MathHelper.ToDegrees(AtAngle)) <= -30 && (MathHelper.ToDegrees(AtAngle)) > -90)
                    {
                        return Index - _MaxCol + 1;
                    }
                    else if ((MathHelper.ToDegrees(AtAngle)) <= -90 && (MathHelper.ToDegrees(AtAngle)) > -150)
                    {
                        return Index - _MaxCol;
                    }

                    break;
            }
            // This is reached when no sector matched, for example an angle of exactly 30 or 90
            // degrees in a middle column. The caller accepts it only if that index exists in the
            // list and is empty.
            return Index + 21;

        }

        private int GetTouchedBall()
        {
            return -1;
        }

        //Draw
        public override void DrawBackground()
        {
            // The background is stretched over the whole viewport in its own Begin/End batch,
            // before the base class draws.
            spriteBatch.Begin();
            spriteBatch.Draw(BackGround, new Rectangle(0, 0, screenManager.GraphicsDevice.Viewport.Width, screenManager.GraphicsDevice.Viewport.Height), Color.White);
            spriteBatch.End();
            base.DrawBackground();
        }
        public override void Draw(GameTime gameTime)
        {

            // Layers are drawn back to front. The help overlay comes after the front layer, and
            // the coin layer comes after the help, so coins stay above the dimming.
            DrawLayerBack();
            DrawLayerWorld();
            DrawLayerFront();
            // The help overlay is skipped while purchaseMenu holds any value other than -1.
            if (purchaseMenu == -1)
            {
                HelpDraw();
            }
            MainPage.Instance.DrawCoinLayer();

            base.Draw(gameTime);
        }
        private void HelpDraw()
        {
            // The case comes from HelpTryCase(LevelNo), which HelpUpdate uses as well, so both
            // always act on the same tutorial case.
            switch (HelpTryCase(LevelNo))
            {
                default:
                    break;
                case 1:
                    // Drawn only while the help timeline runs, so nothing shows during
                    // HelpUpdate's 200-step pause.
                    if ((ListInventory.Count > 0 && ListInventory[0]._Colour > -1 && !_tweenHelp.complete.isFinished))
                    {
                        // Ten small copies of the next ball share the tween's rotation. Copy j has
                        // its origin pushed (250 + U) * j pixels further along, so they form a
                        // dotted line that swings with the rotation.
                        for (int j = 0; j < 10; j++)
                        {
                            spriteBatch.Draw(TexBall[ListInventory[0]._Colour], FarseerPhysics.ConvertUnits.ToDisplayUnits(ListInventory[0]._Ball.Position), null, Color.White, MathHelper.ToRadians(_tweenHelp.Rotation), Vector2(TexBall[6].Width, TexBall[6].Height) / 2f + Vector2(0, (250 + screenManager.U) * j), .3f, SpriteEffects.None, 1);
                        }
                        // The next ball is drawn at full size on top, unrotated. All colours are
                        // centred using the size of TexBall[6].
                        spriteBatch.Draw(TexBall[ListInventory[0]._Colour], FarseerPhysics.ConvertUnits.ToDisplayUnits(ListInventory[0]._Ball.Position), null, Color.White, 0, Vector2(TexBall[6].Width, TexBall[6].Height) / 2f, 1f, SpriteEffects.None, 1);
                        spriteBatch.Draw(TexHelp[0], FarseerPhysics.ConvertUnits.ToDisplayUnits(ListInventory[0]._Ball.Position), null, Color.White, MathHelper.ToRadians(_tweenHelp.Rotation), Vector2(TexHelp[0].Width, TexHelp[0].Height) / 2f + Vector2(0, 150), 3f, SpriteEffects.None, 1);
                    }
                    break;
                case 2:
                    // The screen is dimmed with a half-transparent black blank texture at scale 4,
                    // and then the inventory is drawn over the dimming.
                    if (ListInventory.Count > 0 && ListInventory[0]._Colour > -1 && helpWait == 0)
                    {
                        spriteBatch.Draw(screenManager.blank, FarseerPhysics.ConvertUnits.ToDisplayUnits(0, 0), new Rectangle(0, 0, screenManager.GraphicsDevice.Viewport.Width, screenManager.GraphicsDevice.Viewport.Height), Color.Black * .5f, 0, Vector2(screenManager.GraphicsDevice.Viewport.Width, screenManager.GraphicsDevice.Viewport.Height) / 2f, 4, SpriteEffects.None, 1);
                        DrawInventory();
                    }
                    break;
                case 3:

                    break;
                case 4:
                    // After BubblePopped.Y reaches 70, the screen dims and the colour-19 ball is
                    // drawn at PowerElectricShock, with bubble 118 half a unit below it pulsing
                    // with 1 + heart.Y.
                    if (BubblePopped.Y >= 70)
                    {
                        spriteBatch.Draw(screenManager.blank, FarseerPhysics.ConvertUnits.ToDisplayUnits(0, 0), new Rectangle(0, 0, screenManager.GraphicsDevice.Viewport.Width, screenManager.GraphicsDevice.Viewport.Height), Color.Black * .5f, 0, Vector2(screenManager.GraphicsDevice.Viewport.Width, screenManager.GraphicsDevice.Viewport.Height) / 2f, 4, SpriteEffects.None, 1);
                        spriteBatch.Draw(TexBall[19], FarseerPhysics.ConvertUnits.ToDisplayUnits(PowerElectricShock), null, Color.White, 0f, Vector2(TexBall[19].Width / 2, TexBall[19].Height / 2), 1f, SpriteEffects.None, 1f);
                        DrawBubbleAt(118, FarseerPhysics.ConvertUnits.ToDisplayUnits(PowerElectricShock + Vector2(0, .5f)), 0, 1 + heart.Y, 0);
                    }
                    break;
                case 0:
                    // helpWait is reset to 0 whenever HelpInitialize loads an image list, and
                    // nothing shown here changes it afterwards.
                    if (ListInventory.Count > 0 && ListInventory[0]._Colour > -1 && helpWait == 0)
                    {
                        spriteBatch.Draw(screenManager.blank, FarseerPhysics.ConvertUnits.ToDisplayUnits(0, 0), new Rectangle(0, 0, screenManager.GraphicsDevice.Viewport.Width, screenManager.GraphicsDevice.Viewport.Height), Color.Black * .5f, 0, Vector2(screenManager.GraphicsDevice.Viewport.Width, screenManager.GraphicsDevice.Viewport.Height) / 2f, 4, SpriteEffects.None, 1);
                        spriteBatch.Draw(TexHelp[1], FarseerPhysics.ConvertUnits.ToDisplayUnits(0, 0), null, Color.White, 0f, Vector2(TexHelp[1].Width, TexHelp[1].Height) / 2f, new Vector2(1.6f, 1.9f), SpriteEffects.None, 1f);
                        // helpCount advances once per update, and each image stays for 10 counts,
                        // so a count of 37 shows LevelImg[3]. This relies on LevelImg holding at
                        // least one image.
                        spriteBatch.Draw(LevelImg[helpCount / 10], FarseerPhysics.ConvertUnits.ToDisplayUnits(.3f, -.6f), null, Color.White, 0f, Vector2(LevelImg[helpCount / 10].Width, LevelImg[helpCount / 10].Height) / 2f, new Vector2(.7f, 1.7f), SpriteEffects.None, 1f);
                    }
                    break;

            }
        }
        /// <summary>
        /// The Spine skeleton is built once, at scale 3, from the atlas and JSON files that share
        /// one base name. Each call then makes a new animation state and puts the hand back at its
        /// default position.
        /// </summary>
        public void Loadspine()
        {
            // Spine
            string atlasFile = "ui_tuto_hand";
            // The atlas and its textures are loaded once, with the skeleton.
            if (hand == null)
            {
                var atlas = new Atlas(atlasFile + ".atlas", new XnaTextureLoader(screenManager.GraphicsDevice));
                var json = new SkeletonJson(atlas) { Scale = 3 };
                SkeletonData skeletonData = json.ReadSkeletonData(atlasFile + ".json");
                hand = new Skeleton(skeletonData);
            }

            // A fresh AnimationState is made on every call, which drops any animation set before.
            // Callers therefore set the looping animation after calling this.
            AnimationStateData animationStateData = new AnimationStateData(hand.Data);
            animation_state = new AnimationState(animationStateData);

            // The default hand position is in screen pixels; case 4 of HelpInitialize overrides it
            // afterwards.
            hand.X = 240;
            hand.Y = 400;
            hand.UpdateWorldTransform();
        }
        private void HelpInitialize()
        {
            // Switches on LevelNo itself, not on HelpTryCase. LevelImg is cleared first, so a
            // level without images leaves it empty.
            LevelImg.Clear();
            switch (LevelNo)
            {
                case 0:
                    break;
                case 1:
                    helpWait = 0;
                    // A 4-second parallel timeline runs in two parts. The rotation goes 0 → 45 →
                    // -45 → 0 over 1, 2 and 1 seconds, while the position moves to (-4.5, 0),
                    // holds there for 2 seconds and returns to 0. The repeat count is zero, and
                    // _tweenHelp.complete is the callback that HelpUpdate polls.
                    TweenEngine.Timeline.createParallel().beginParallel()
                        .push(TweenEngine.Timeline.createSequence().beginSequence()
                            .push(Tween.to(_tweenHelp, (int)Accesors.Rotation, 1f).ease(TweenEquations.easeNone).target(45f))
                            .push(Tween.to(_tweenHelp, (int)Accesors.Rotation, 2f).ease(TweenEquations.easeNone).target(-45f))
                            .push(Tween.to(_tweenHelp, (int)Accesors.Rotation, 1f).ease(TweenEquations.easeNone).target(0f))
            .end())
            .push(TweenEngine.Timeline.createSequence().beginSequence()
                .push(Tween.to(_tweenHelp, (int)Accesors.Position, 1f).ease(TweenEquations.easeNone).target(-4.5f, 0f))
                .push(Tween.to(_tweenHelp, (int)Accesors.Position, 2f).ease(TweenEquations.easeNone).target(-4.5f, 0f))
                .push(Tween.to(_tweenHelp, (int)Accesors.Position, 1f).ease(TweenEquations.easeNone).target(0, 0f))
            .end())
            .end()
            .repeat(0, 0f)
            .start(screenManager.tweenManager)
           .setCallback(_tweenHelp.complete);
                    break;
                case 2:
                    // Levels 2 and 4 load the hand and loop the skeleton's first animation.
                    // HelpUpdate decides each frame whether it is shown.
                    Loadspine();
                    animation_state.SetAnimation(0, animation_state.Data.skeletonData.Animations[0], true);
                    helpWait = 0;
                    break;
                case 4:
                    Loadspine();
                    animation_state.SetAnimation(0, animation_state.Data.skeletonData.Animations[0], true);
                    // The hand is placed at the screen position of PowerElectricShock, replacing
                    // the default position Loadspine set.
                    hand.X = screenManager._GameCamera.ConvertWorldToScreen(PowerElectricShock).X;
                    hand.Y = screenManager._GameCamera.ConvertWorldToScreen(PowerElectricShock).Y;
                    break;

                // Each entry in LevelImg is shown for 10 update counts, and helpWait = 0 lets
                // HelpUpdate advance the images straight away.
                case 12:
                    helpWait = 0;
                    LevelImg.Add(LoadImageFromAssetFolder("H_0.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_1.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_2.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_3.jpg"));
                    break;
                case 25:
                    helpWait = 0;
                    LevelImg.Add(LoadImageFromAssetFolder("H_4.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_5.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_6.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_7.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_8.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_9.jpg"));
                    break;
                case 30:
                    helpWait = 0;
                    LevelImg.Add(LoadImageFromAssetFolder("H_10.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_11.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_12.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_13.jpg"));
                    break;
                case 40:
                    helpWait = 0;
                    LevelImg.Add(LoadImageFromAssetFolder("H_14.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_15.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_16.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_17.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_18.jpg"));
                    break;
                case 43:
                    helpWait = 0;
                    LevelImg.Add(LoadImageFromAssetFolder("H_19.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_20.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_21.jpg"));
                    break;
                case 50:
                    helpWait = 0;
                    LevelImg.Add(LoadImageFromAssetFolder("H_22.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_23.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_24.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_25.jpg"));
                    break;
                case 57:
                    helpWait = 0;
                    LevelImg.Add(LoadImageFromAssetFolder("H_26.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_27.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_28.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_29.jpg"));
                    break;
                // Repeated file names appear as consecutive entries, so those images stay on
                // screen twice as long, or three times for H_46 at level 237.
                case 95:
                    helpWait = 0;
                    LevelImg.Add(LoadImageFromAssetFolder("H_30.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_30.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_31.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_31.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_32.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_32.jpg"));
                    break;
                case 113:
                    helpWait = 0;
                    LevelImg.Add(LoadImageFromAssetFolder("H_33.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_34.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_35.jpg"));
                    break;
                case 137:
                    helpWait = 0;
                    LevelImg.Add(LoadImageFromAssetFolder("H_36.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_37.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_38.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_39.jpg"));
                    break;
                case 237:
                    helpWait = 0;
                    LevelImg.Add(LoadImageFromAssetFolder("H_40.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_41.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_41.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_42.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_43.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_43.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_44.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_45.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_45.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_46.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_46.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_46.jpg"));
                    break;
                case 263:
                    helpWait = 0;
                    LevelImg.Add(LoadImageFromAssetFolder("H_47.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_48.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_49.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_50.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_51.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_52.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_53.jpg"));
                    LevelImg.Add(LoadImageFromAssetFolder("H_54.jpg"));
                    break;
                case 3:
                    break;

            }
        }
        /// <summary>
        /// Runs once per update and advances the state that HelpDraw renders, using the same
        /// HelpTryCase value.
        /// </summary>
        private void HelpUpdate()
        {
            switch (HelpTryCase(LevelNo))
            {

                default:
                    break;
                case 1:
                    if (_tweenHelp.complete.isFinished)
                    {
                        // After the timeline ends, helpWait counts 200 updates before the timeline
                        // is replayed. During that time HelpDraw shows nothing for this case.
                        if (helpWait < 200)
                        {
                            helpWait++;
                            return;
                        }
                        else
                        {
                            helpWait = 0;
                            // handNo cycles through 0 to 5 and wraps back to 0 after 5.
                            if (handNo < 5)
                            {
                                handNo = handNo + 1;
                            }
                            else
                            {
                                handNo = 0;
                            }

                            TweenEngine.Timeline.createParallel().beginParallel()
                       .push(TweenEngine.Timeline.createSequence().beginSequence()
                           .push(Tween.to(_tweenHelp, (int)Accesors.Rotation, 1f).ease(TweenEquations.easeNone).target(45f))
                           .push(Tween.to(_tweenHelp, (int)Accesors.Rotation, 2f).ease(TweenEquations.easeNone).target(-45f))
                           .push(Tween.to(_tweenHelp, (int)Accesors.Rotation, 1f).ease(TweenEquations.easeNone).target(0f))
                .end())
                .push(TweenEngine.Timeline.createSequence().beginSequence()
                   .push(Tween.to(_tweenHelp, (int)Accesors.Position, 1f).ease(TweenEquations.easeNone).target(-4.5f, 0f))
                   .push(Tween.to(_tweenHelp, (int)Accesors.Position, 2f).ease(TweenEquations.easeNone).target(-4.5f, 0f))
                   .push(Tween.to(_tweenHelp, (int)Accesors.Position, 1f).ease(TweenEquations.easeNone).target(0, 0f))
                .end())
                .end()
                .repeat(0, 0f)
                .start(screenManager.tweenManager)
               .setCallback(_tweenHelp.complete);
                            // The flag is cleared after the timeline is rebuilt, so the next
                            // 200-update pause starts only when this run finishes.
                            _tweenHelp.complete.isFinished = false;
                        }
                    }
                    break;
                case 2:

                    // The hand follows the next inventory ball, placed 1.5 world units to its left
                    // and converted to screen pixels. It is hidden when that slot is empty or has
                    // no colour.
                    if (ListInventory.Count > 0 && ListInventory[0]._Colour > -1 && helpWait == 0)
                    {
                        hand.X = screenManager._GameCamera.ConvertWorldToScreen(ListInventory[0]._Ball.Position + Vector2(-1.5f, 0)).X;
                        hand.Y = screenManager._GameCamera.ConvertWorldToScreen(ListInventory[0]._Ball.Position + Vector2(-1.5f, 0)).Y;
                        screenManager.DrawHand = true;
                    }
                    else
                    {
                        screenManager.DrawHand = false;
                    }
                    break;
                case 3:
                    break;
                case 4:
                    // The hand is shown only after BubblePopped.Y reaches 70, the same threshold
                    // at which HelpDraw's case 4 dims the screen.
                    if (BubblePopped.Y >= 70)
                    {
                        screenManager.DrawHand = true;
                    }
                    else
                    {
                        screenManager.DrawHand = false;
                    }
                    break;
                case 0:
                    // helpCount loops from 0 to LevelImg.Count * 10 - 1 and then wraps. With 4
                    // images it counts 0 to 39, giving image indexes 0 to 3 in HelpDraw.
                    if (helpWait == 0)
                    {
                        if (helpCount < LevelImg.Count * 10 - 1)
                        {
                            helpCount++;
                        }
                        else
                        {
                            helpCount = 0;
                        }
                    }
                    break;

            }



        }

    }
}
