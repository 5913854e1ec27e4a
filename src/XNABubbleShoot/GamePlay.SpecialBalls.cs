/*
 * Works out what a match does to the special balls around it, and holds the blast, timer, shell
 * and colour-code helpers those effects share. UpdateActivatePowerBomb starts from the first entry
 * of ListPerformMatch, and for some kinds from every entry. It reads each ball's six neighbour
 * offsets in Links[] and the cached neighbour codes in Colour[], which GetLinkColor writes. It
 * gathers special neighbours into one list per kind, then clears, recolours, animates or tweens
 * them, usually setting checkDisjoint and raising BubblePopped.X. BlastAt,
 * CheckBallPropBeforeBlast and DetachBallTimmer remove single cells. BallToAdd and
 * AddToChangeScale queue follow-up work, and the stages run in a fixed order, so each one sees the
 * grid as the earlier stages left it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;
using MonoGame.Extended;
using System.Collections.Generic;
using System.Linq;
using FarseerPhysics.Collision;
using FarseerPhysics.Common;
using Microsoft.Xna.Framework.Media;
using TweenEngine;
using TweenAccesors;

namespace XNABubbleShoot
{
    public partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Runs every special-ball stage for the current match in a fixed order. Most stages index
        /// ListPerformMatch[0] with no count check, so the method expects at least one match entry.
        /// A neighbour of match cell c in direction k is the cell c + Links[k], and its code is
        /// read from the cached Colour[k], not from the neighbour itself.
        /// </summary>
        void UpdateActivatePowerBomb()
        {
            if (ListPerformMatch.Count > 0)
            {
                //Bird
                for (int k = 0; k < 6; k++)
                {
                    // A bird next to the first matched ball is freed. Its record goes into
                    // ListBirdAfterFree before ChangeBallColor sets the cell to -1.
                    if (BallIsBird(ListBall[ListPerformMatch[0]].Colour[k]))
                    {
                        ListBirdAfterFree.Add(ListBall[ListPerformMatch[0] + ListBall[ListPerformMatch[0]].Links[k]]);
                        BubblePopped = Point(BubblePopped.X + 1, BubblePopped.Y);
                        ChangeBallColor(ListPerformMatch[0] + ListBall[ListPerformMatch[0]].Links[k], -1);
                        checkDisjoint = true;
                    }
                }
            }


            //Electric
            for (int i = 0; i < 1; i++)
            {
                // Only i == 0 runs, so only neighbours of the first matched ball can set off an
                // electric ball. The Contains check keeps each index once.
                for (int k = 0; k < 6; k++)
                {
                    if (i == 0 && BallIsElectric(ListBall[ListPerformMatch[i]].Colour[k]))
                    {
                        if (!ListElectric.Contains(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]))
                        {
                            ListElectric.Add(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]);
                        }
                    }

                    
                }
            }
            // Each electric ball clears its whole grid row. The row starts at index - index %
            // _MaxCol: with _MaxCol 10 and index 27 that is 20, so cells 20 to 29 are blasted. The
            // electric cell is set to -1 first, so the occupied check below skips it.
            if (ListElectric.Count > 0)
            {
                for(int l = 0; l < ListElectric.Count; l++)
                {
                    int index = ListElectric[l];
                    ChangeBallColor(index, -1);
                    BubblePopped = Point(BubblePopped.X + 1, BubblePopped.Y);
                    int firstIndex = index - index % _MaxCol;
                    // The row effect is placed at x 0, at the y offset of the row's first cell.
                    ListAnimationElectric.Add(GetAnimate(111, Vector2(0, ListBall[firstIndex].OffSet.Y), 0,1));
                    for (int cell = firstIndex; cell < firstIndex + _MaxCol; cell++)
                    {
                        if (ListBall[cell]._Colour != -1)
                        {
                            BlastAt(cell);
                      
                        }
                     
                    }
                    AudioManager.PlaySound("shock");
                }
                ListElectric.Clear();
                checkDisjoint = true;
                // With any electric hit the method ends here, so no later stage runs in this call,
                // from the timer check through to the fireball.
                return;
            }

            else
            {
          
            //Ballwith timmer
                for (int i = 0; i < 1; i++)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        // A timer ball next to the first matched ball is reset by
                        // AssignNewCategory only when its cached code differs from the matched
                        // ball's code. This check runs only when there was no electric hit.
                        if (ListBallWithTimmer.Contains(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i])
                            && ListBall[ListPerformMatch[0]]._Colour != ListBall[ListPerformMatch[0]].Colour[k])
                        {
                            AssignNewCategory(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]);
                        }
                    }
                }
            }
            //Inventory
            for (int i = 0; i <1; i++)
            {
                for (int k = 0; k < 6; k++)
                {
                    // Incrementor neighbours (code 24) of the first matched ball, each kept once.
                    if (i == 0 && BallIsIncrementor(ListBall[ListPerformMatch[i]].Colour[k]))
                    {
                        if (!ListBallIncrementor.Contains(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]))
                        {
                            ListBallIncrementor.Add(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]);
                        }
                    }
                   
                }

            }

            // Each incrementor adds 8 to MaxBall and queues 8 entries in ListIncrementory, all
            // aimed at InventoryStand[0]. It also adds to the popped count, shows a blast and
            // clears the incrementor's cell.
            if (ListBallIncrementor.Count > 0)
            {
                AudioManager.PlaySound("match");
                BubblePopped = Point(BubblePopped.X + ListBallIncrementor.Count, BubblePopped.Y);
                for (int l = 0; l < ListBallIncrementor.Count; l++)
                {
                    MaxBall = MaxBall + 8;
                    for (int i = 0; i < 8; i++)
                    {
                        StructVBall._Colour = ListBall[ListBallIncrementor[l]]._Colour;
                        StructVBall.FinalPosition = InventoryStand[0];

                        StructVBall._tweenObj = new TweenAccesors.TweenObject();
                        StructVBall._tweenObj.Equation = TweenEngine.TweenEquations.easeNone;
                        // The first of the eight starts at the map offset plus Map.Position. The
                        // other seven use the bare offset.
                        if (i == 0)
                        {
                            StructVBall._tweenObj.Location = ListBall[ListBallIncrementor[l]].OffSet + Map.Position;
                        }
                        else
                            StructVBall._tweenObj.Location = ListBall[ListBallIncrementor[l]].OffSet;
                        ListIncrementory.Add(StructVBall);
                    }
                   
                    // Only ListIncrementory[0] gets a tween here. With two or more incrementors,
                    // the same first entry is started again each time.
                    InitializeTween(ListIncrementory[0]._tweenObj, ListIncrementory[0]._tweenObj.Location,
                                    ListIncrementory[0].FinalPosition, 0.2f);

                    if (MaxBall < 10)
                    {
                        // Inventory entries whose colour is -1 have their physics body removed
                        // from _MyWorld before they leave the list. i-- keeps the loop from
                        // skipping the entry that moves into slot i. After each removal, the new
                        // first entry is moved to InventoryStand[0].
                        for (int i = 0; i < ListInventory.Count; i++)
                        {
                            if (ListInventory[i]._Colour == -1)
                            {
                                _MyWorld.RemoveBody(ListInventory[i]._Ball);
                                ListInventory.RemoveAt(i);
                                i--;
                                if (ListInventory.Count > 0)
                                {
                                    ListInventory[0]._Ball.Position = InventoryStand[0];
                                }

                            }
                        }
                        // Tops the inventory up to two entries with BallNone, calling
                        // InventoryUpdationNew for slot 0 or 1 as each entry is added. With two or
                        // more entries already there, nothing is added.
                        for (int i = ListInventory.Count; i < 2; i++)
                        {
                            AddInventory((int)AllCommans.BallName.BallNone);
                            if (i == 0)
                            {
                                InventoryUpdationNew(0, 2, 0);
                            }


                            else if (i == 1)
                            {
                                InventoryUpdationNew(1, 2, 1);
                            }
                        }
                    }


                    ListAnimationBlast.Add(GetAnimate(6, ListBall[ListBallIncrementor[l]].OffSet, -1, 1));

                    ChangeBallColor(ListBallIncrementor[l], -1);
                }
                ListBallIncrementor.Clear();
                checkDisjoint = true;
            }
           
            //ColorBomb
            if (BallIsColorBall(ListBall[ListPerformMatch[0]]._Colour))
            {
                for (int i = 0; i < 1; i++)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        // Colour bombs (codes 10 to 15) are gathered only when the first matched
                        // ball is a plain colour, 0 to 5.
                        if (i == 0 && BallIsColorBomb(ListBall[ListPerformMatch[i]].Colour[k]))
                        {
                            if (!ListColorBomb.Contains(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]))
                            {
                                ListColorBomb.Add(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]);
                            }
                        }                       
                    }

                }

            }

            if (ListColorBomb.Count > 0)
            {
                for (int l = 0; l < ListColorBomb.Count; l++)
                {
                    AudioManager.PlaySound("match");
                    // A colour bomb handled earlier in this loop can recolour a later one in the
                    // same row to a plain colour. Entries no longer in 10 to 15 are dropped, and l
                    // steps back so the next entry is not skipped.
                    if (!BallIsColorBomb(ListBall[ListColorBomb[l]]._Colour))
                    {
                        ListColorBomb.RemoveAt(l);
                        l--;
                        continue;
                    }
                    int Index = ListColorBomb[l];
                    // The paint colour is the bomb code minus 10, so 13 gives 3.
                    int tColorClr = ListBall[Index]._Colour - 10;


                    int FirstIndexRow = Index - Index % _MaxCol;
                    int nextFirstIndexRow = FirstIndexRow + _MaxCol;
                    ListAnimationHalfBalllBlast.Add(GetAnimate(8, ListBall[Index].OffSet, -1, 1));

                    BallToAdd(tColorClr);
                    // Spreads from Index both ways, staying inside the row between FirstIndexRow
                    // and nextFirstIndexRow. Birds, empty cells and match members keep their
                    // colour. The scale is (i * 5) + 10: 10 at the bomb, 25 three cells away. At i
                    // = 0 both branches hit Index itself, so the bomb cell takes the paint colour
                    // too.
                    for (int i = 0; i < _MaxCol; i++)
                    {
                        if (i + Index >= FirstIndexRow && i + Index < nextFirstIndexRow
                            && !BallIsBird(ListBall[i + Index]._Colour)
                            && ListBall[i + Index]._Colour != -1 && !ListPerformMatch.Contains(i + Index))
                        {
                            ChangeBallColor(i + Index, tColorClr);
                            AddToChangeScale(i + Index, (i * 5) + 10);
                        }
                        if (Index - i >= FirstIndexRow && Index - i < nextFirstIndexRow
                         && !BallIsBird(ListBall[Index - i]._Colour)
                         && ListBall[Index - i]._Colour != -1 && !ListPerformMatch.Contains(Index - i))
                        {


                            ChangeBallColor(Index - i, tColorClr);
                            AddToChangeScale(Index - i, (i * 5) + 10);
                        }
                    }
                }
                ListColorBomb.Clear();

            }

            //BombCollision
            for (int i = 0; i < 1; i++)
            {
                for (int k = 0; k < 6; k++)
                {
                    // Bomb neighbours (code 22) of the first matched ball, each kept once.
                    if (i == 0 && BallIsBomb(ListBall[ListPerformMatch[i]].Colour[k]))
                    {
                        if (!ListBomb.Contains(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]))
                        {
                            ListBomb.Add(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]);
                        }
                    }
                   
                }
          
            }

            // Each bomb clears itself, then blasts every neighbour whose cached code is not -1, so
            // it reaches one ring of cells.
            if (ListBomb.Count > 0)
            {
                for (int l = 0; l < ListBomb.Count; l++)
                {
                    ListAnimationBomb.Add(GetAnimate(202, ListBall[ListBomb[l]].OffSet, 0, 2));
                    ChangeBallColor(ListBomb[l], -1);
                    BubblePopped = Point(BubblePopped.X + 1, BubblePopped.Y);
                    AudioManager.PlaySound("bomb");
                    for (int m = 0; m < 6; m++)
                    {
                        if (ListBall[ListBomb[l]].Colour[m] != -1)
                            BlastAt(ListBomb[l] + ListBall[ListBomb[l]].Links[m]);
                    }
                }
                ListBomb.Clear();
                checkDisjoint = true;
            }

            //BallCollision
            if (ListPerformMatch.Count > 0)
            {
                // When the first matched ball has code 18 or 39, it is cleared and blasts two
                // rings. For each direction k, chosen cells next to that neighbour are blasted
                // first, then the neighbour itself if it is occupied.
                if (ListBall[ListPerformMatch[0]]._Colour == 18 ||
                                  ListBall[ListPerformMatch[0]]._Colour == 39)
                {
                    int Index = ListPerformMatch[0];
                    AudioManager.PlaySound("bomb");
                    ListAnimationBomb.Add(GetAnimate(202, ListBall[Index].OffSet, 0, 2));
                    ChangeBallColor(Index, -1);
                    BubblePopped = Point(BubblePopped.X + 1, BubblePopped.Y);
                    for (int k = 0; k < 6; k++)
                    {
                        int bomIndex = Index + ListBall[Index].Links[k];



                        // Only the upper bound of bomIndex is checked before its own Links and
                        // Colour are read.
                        if (ListBall.Count > bomIndex)
                        {
                            // Each k picks which of the neighbour's own directions are blasted. k
                            // = 0 blasts through directions 0, 1 and 2, k = 2 only through 2, and
                            // k = 4 through 2, 4 and 5. Directions not listed for a k are not
                            // reached from that neighbour.
                            switch (k)
                            {
                                case 0:
                                    if (ListBall[bomIndex].Colour[0] != -1)
                                        BlastAt(bomIndex + ListBall[bomIndex].Links[0]);
                                    if (ListBall[bomIndex].Colour[1] != -1)
                                        BlastAt(bomIndex + ListBall[bomIndex].Links[1]);
                                    if (ListBall[bomIndex].Colour[2] != -1)
                                        BlastAt(bomIndex + ListBall[bomIndex].Links[2]);
                                    break;
                                case 1:
                                    if (ListBall[bomIndex].Colour[1] != -1)
                                        BlastAt(bomIndex + ListBall[bomIndex].Links[1]);
                                    if (ListBall[bomIndex].Colour[3] != -1)
                                        BlastAt(bomIndex + ListBall[bomIndex].Links[3]);
                                    break;
                                case 2:
                                    if (ListBall[bomIndex].Colour[2] != -1)
                                        BlastAt(bomIndex + ListBall[bomIndex].Links[2]);
                                    break;
                                case 3:
                                    if (ListBall[bomIndex].Colour[3] != -1)
                                        BlastAt(bomIndex + ListBall[bomIndex].Links[3]);
                                    break;
                                case 4:
                                    if (ListBall[bomIndex].Colour[2] != -1)
                                        BlastAt(bomIndex + ListBall[bomIndex].Links[2]);
                                    if (ListBall[bomIndex].Colour[4] != -1)
                                        BlastAt(bomIndex + ListBall[bomIndex].Links[4]);
                                    if (ListBall[bomIndex].Colour[5] != -1)
                                        BlastAt(bomIndex + ListBall[bomIndex].Links[5]);
                                    break;
                                case 5:
                                    if (ListBall[bomIndex].Colour[3] != -1)
                                        BlastAt(bomIndex + ListBall[bomIndex].Links[3]);
                                    if (ListBall[bomIndex].Colour[5] != -1)
                                        BlastAt(bomIndex + ListBall[bomIndex].Links[5]);
                                    break;
                            }


                        }
                        // Whether the first-ring cell is occupied comes from the matched ball's
                        // cached Colour[k].
                        if (ListBall[Index].Colour[k] != -1)
                            BlastAt(bomIndex);
                    }

                    checkDisjoint = true;
                }
            }





            //Filler
            if (BallIsColorBall(ListBall[ListPerformMatch[0]]._Colour))
            {
                for (int i = 0; i < 1; i++)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        // Filler neighbours (code 21) are gathered only when the first matched
                        // ball is a plain colour.
                        if (i == 0 && BallIsFiller(ListBall[ListPerformMatch[i]].Colour[k]))
                        {
                            if (!ListFiller.Contains(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]))
                            {
                                ListFiller.Add(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]);
                            }
                        }
                       
                    }

                }

            }

            // Each filler takes the first matched ball's colour. Every neighbour slot whose cached
            // code is -1 is painted that colour as well, and all painted cells are scaled at 10.
            // BallToAdd is called once, with that colour.
            if (ListFiller.Count > 0)
            {
                AudioManager.PlaySound("match");
                BallToAdd(ListBall[ListPerformMatch[0]]._Colour);
                for (int l = 0; l < ListFiller.Count; l++)
                {
                    int Index = ListFiller[l];
                    ListAnimationFillerBreak.Add(GetAnimate(203, ListBall[Index].OffSet, 0, 3));
                    ChangeBallColor(Index, ListBall[ListPerformMatch[0]]._Colour);
                    AddToChangeScale(Index, 10);
                    for (int k = 0; k < 6; k++)
                    {
                        if (ListBall[Index].Colour[k] == -1)
                        {
                            ChangeBallColor(Index + ListBall[Index].Links[k], ListBall[ListPerformMatch[0]]._Colour);
                            AddToChangeScale(Index + ListBall[Index].Links[k], 10);
                        }
                    }
                }
                ListFiller.Clear();
                checkDisjoint = true;
            }
            //Diamond
            if (BallIsColorBall(ListBall[ListPerformMatch[0]]._Colour))
            {
                for (int i = 0; i < ListPerformMatch.Count; i++)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        // Diamonds (code 20) are gathered next to any member of the match, but
                        // only when the match has three or more entries.
                        if (ListPerformMatch.Count > 2 && BallIsDiamond(ListBall[ListPerformMatch[i]].Colour[k]))
                        {
                            if (!ListDiamond.Contains(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]))
                            {
                                ListDiamond.Add(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]);
                            }
                        }
                        
                    }
                }

            }
            if (ListDiamond.Count > 0)
            {
                AudioManager.PlaySound("match");
                BallToAdd(ListBall[ListPerformMatch[0]]._Colour);
                for (int l = 0; l < ListDiamond.Count; l++)
                {
                    ChangeBallColor(ListDiamond[l], ListBall[ListPerformMatch[0]]._Colour);
                    AddToChangeScale(ListDiamond[l], 10);
                    // AnimationIndex is set to the diamond's index before GetAnimate is called for
                    // it.
                    StructAnimate.AnimationIndex = ListDiamond[l];
                    ListAnimationBlast.Add(GetAnimate(8, ListBall[ListDiamond[l]].OffSet, 0, 3));
                }
                ListDiamond.Clear();
                checkDisjoint = true;
            }

            //Hidden
            for (int i = 0; i < 1; i++)
            {
                for (int k = 0; k < 6; k++)
                {
                    // Hidden neighbours (codes 30 to 36) of the first matched ball start a group.
                    if (i == 0 && BallIsHidden(ListBall[ListPerformMatch[i]].Colour[k]))
                    {
                        if (!ListHidden.Contains(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]))
                        {
                            ListHidden.Add(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]);
                        }
                    }
                   
                }
            

            }

            if (ListHidden.Count > 0)
            {
                AudioManager.PlaySound("match");
                // The outer loop reads ListHidden.Count again on each pass. Hidden cells added
                // during the scan are scanned too, so the whole connected hidden group is
                // revealed.
                for (int i = 0; i < ListHidden.Count; i++)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        if (BallIsHidden(ListBall[ListHidden[i]].Colour[k]))
                        {
                            if (!ListHidden.Contains(ListBall[ListHidden[i]].Links[k] + ListHidden[i]))
                            {
                                ListHidden.Add(ListBall[ListHidden[i]].Links[k] + ListHidden[i]);
                            }
                        }

                    }
                }
                // One random colour, 0 to 5, is shared by every code-36 ball in this reveal.
                int ranColor = ran.Next(0, 6);
                for (int l = 0; l < ListHidden.Count; l++)
                {
                    if (ListBall[ListHidden[l]]._Colour != -1)
                    {
                        if (ListBall[ListHidden[l]]._Colour != 36)
                        {
                            // Codes 30 to 35 reveal as the code minus 30, so 32 gives 2.
                            ChangeBallColor(ListHidden[l], ListBall[ListHidden[l]]._Colour - 30);
                        }
                        else
                        {
                            ChangeBallColor(ListHidden[l], ranColor);
                        }

                        AddToChangeScale(ListHidden[l], 10);
                    }

                }
                // BallToAdd gets the first group member's colour after the reveal. If that is not
                // 0 to 5, BallToAdd makes no change.
                BallToAdd(ListBall[ListHidden[0]]._Colour);
                ListHidden.Clear();
                checkDisjoint = true;
            }

            //Bubble
            if (ListPerformMatch.Count > 2)
            {
                for (int i = 0; i < ListPerformMatch.Count; i++)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        // With three or more matched, bubble neighbours (code 6) of any member are
                        // popped.
                        if (ListPerformMatch[i] < ListBall.Count && BallIsBubble(ListBall[ListPerformMatch[i]].Colour[k]))
                        {
                            if (!ListBubble.Contains(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]))
                            {
                                ListBubble.Add(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]);
                            }
                        }
                        
                    }
                }
                if (ListBubble.Count > 0)
                {
                    for (int l = 0; l < ListBubble.Count; l++)
                    {
                        // The bubble's own code is the animation id, read before ChangeBallColor
                        // clears the cell.
                        ListAnimationBlast.Add(GetAnimate(ListBall[ListBubble[l]]._Colour, ListBall[ListBubble[l]].OffSet, -1, 1));
                        ChangeBallColor(ListBubble[l], -1);
                    }
                    ListBubble.Clear();
                    checkDisjoint = true;
                }
            }


            // Black hole and germ effects apply only to matches of one or two balls.
            if (ListPerformMatch.Count < 3){
                //BlackHole
                for (int i = 0; i < 1; i++)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        // The first black-hole neighbour ends the scan. StructBlackHole stores the
                        // matched colour, the black hole's index and a 0.5 tween from the matched
                        // ball to it. Then the matched ball is cleared, and the black hole's
                        // blackholeCount goes up by one.
                        if (i == 0 && BallIsBlackHole(ListBall[ListPerformMatch[i]].Colour[k]))
                        {
                            StructBlackHole._Colour = ListBall[ListPerformMatch[0]]._Colour;
                            StructBlackHole.Index = ListPerformMatch[i] + ListBall[ListPerformMatch[i]].Links[k];
                            StructBlackHole._tweenObj = new TweenAccesors.TweenObject();
                            StructBlackHole._tweenObj.Location = ListBall[ListPerformMatch[i]].OffSet;
                            InitializeTween(StructBlackHole._tweenObj, StructBlackHole._tweenObj.Location,
                                            ListBall[ListPerformMatch[i] + ListBall[ListPerformMatch[i]].Links[k]].OffSet, 0.5f);
                            ChangeBallColor(ListPerformMatch[i], -1);
                            StructBallProp = ListBall[ListPerformMatch[i] + ListBall[ListPerformMatch[i]].Links[k]];
                            StructBallProp.blackholeCount++;
                            // With i fixed at 0, this write goes back to the same black-hole cell
                            // read two lines above.
                            ListBall[ListPerformMatch[0] + ListBall[ListPerformMatch[i]].Links[k]] = StructBallProp;





                            BubblePopped = Point(BubblePopped.X + 1, BubblePopped.Y);
                            break;
                        }
                    }

                }

                //Germ
                for (int i = 0; i < 1; i++)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        // On the first germ neighbour (code 28): if any neighbour of the matched
                        // ball has code 26, the matched ball becomes a germ and UpdateGermMatch
                        // runs on it. Otherwise the ball is queued in ListGermAttack with 0.
                        if (i == 0 && BallIsGerm(ListBall[ListPerformMatch[i]].Colour[k]))
                        {
                            if (ListBall[ListPerformMatch[i]].Colour[0] == 26 ||
                            ListBall[ListPerformMatch[i]].Colour[1] == 26 ||
                            ListBall[ListPerformMatch[i]].Colour[2] == 26 ||
                            ListBall[ListPerformMatch[i]].Colour[3] == 26 ||
                            ListBall[ListPerformMatch[i]].Colour[4] == 26 ||
                            ListBall[ListPerformMatch[i]].Colour[5] == 26)
                            {

                                ChangeBallColor(ListPerformMatch[i], 28);
                                UpdateGermMatch(ListPerformMatch[i]);
                            }
                            else
                                ListGermAttack.Add(new Point(ListPerformMatch[i], 0));
                            break;
                        }
                    }

                }
            
            }

        int end;
        // With exactly two match entries, only the first is scanned for question marks. Otherwise
        // every entry is scanned, and an empty match scans none.
        if (ListPerformMatch.Count == 2)
            end = 1;
        else
            end = ListPerformMatch.Count;

            //Question Mark
            for (int i = 0; i < end; i++)
            {
                for (int k = 0; k < 6; k++)
                {
                    // i and the match index are checked against their list sizes before ListBall
                    // is read.
                    if (i < ListPerformMatch.Count && ListPerformMatch[i] < ListBall.Count && BallIsQuestion(ListBall[ListPerformMatch[i]].Colour[k]))
                    {
                        if (!ListQuestionMark.Contains(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]))
                        {
                            ListQuestionMark.Add(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]);
                        }
                    }
                   
                }
           
            }


            if (ListQuestionMark.Count > 0)
            {
                // The draw range is 0..5, as in the hidden-ball reveal.
                int ranColor = ran.Next(0, 6);
                // Codes 40 to 45 reveal as the code minus 40, so 43 gives 3. Code 46 takes the
                // shared random colour.
                for (int l = 0; l < ListQuestionMark.Count; l++)
                {
                    if (ListBall[ListQuestionMark[l]]._Colour != 46)
                    {
                        ChangeBallColor(ListQuestionMark[l], ListBall[ListQuestionMark[l]]._Colour - 40);
                        AddToChangeScale(ListQuestionMark[l], 10);
                    }
                    else
                    {
                        ChangeBallColor(ListQuestionMark[l], ranColor);
                        AddToChangeScale(ListQuestionMark[l], 10);
                    }
                }

                // Revealed balls whose colour equals the first matched ball's colour join
                // ListPerformMatch. The crystal stage below then sees the larger count.
                for (int l = 0; l < ListQuestionMark.Count; l++)
                {
                    if (ListBall[ListPerformMatch[0]]._Colour == ListBall[ListQuestionMark[l]]._Colour)
                    {
                        ListPerformMatch.Add(ListQuestionMark[l]);
                    }
                }
                ListQuestionMark.Clear();
                checkDisjoint = true;
            }

            //Crystal
            if (ListPerformMatch.Count > 2)
            {
                // Crystal neighbours (codes 90 to 95) of any member of a match of three or more
                // turn into the code minus 90, so 94 gives 4. This does not count as a pop.
                for (int i = 0; i < ListPerformMatch.Count; i++)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        if (BallIsCrystal(ListBall[ListPerformMatch[i]].Colour[k]))
                        {
                            if (!ListCrystal.Contains(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]))
                            {
                                ListCrystal.Add(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]);
                            }
                        }
                        
                    }
                }
                if (ListCrystal.Count > 0)
                {
                    for(int l = 0; l < ListCrystal.Count; l++)
                        {
                        ChangeBallColor(ListCrystal[l], ListBall[ListCrystal[l]]._Colour - 90);
                    }
                    ListCrystal.Clear();
                    checkDisjoint = true;
                }
            }

            //FireBall
            List<int> BreakFireBall = new List<int>();
            for (int i = 0; i < 1; i++)
            {
                for (int k = 0; k < 6; k++)
                {
                    // Fireball neighbours (code 29) of the first matched ball go into a list local
                    // to this call.
                    if (i == 0 && BallIsFireBall(ListBall[ListPerformMatch[i]].Colour[k]))
                    {
                        if (!BreakFireBall.Contains(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]))
                        {
                            BreakFireBall.Add(ListBall[ListPerformMatch[i]].Links[k] + ListPerformMatch[i]);
                        }
                    }
                   
                }

            }

            if (BreakFireBall.Count > 0)
            {
                for (int l = 0; l < BreakFireBall.Count; l++)
                {
                    List<int> list = new List<int>();

                    BubblePopped = Point(BubblePopped.X + 1, BubblePopped.Y);
                    ChangeBallColor(BreakFireBall[l], -1);
                    // Candidate targets are plain-colour cells at higher indices than the
                    // fireball.
                    for (int p = BreakFireBall[l] + 1; p < ListBall.Count; p++)
                    {
                       if ( BallIsColorBall(ListBall[p]._Colour) && !BreakFireBall.Contains(p))
                        {
                            list.Add(p);
                        }
                    }
                    // With fewer than 11 candidates, the scan also walks down from the fireball's
                    // index - 1. It stops above ListBall.Count - _MaxCol * 10 and above 0: with
                    // Count 120 and _MaxCol 10, j runs from index - 1 down to 21. The two scans
                    // cover cells above and below the fireball, so the list holds no repeats.
                    if (list.Count < 11)
                    {
                        for (int p = ListBall.Count - (_MaxCol * 10), j = BreakFireBall[l] - 1; j > p && j > 0; j--)
                        {
                            
                            if (BallIsColorBall(ListBall[j]._Colour) && !BreakFireBall.Contains(j))
                            
                            {
                                list.Add(j);
                            }
                        }
                    }
                    // Up to three different targets are drawn. Each one is removed from the list
                    // once picked. With fewer candidates there are fewer shots, and with none
                    // there are none.
                    for (int j = 0; j < 3; j++)
                    {
                        int tball = -1;
                        if (list.Count > 0)
                            tball = ran.Next(0, list.Count);
                        if (tball != -1)
                        {
                            tball = list[tball];
                            // Each shot is a ListVFire entry with code 105 and the target's index.
                            // It has a 0.5 tween from the fireball's offset to the target's, and
                            // is rotated by getAngle to face it.
                            StructVBall._Colour = 105;
                            StructVBall.FinalPosition = ListBall[tball].OffSet;
                            StructVBall.Index = tball;
                            StructVBall._tweenObj = new TweenAccesors.TweenObject();
                            StructVBall._tweenObj.Equation = TweenEngine.TweenEquations.easeNone;
                            InitializeTween(StructVBall._tweenObj, ListBall[BreakFireBall[l]].OffSet,
                             ListBall[tball].OffSet, 0.5f);
                            StructVBall.VBall.Rotation = getAngle(ListBall[BreakFireBall[l]].OffSet, ListBall[tball].OffSet);
                            ListVFire.Add(StructVBall);
                            list.Remove(tball);
                        }
                    }
                }
                    BreakFireBall.Clear();
                    checkDisjoint = true;
                
            }

        }

        /// <summary>
        /// Removes one cell. A plain or special ball falls away, and a bird is freed. Either way
        /// the cell is cleared, its shell and timer state are reset, and the popped count goes up
        /// by one.
        /// </summary>
        void BlastAt(int Blast)
        {
            // Must run first: it can turn an empty shell back into its stored ball, and the
            // falling ball below then uses that ball's colour.
            CheckBallPropBeforeBlast(Blast);


            if (!BallIsBird(ListBall[Blast]._Colour)
                            && ListBall[Blast]._Colour != -1)
            {
                // The falling ball starts at the cell's screen position, Map.Position plus its map
                // offset.
                CreatedFallingBall(ListBall[Blast]._Colour,
                    Map.Position + ListBall[Blast].OffSet);

            }
            else if (BallIsBird(ListBall[Blast]._Colour))
            {
                ListBirdAfterFree.Add(ListBall[Blast]);
            }
            ChangeBallColor(Blast, -1);
            StructBallProp = ListBall[Blast];
            StructBallProp.ShellState = 0;
            ListBall[Blast] = StructBallProp;
            DetachBallTimmer(Blast);
            BubblePopped = Point(BubblePopped.X + 1, BubblePopped.Y);
        }
        /// <summary>
        /// Clears one cell's special state before a blast, checked in order: gear first, then
        /// timer, then empty shell. A gear cell has its rotation reset and leaves ListGear. A cell
        /// with shell state 3 and the EmptyShell code gets ShellBall back as its colour, its shell
        /// fields are reset, and checkDisjoint is set.
        /// </summary>
        void CheckBallPropBeforeBlast(int LIndex)
        {
            if (ListGear.Contains(LIndex))
            {
                StructBallProp = ListBall[LIndex];
                StructBallProp.Rotation = 0;
                ListBall[LIndex] = StructBallProp;
                ListGear.Remove(LIndex);
            }
            else if (ListBallWithTimmer.Contains(LIndex))
            {
                DetachBallTimmer(LIndex);
            }
            else if (ListBall[LIndex].ShellState == 3 && ListBall[LIndex]._Colour == (int)AllCommans.BallName.EmptyShell)
            {
                StructBallProp = ListBall[LIndex];
                StructBallProp._Colour = StructBallProp.ShellBall;
                StructBallProp.ShellState = 0;
                StructBallProp.ShellBall = -1;
                ListBall[LIndex] = StructBallProp;
                checkDisjoint = true;
            }
        }

        /// <summary>
        /// Acts only when CategoryNo is not -1. It sets CategoryNo to -1 and takes the index out of
        /// ListBallWithTimmer. A second call on the same index finds -1 and changes nothing.
        /// </summary>
        void DetachBallTimmer(int LIndex)
        {
            if (ListBall[LIndex].CategoryNo != -1)
            {
                StructBallProp = ListBall[LIndex];
                StructBallProp.CategoryNo = -1;
                ListBall[LIndex] = StructBallProp;
                if (ListBallWithTimmer.Contains(LIndex))
                {
                    ListBallWithTimmer.Remove(LIndex);
                }
            }
        }


        /// <summary>
        /// Stores a colour in a random slot, 0 to 3, of ListOfBallToAdd. The slot is drawn before
        /// the colour check, so a rejected call still uses one random number. The list is padded
        /// with -1 up to the slot: from empty, slot 2 gives [-1, -1, c]. Any colour already in that
        /// slot is overwritten.
        /// </summary>
        void BallToAdd(int ChngToColor)
        {
            int tR = ran.Next(0, 4);
            if (!BallIsColorBall(ChngToColor))
            {
                return;
            }
            for (int i = ListOfBallToAdd.Count; i < tR + 1; i++)
            {
                ListOfBallToAdd.Add(-1);
            }
            ListOfBallToAdd[tR] = ChngToColor;
        }
        /// <summary>
        /// Only codes 0 to 5 are plain colours. -1 (empty) and every special code return false.
        /// </summary>
        bool BallIsColorBall(int p)
        {
            if (p >= 0 && p < 6)
            {
                return true;
            }
            return false;
        }

        bool BallIsFireBall(int p)
        {
            if (p == 29)
            {
                return true;
            }
            return false;
        }

		/// <summary>
		/// Codes 90 to 95. The crystal stage turns them into the code minus 90.
		/// </summary>
		bool BallIsCrystal(int p)
		{
			if (p > 89 && p < 96)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// If another timer ball shares this ball's category, it gets a new category whose index is
		/// the next timer-list entry, with a new 2..3 countdown, as TexNum holds digits 1..3. In
		/// either case it gets a random colour 0..5.
		/// </summary>
		void AssignNewCategory(int LIndex)
        {
            bool Done = false;

            // Looks only at other timer balls. The first one in the same category gives this ball
            // a new category. If it is alone in its category, it keeps it.
            for (int i = 0; i < ListBallWithTimmer.Count; i++)
            {
                if (LIndex != ListBallWithTimmer[i]
                            && ListBall[LIndex].CategoryNo == ListBall[ListBallWithTimmer[i]].CategoryNo)
                {

                    StructBallProp = ListBall[LIndex];
                    // CategoryNo is set to ListBallTimmer.Count before the Add, so it matches the
                    // index of the countdown added next.
                    StructBallProp.CategoryNo = ListBallTimmer.Count;
                    ListBall[LIndex] = StructBallProp;
                    ListBallTimmer.Add(ran.Next(2, 4));
                    ChangeBallColor(LIndex, ran.Next(0, 6));
                    Done = true;
                    break;
                }
            }
            if (!Done)
                ChangeBallColor(LIndex, ran.Next(0, 6));
        }

        bool BallIsIncrementor(int p)
        {
            if (p == 24)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Codes 40 to 46: 40 to 45 reveal as the code minus 40, and 46 gets a random colour.
        /// </summary>
        bool BallIsQuestion(int p)
        {
            if (p > 39 && p < 47)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Codes 30 to 36: 30 to 35 reveal as the code minus 30, and 36 gets a random colour.
        /// </summary>
        bool BallIsHidden(int p)
        {
            if (p > 29 && p < 37)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Codes 10 to 15. The colour-bomb stage paints with the code minus 10.
        /// </summary>
        bool BallIsColorBomb(int p)
        {
            if (p > 9 && p < 16)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Codes 60 to 66.
        /// </summary>
        bool BallWithTimmer(int p)
        {
            if (p > 59 && p < 67)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the cell's Scale and queues its index in ChangeInScale. The default is 10, and the
        /// colour bomb passes larger values for farther cells. Calling it twice on one cell queues
        /// the index twice.
        /// </summary>
        void AddToChangeScale(int Index, float sc = 10)
        {
            StructBallProp = ListBall[Index];
            StructBallProp.Scale = sc;
            ListBall[Index] = StructBallProp;
            ChangeInScale.Add(Index);

        }

        bool BallIsBubble(int p)
        {
            if (p == 6)
            {
                return true;
            }
            return false;
        }


        bool BallIsElectric(int p)
        {
            if (p == 23)
            {
                return true;
            }
            return false;
        }


        bool BallIsBomb(int p)
        {
            if (p == 22)
            {
                return true;
            }
            return false;
        }

        bool BallIsFiller(int p)
        {
            if (p == 21)
            {
                return true;
            }
            return false;
        }

        bool BallIsGerm(int p)
        {
            if (p == 28)
            {
                return true;
            }
            return false;
        }

        bool BallIsBlackHole(int p)
        {
            if (p == 27)
            {
                return true;
            }
            return false;
        }

        bool BallIsDiamond(int p)
        {
            if (p == 20)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Fills the six-entry neighbour cache for cell Cur. A direction with a nonzero link that
        /// stays inside ListBall copies the neighbour's code into Colour[i]. It also writes Cur's
        /// code into the neighbour's Colour[5 - i], pairing 0 with 5, 1 with 4 and 2 with 3. Any
        /// other direction caches -1, the same value an empty neighbour gives.
        /// </summary>
        void GetLinkColor(int Cur)
        {
            for (int i = 0; i < 6; i++)
            {

                if (ListBall[Cur].Links[i] != 0 &&
                    Cur + ListBall[Cur].Links[i] >= 0 &&
                    Cur + ListBall[Cur].Links[i] < ListBall.Count)
                {
                    ListBall[Cur].Colour[i] = ListBall[Cur + ListBall[Cur].Links[i]]._Colour;
                    ListBall[Cur + ListBall[Cur].Links[i]].Colour[5 - i] = ListBall[Cur]._Colour;

                }
                else
                    ListBall[Cur].Colour[i] = -1;
            }
        }





    }
}
