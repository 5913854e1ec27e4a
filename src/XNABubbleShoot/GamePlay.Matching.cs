/*
 * Handles bubble matching and what follows it. PerformMatch flood-fills from one ball to
 * neighbours of the same colour, following each ball's relative Links offsets. UpdatePerformMatch
 * pops clusters of three or more, scores them and sets checkDisjoint, a flag that
 * UpdateRemoveDisjoint clears. UpdateRemoveDisjoint removes balls no longer connected to the top
 * row or to a ListPet entry, then trims empty trailing rows. Bodies for dropped balls come from
 * CreatedFallingBall, which reuses bodies that AddUnused pre-creates 50 at a time. The methods
 * share GamePlay fields such as ListBall, ListPet, ListPerformMatch, ScoreMeter and MatchCount,
 * plus scratch structs like StructShoot and StructBallProp.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using System;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.Common.Decomposition;
using System.Linq;
using TweenEngine;
using MonoGame.Extended;

namespace XNABubbleShoot
{
    public partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Turns a dropped ball into a dynamic physics body, reusing a pooled body when one exists
        /// and otherwise creating a new one.
        /// </summary>
        private void CreatedFallingBall(int Colour, Vector2 Pos)
        {
            // Balls for which BallIsBird is true never get a falling body.
            if (BallIsBird(Colour)) return;
            if (ListUnusedDisjoint.Count > 0)
            {
                // Takes the last pool entry so the RemoveAt below removes the same element without
                // shifting the list.
                StructShoot = ListUnusedDisjoint[ListUnusedDisjoint.Count - 1];
                StructShoot._Ball.BodyType = BodyType.Dynamic;
                StructShoot._Ball.Position = Pos;
                StructShoot._Ball.Restitution = 0.2f;
                // Random.Next excludes its upper bound, so the horizontal speed is one of -3 to 2
                // and the vertical speed is always -3.
                StructShoot._Ball.LinearVelocity = Vector2(ran.Next(-3, 3), -3);
                StructShoot._Ball.CollisionCategories = Category.Cat2;
                // Category 2 is excluded from the mask, so falling balls never collide with each
                // other but do reach every other category.
                StructShoot._Ball.CollidesWith = Category.Cat1 | Category.Cat3 | Category.Cat4 | Category.Cat5 | Category.Cat6 | Category.Cat7 | Category.Cat8
                    | Category.Cat9 | Category.Cat10 | Category.Cat11 | Category.Cat12 | Category.Cat13 | Category.Cat14 | Category.Cat15 | Category.Cat16
                    | Category.Cat17 | Category.Cat18 | Category.Cat19 | Category.Cat20 | Category.Cat21 | Category.Cat22 | Category.Cat23 | Category.Cat24
                    | Category.Cat25 | Category.Cat26 | Category.Cat27 | Category.Cat28 | Category.Cat29 | Category.Cat30 | Category.Cat31;
                // UserData carries the colour with a second component of 1; pooled bodies from
                // AddUnused have no UserData until this point.
                StructShoot._Ball.UserData = Vector2(Colour, 1);
                ListDisjoint.Add(StructShoot._Ball);
                // Pooled bodies already got the collision handler in AddUnused, so this path does
                // not attach it again.
                ListUnusedDisjoint.RemoveAt(ListUnusedDisjoint.Count - 1);
                return;
            }

            // The radius is 25 converted through ConvertUnits, with density 0.5, matching the
            // pooled bodies.
            StructShoot._Ball = BodyFactory.CreateCircle(_MyWorld, FarseerPhysics.ConvertUnits.ToSimUnits(25), 0.5f, new Vector2(0, 0));
            StructShoot._Ball.BodyType = BodyType.Dynamic;
            StructShoot._Ball.Position = Pos;
            StructShoot._Ball.Restitution = 0.2f;
            StructShoot._Ball.LinearVelocity = Vector2(ran.Next(-3, 3), -3);
            StructShoot._Ball.CollisionCategories = Category.Cat2;
            StructShoot._Ball.CollidesWith = Category.Cat1 | Category.Cat3 | Category.Cat4 | Category.Cat5 | Category.Cat6 | Category.Cat7 | Category.Cat8
                | Category.Cat9 | Category.Cat10 | Category.Cat11 | Category.Cat12 | Category.Cat13 | Category.Cat14 | Category.Cat15 | Category.Cat16
                | Category.Cat17 | Category.Cat18 | Category.Cat19 | Category.Cat20 | Category.Cat21 | Category.Cat22 | Category.Cat23 | Category.Cat24
                | Category.Cat25 | Category.Cat26 | Category.Cat27 | Category.Cat28 | Category.Cat29 | Category.Cat30 | Category.Cat31;
            StructShoot._Ball.OnCollision += _FallingBall_OnCollision;
            StructShoot._Ball.UserData = Vector2(Colour, 1);
            ListDisjoint.Add(StructShoot._Ball);
            // The counter also rises for bodies created on demand, not only for pooled ones.
            MaxUnUsed++;
        }

        /// <summary>
        /// Pre-creates 50 static, colourless circle bodies with the collision handler attached, so
        /// CreatedFallingBall can reuse them later.
        /// </summary>
        private void AddUnused()
        {
            for (int i = 0; i < 50; i++)
            {
                StructShoot._Ball = BodyFactory.CreateCircle(_MyWorld, FarseerPhysics.ConvertUnits.ToSimUnits(25), 0.5f, new Vector2(0, 0));
                StructShoot._Colour = -1;
                StructShoot._Ball.BodyType = BodyType.Static;
                // Each body is placed by its index in the pool, so successive bodies get x
                // positions of 0, 1, 2 and so on.
                StructShoot._Ball.Position = Vector2(ListUnusedDisjoint.Count, 200);
                StructShoot._Ball.Restitution = 0.8f;
                StructShoot.YSpeed = 1;
                StructShoot._Ball.OnCollision += _FallingBall_OnCollision;
                ListUnusedDisjoint.Add(StructShoot);
                MaxUnUsed++;
            }
        }

        /// <summary>
        /// Frees isolated ListPet balls, removes balls no longer attached to the anchors, may queue
        /// an encouragement message, and trims empty rows from the end of ListBall.
        /// </summary>
        private void UpdateRemoveDisjoint()
        {
            List<int> ListDisconnected = new List<int>();
            List<int> ListProtected = new List<int>();
            // A pet whose six neighbour colours are all -1 has nothing around it, so it is counted
            // as popped, cleared and removed from ListPet.
            for (int i = 0; i < ListPet.Count; i++)
            {
                bool check = true;
                for (int a = 0; a < 6; a++)
                {
                    if (ListBall[ListPet[i]].Colour[a] != -1)
                    {
                        check = false;
                        break;
                    }
                }
                if (check)
                {
                    ListBirdAfterFree.Add(ListBall[ListPet[i]]);
                    BubblePopped = Point(BubblePopped.X + 1, BubblePopped.Y);
                    ChangeBallColor(ListPet[i], -1);
                    ListPet.RemoveAt(i);
                    // Setting i to -1 restarts the scan at 0 after the removal, because clearing
                    // this ball can change the neighbour colours of other pets.
                    i = -1;
                    continue;
                }
                // Indices that no longer hold a bird are dropped from ListPet, and i steps back so
                // that no entry is skipped.
                if (ListPet.Count > 0)
                {
                    if (!BallIsBird(ListBall[ListPet[i]]._Colour))
                    {
                        ListPet.RemoveAt(i);
                        i--;
                    }
                }
            }
            // ListDisconnected starts as every coloured ball. Protected balls are taken out below,
            // so what remains is the disconnected set.
            for (int i = 0; i < ListBall.Count; i++)
            {
                if (ListBall[i]._Colour != -1)
                {
                    if (!ListDisconnected.Contains(i))
                        ListDisconnected.Add(i);
                }
            }
            // The first _MaxCol indices form the top row, and every coloured ball there is an
            // anchor.
            for (int i = 0; i < _MaxCol; i++)
            {
                if (ListBall[i]._Colour != -1)
                {
                    ListProtected.Add(i);
                }
            }
            // Balls still in ListPet also act as anchors, so whatever hangs from them stays in
            // place.
            for (int i = 0; i < ListPet.Count; i++)
            {
                ListProtected.Add(ListPet[i]);
            }
            // ListProtected grows inside this loop, which turns it into a breadth-first flood fill
            // from the anchors through every direction with a coloured neighbour.
            for (int i = 0; i < ListProtected.Count; i++)
            {

                for (int a = 0; a < 6; a++)
                {
                    if (ListBall[ListProtected[i]].Colour[a] != -1)
                    {
                        // Contains keeps each index from being added twice, so the fill stops once
                        // no new neighbours are found.
                        if (!ListProtected.Contains(ListProtected[i] + ListBall[ListProtected[i]].Links[a]))
                        {
                            ListProtected.Add(ListProtected[i] + ListBall[ListProtected[i]].Links[a]);
                            
                        }
                    }
                }
            }
            // i steps back after each removal so the element that shifts into place is still
            // tested.
            for (int i = 0; i < ListDisconnected.Count; i++)
            {
                if (ListProtected.Contains(ListDisconnected[i]))
                {
                    ListDisconnected.RemoveAt(i);
                    i--;
                }
            }
            // The message appears only after a real match. Example: a match of 5 plus 12 dropped
            // balls gives (17 - 9) / 5 = 1; the result is capped at 5.
            if (MatchCount > 2)
            {
                if (ListDisconnected.Count + MatchCount > 9)
                {
                    StructEncour.EnType = (ListDisconnected.Count + MatchCount - 9) / 5;
                    if (StructEncour.EnType > 5)
                        StructEncour.EnType = 5;
                    StructEncour.EnColor = 1;
                    StructEncour.EnObj = new TweenAccesors.TweenObject();
                    StructEncour.EnObj.Equation = TweenEquations.easeInBack;
                    StructEncour.EnObj.Location = Vector2(0, 0);
                    screenManager.UpdateTween(StructEncour.EnObj, 2, 1f, Vector2(1f, 0));
                    ListEncourage.Add(StructEncour);
                    AudioManager.PlaySound("clap1");
                }
            }
            // Each disconnected ball is reset to scale 1, recorded, checked, cleared and detached,
            // in that order.
            for (int i = 0; i < ListDisconnected.Count; i++)
            {
                if (ListBall[ListDisconnected[i]].Scale != 1)
                {
                    // The ball is copied out, edited and written back, so the change reaches the
                    // element stored in ListBall.
                    StructBallProp = ListBall[ListDisconnected[i]];
                    StructBallProp.Scale = 1;
                    ListBall[ListDisconnected[i]] = StructBallProp;
                }
                // The ball is recorded here before its colour is cleared, so ListBeforeDisjoint
                // keeps its original state.
                ListBeforeDisjoint.Add(ListBall[ListDisconnected[i]]);

                // CheckBallPropBeforeBlast runs while the ball still has its colour, before
                // ChangeBallColor clears it.
                CheckBallPropBeforeBlast(ListDisconnected[i]);

                StructBallProp = ListBall[ListDisconnected[i]];
                StructBallProp.ShellState = 0;
                ListBall[ListDisconnected[i]] = StructBallProp;
                ChangeBallColor(ListDisconnected[i], -1);
                DetachBallTimmer(ListDisconnected[i]);
            }
            // Clears the flag that UpdatePerformMatch and UpdateGermMatch set, so this pass does
            // not run again until a new pop.
            checkDisjoint = false;

            bool check1 = true;
            int lRemove = 0;
            // Scans backwards from the end of ListBall for the last coloured ball; i is how far
            // from the end it sits.
            for (int i = 1; i < ListBall.Count - 1; i++)
            {
                if (ListBall[ListBall.Count - i]._Colour != -1)
                {
                    check1 = false;
                    // Within two rows of the end nothing is trimmed; further in, lRemove records
                    // the distance.
                    if (i <= 2 * _MaxCol)
                    {
                        break;
                    }
                    else
                    {
                        lRemove = i;
                        check1 = true;
                        break;
                    }
                }
            }
            // If no coloured ball is found, lRemove stays 0 and becomes negative below, so the
            // loop removes nothing.
            if (check1)
            {
                // Example with _MaxCol 10 and i 37: rounding down gives 30, and subtracting two
                // rows leaves 10 slots to remove.
                lRemove -= lRemove % _MaxCol;
                lRemove -= 2 * _MaxCol;
                for (int i = 0; i < lRemove; i++)
                {
                    // Map.FixtureList and ListBall lose their last element together, which keeps
                    // their indices paired.
                    Map.FixtureList.RemoveAt(ListBall.Count - 1);
                    ListBall.RemoveAt(ListBall.Count - 1);
                }
            }

            Run = true;
        }

        private void UpdateCheckBirdIsFree()
        {
            bool check;
            for (int i = 0; i < ListPet.Count; i++)
            {
                check = true;
                {
                    if (ListBall[ListPet[i]]._Colour != -1)
                    {
                        for (int z = 0; z < 6; z++)
                        {
                            if (ListBall[ListPet[i]].Colour[z] != -1)
                            {
                                check = false;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a kinematic rectangle. Width and height go through ConvertUnits, the position is
        /// divided by 100, and the rotation is given in degrees.
        /// </summary>
        private Body CreateBody(float pos0, float pos1, int Wid, int Hig, int Rot)
        {
            Body tempBody = BodyFactory.CreateRectangle(_MyWorld, FarseerPhysics.ConvertUnits.ToSimUnits(Wid), FarseerPhysics.ConvertUnits.ToSimUnits(Hig), 1f);
            tempBody.BodyType = BodyType.Kinematic;
            tempBody.Rotation = MathHelper.ToRadians(Rot);
            tempBody.Position = Vector2(pos0 / 100f, pos1 / 100f);
            tempBody.CollisionCategories = Category.Cat1;
            // Category 1 is excluded from the mask, so these bodies collide with every category
            // except their own.
            tempBody.CollidesWith = Category.Cat2 | Category.Cat3 | Category.Cat4 | Category.Cat5 | Category.Cat6 | Category.Cat7 | Category.Cat8
                | Category.Cat9 | Category.Cat10 | Category.Cat11 | Category.Cat12 | Category.Cat13 | Category.Cat14 | Category.Cat15 | Category.Cat16
                | Category.Cat17 | Category.Cat18 | Category.Cat19 | Category.Cat20 | Category.Cat21 | Category.Cat22 | Category.Cat23 | Category.Cat24
                | Category.Cat25 | Category.Cat26 | Category.Cat27 | Category.Cat28 | Category.Cat29 | Category.Cat30 | Category.Cat31;
            return tempBody;
        }

        /// <summary>
        /// In Farseer, returning false from OnCollision cancels the contact, so a falling ball
        /// keeps a contact only when a ListPot body is part of it.
        /// </summary>
        private bool _FallingBall_OnCollision(Fixture fixtureA, Fixture fixtureB, FarseerPhysics.Dynamics.Contacts.Contact contact)
        {

            if ((ListPot.Contains(fixtureB.Body) && ListDisjoint.Contains(fixtureA.Body)) || (ListPot.Contains(fixtureA.Body) && ListDisjoint.Contains(fixtureB.Body)))
            {
                return true;
            }
            // This test reads ListShootedBall[0], so it needs at least one shot ball once the
            // first test fails.
            if ((ListPot.Contains(fixtureA.Body) && ListShootedBall[0]._Ball == fixtureB.Body) || (ListPot.Contains(fixtureB.Body) && ListShootedBall[0]._Ball == fixtureA.Body))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves a pending match request in ListPerformMatch, pops and scores the result, and
        /// always leaves the list empty.
        /// </summary>
        private void UpdatePerformMatch()
        {
            // Only a list holding exactly one index is treated as a new request; a longer list
            // goes straight to the pop and score steps.
            if (ListPerformMatch.Count == 1)
            {
                // A single entry of 12345 drops the request without any matching.
                if (ListPerformMatch[0] == 12345)
                {
                    ListPerformMatch.Clear();
                }
                else if (ListBall[ListPerformMatch[0]]._Colour == 17)
                {
                    // A ball of colour 17 flood-matches from each neighbour that BallIsColorBall
                    // accepts, and keeps only the clusters of three or more.
                    int LInd = ListPerformMatch[0];
                    ListPerformMatch.Clear();
                    List<int> ListPetOfRainbow = new List<int>();
                    for (int i = 0; i < 6; i++)
                    {
                        if (BallIsColorBall(ListBall[LInd].Colour[i]))
                        {
                            ListPerformMatch = PerformMatch(LInd + ListBall[LInd].Links[i]);
                            if (ListPerformMatch.Count > 2)
                            {
                                for (int a = 0; a < ListPerformMatch.Count; a++)
                                {
                                    ListPetOfRainbow.Add(ListPerformMatch[a]);
                                }
                                ListPerformMatch.Clear();
                            }
                        }
                    }
                    // The colour-17 ball goes first in the pop list, followed by every kept
                    // cluster, and is then set to colour 6.
                    if (ListPetOfRainbow.Count > 0)
                    {
                        // A last direction with fewer than 3 is left in the list; it is not popped.
                        ListPerformMatch.Clear();
                        ListPerformMatch.Add(LInd);
                        for (int i = 0; i < ListPetOfRainbow.Count; i++)
                        {
                            ListPerformMatch.Add(ListPetOfRainbow[i]);
                        }
                        ListPetOfRainbow.Clear();
                        ChangeBallColor(LInd, 6);
                    }
                }
                else
                {
                    // Any other ball is matched by flood fill from its own index.
                    ListPerformMatch = PerformMatch(ListPerformMatch[0]);
                }



                checkToAddBlanck();
                changeBallTimmer = true;
            }
            // UpdateActivatePowerBomb sees the matched list before scoring and clearing.
            if (ListPerformMatch.Count > 0)
            {
                UpdateActivatePowerBomb();
            }
            if (ListPerformMatch.Count != 0)
            {
                // A miss sets ScoreMeter to 0 or 10 at random, because Random.Next(0, 2) returns 0
                // or 1.
                if (ListPerformMatch.Count < 3)
                {
                    // Otherwise ScoreMeter keeps rising. Example: starting from 10, two matches of
                    // 4 give 20 and then 30 points per ball.
                    ScoreMeter = ran.Next(0, 2) * 10;
                }
                else
                {
                    MainPage.DailyTaskVariable[1] += ListPerformMatch.Count;
                    new DBHelper.DatabaseHelperClass();
                    MainPage.storeDTS(1, MainPage.DailyTaskVariable[1]);

                    // The encouragement message is placed at the first popped ball, and MatchCount
                    // feeds its size test in UpdateRemoveDisjoint.
                    StructEncour.EnPos = ListBall[ListPerformMatch[0]].OffSet + Map.Position;

                    MatchCount = ListPerformMatch.Count;

                    // Clusters of 11 or more add 20 to ScoreMeter instead of 10.
                    if (ListPerformMatch.Count > 10)
                    {
                        ScoreMeter += 20;
                    }
                    else
                    {
                        ScoreMeter += 10;
                    }
                    BubblePopped = Point(BubblePopped.X + ListPerformMatch.Count, BubblePopped.Y);
                    for (int i = 0; i < ListPerformMatch.Count; i++)
                    {
                        // Every popped ball gets a score popup with the current ScoreMeter, shown
                        // in colour 6, plus a blast animation.
                        ListScore.Add(GetScore(ScoreMeter, Map.Position + ListBall[ListPerformMatch[i]].OffSet, 0.8f, 6));
                        ListAnimationBlast.Add(GetAnimate(ListBall[ListPerformMatch[i]]._Colour, ListBall[ListPerformMatch[i]].OffSet, -1, 1));
                        ChangeBallColor(ListPerformMatch[i], -1);
                        DetachBallTimmer(ListPerformMatch[i]);
                    }
                    UpdateCheckBirdIsFree();
                    // Sets checkDisjoint so that balls left hanging after this pop can be removed.
                    checkDisjoint = true;
                    Adjust = 5;
                }
            }
            // Clearing at the end means a pop list of any length never carries over to the next
            // call.
            ListPerformMatch.Clear();
        }

        /// <summary>
        /// Fills the shared StructScore field and returns it, so each call overwrites the previous
        /// values.
        /// </summary>
        private TypeScore GetScore(int LScore, Vector2 Lpo, float p, int Color)
        {
            StructScore.Score = LScore;
            StructScore.Pos = Lpo;
            StructScore.Scale = p;
            // Colours outside the range of BubbleColor fall back to 6.
            if (Color < BubbleColor.Length)
            {
                StructScore.Colo = Color;
            }
            else
            {
                StructScore.Colo = 6;
            }
            return StructScore;
        }

        /// <summary>
        /// Fills the shared StructAnimate field in the same way; the callers here pass a count of
        /// -1.
        /// </summary>
        private Animate GetAnimate(int LColor, Vector2 Pos, int Count, int TimeForEachFram = 1)
        {
            StructAnimate.Color = LColor;
            StructAnimate.Posi = Pos;
            StructAnimate.Counter = Count;
            StructAnimate.TimeForEachFrame = TimeForEachFram;
            return StructAnimate;
        }

        /// <summary>
        /// Flood-matches from LInd and pops the cluster only when it has at least 4 balls and
        /// ListVGear is empty.
        /// </summary>
        private void UpdateGermMatch(int LInd)
        {
            ListGermMatch = PerformMatch(LInd);

            if (ListGermMatch.Count > 3 && ListVGear.Count == 0)
            {
                for (int i = 0; i < ListGermMatch.Count; i++)
                {
                    ListAnimationGermBlast.Add(GetAnimate(105, ListBall[ListGermMatch[i]].OffSet, -1, 1));
                    ChangeBallColor(ListGermMatch[i], -1);
                }
                UpdateCheckBirdIsFree();
                checkDisjoint = true;
            }
            // While ListVGear has entries, ListGermMatch keeps its match result after this call.
            if (ListVGear.Count == 0)
            {
                ListGermMatch.Clear();
            }
        }

        /// <summary>
        /// Flood fill: cluster grows as it is read, and each member adds its neighbours at index
        /// plus Links[a]. Example: ball 12 with Links[a] = 1 and a matching Colour[a] adds 13.
        /// </summary>
        private List<int> PerformMatch(int LIndex)
        {
            List<int> cluster = new List<int>();
            cluster.Add(LIndex);
            for (int i = 0; i < cluster.Count; i++)
            {
                for (int a = 0; a < 6; a++)
                {
                    // Indices at or past the end of ListBall are skipped instead of read.
                    if (cluster[i] < ListBall.Count)
                    {
                        // Neighbours are compared with the starting ball's colour, and colour 17
                        // neighbours join any cluster; Contains prevents duplicates.
                        if (ListBall[cluster[0]]._Colour == ListBall[cluster[i]].Colour[a] && !cluster.Contains(ListBall[cluster[i]].Links[a] + cluster[i]))
                        {
                            cluster.Add(ListBall[cluster[i]].Links[a] + cluster[i]);
                        }
                        else if (17 == ListBall[cluster[i]].Colour[a] && !cluster.Contains(ListBall[cluster[i]].Links[a] + cluster[i]))
                        {
                            cluster.Add(ListBall[cluster[i]].Links[a] + cluster[i]);
                        }

                    }
                }
            }

            return cluster;
        }
    }
}
