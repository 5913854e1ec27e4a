/*
 * Turns touch gestures on the play screen into shots, booster use, inventory swaps and coin or ad
 * purchases for the bubble shooter. UpdateDetectTouch drains the gesture queue each frame. Taps go
 * to the purchase menu chosen by purchaseMenu, to PowerPick for the booster bar, or to
 * InventorySwap; drags aim and preview the shot, and a finished drag calls TriggerShooter. Firing
 * turns the front inventory ball into a dynamic Farseer body and refills the inventory through
 * AddInventory, GetRandomBall and the colours queued in ListOfBallToAdd. PowerActive and
 * purchaseMenu both use -1 for idle, and a non-empty ListShootedBall, ListVGear or
 * ListInventorySwap makes UpdateDetectTouch ignore gestures.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using FarseerPhysics;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics;
using TweenEngine;

namespace XNABubbleShoot
{
    public partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Grants five extra balls through OnPurchaseOfBall and closes the purchase menu. Menu 6,
        /// whose right button starts a rewarded video, is not closed by that button; this method or
        /// CancelWithoutReward resets it.
        /// </summary>
        public void RewardUserMoves()
        {
            
            is_user_rewarded = true;
            OnPurchaseOfBall(5);
            purchaseMenu = -1;
        }
        /// <summary>
        /// Counterpart of RewardUserMoves when no reward is granted: it runs OnSkip, the same
        /// action as the left button of menu 6, and closes the menu.
        /// </summary>
        public void CancelWithoutReward()
        {
            OnSkip();
            purchaseMenu = -1;
        }


        /// <summary>
        /// Reads every pending gesture in order. Each gesture first cancels a running map-scroll
        /// tween, but it is acted on only while Adjust is not 3, no shot is in flight and no gear
        /// or swap animation is queued; otherwise it is read and dropped.
        /// </summary>
        void UpdateDetectTouch()
        {
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();

                // A non-zero map-move location means a scroll tween is still running. Killing it,
                // snapping to (0, 0) and setting isFinished lets the touch take effect at once
                // instead of waiting for the scroll.
                if (_MapMove.Location != Vector2(0, 0))
                {
                    screenManager.tweenManager.killTarget(_MapMove);
                    _MapMove.Location = Vector2(0, 0);
                    _MapMove.complete.isFinished = true;
                }

                if (Adjust != 3 && ListShootedBall.Count == 0 && ListVGear.Count == 0 && ListInventorySwap.Count == 0)
                {
                    switch (gesture.GestureType)
                    {
                        // A tap is tested against hit areas in priority order: developer tools,
                        // the ad button in fixed camera coordinates, then whatever the current
                        // purchaseMenu value selects.
                        case GestureType.Tap:
                            HelpTouch();
                            if (screenManager.isDevelopTools)
                            {
                                screenManager.DevelopTools(0, gesture.Position);
                                // In developer mode a tap in this world-space box jumps straight
                                // to the next level.
                                if (screenManager.checkPointsinWorld(Rectangle(-570, -970, 200, 200)))
                                {
                                    LevelNo++;
                                    ReInitialize();
                                }
                            }
                            // This box is in camera screen coordinates (400, 10, 60 by 60), so it
                            // stays put while the map scrolls. A hit here ends tap handling for
                            // this gesture.
                            if (screenManager.checkPointsForMonoCamera(Rectangle(400, 10, 60, 60)))
                            {
                                // With no ad ready, the MessageBox screen is shown instead of the
                                // video.
                                if (screenManager.Is_Any_Video_Ad_Available() == true)
                                {
                                    AdsatGamePage = true;
                                    ScreenManager.free_coins = true;
                                    screenManager.ShowRewardedVideo();
                                }
                                else
                                {
                                    screenManager.setCurrentScreen(MessageBox.Instance, true);
                                }
                                break;
                            }
                            else if (purchaseMenu == -1)
                            {
                                // With no menu open, every tap re-aims the shooter from the front
                                // stand toward the touch point, even when the tap also lands on a
                                // button checked below.
                                _ShooterAngle = getAngle(screenManager._GameCamera.ConvertWorldToScreen(InventoryStand[0]), gesture.Position);
                                // The swap area is 360 by 160 display units, with its left and top
                                // edges 1.8 and 0.8 sim units from the second ball. Swapping is
                                // refused while the shock booster is moving (_Colour 5) or when
                                // MaxBall or the inventory holds one ball or fewer.
                                if (_TweenPowerMovement._Colour != 5 && ListInventory.Count > 1 && MaxBall > 1 && screenManager.checkPointsinWorld(Rectangle((int)(ConvertUnits.ToDisplayUnits(ListInventory[1]._Ball.Position.X - 1.8f)), (int)(ConvertUnits.ToDisplayUnits(ListInventory[1]._Ball.Position.Y - 0.8f)), 360, 160)))
                                {
                                    InventorySwap();
                                }
                                // A tap that has just started a swap fails the first test here,
                                // because InventorySwap filled ListInventorySwap, so it also falls
                                // into PowerPick. The shock booster needs BubblePopped.Y of at
                                // least 70 and a hit in the 100 by 100 box whose top-left is 0.5
                                // sim units up and left of PowerElectricShock.
                                if (ListInventorySwap.Count == 0 && MaxBall > 0 && BubblePopped.Y >= 70 && screenManager.checkPointsinWorld(Rectangle((int)(ConvertUnits.ToDisplayUnits(PowerElectricShock.X - 0.5f)), (int)(ConvertUnits.ToDisplayUnits(PowerElectricShock.Y - 0.5f)), 100, 100)))
                                {
                                    // Using the shock resets both counters and sets PowerActive to
                                    // 5. That blocks firing on DragComplete and makes FreeDrag
                                    // move PowerDragPos instead of aiming.
                                    BubblePopped = new Point(0, 0);
                                    heart = new Vector2(0, 0);
                                    PowerActive = 5;
                                    PowerDragPos = ListInventory[0]._Ball.Position;
                                    _TweenPowerMovement._tweenObj = new TweenAccesors.TweenObject();
                                    _TweenPowerMovement._tweenObj.Equation = TweenEquations.easeNone;
                                    _TweenPowerMovement._Colour = 5;
                                    _TweenPowerMovement._tweenObj.Location = PowerElectricShock;
                                    _TweenPowerMovement.FinalPosition = PowerDragPos;
                                    // The shock icon tweens from its button to the front ball's
                                    // position over a duration of 1.
                                    InitializeTween(_TweenPowerMovement._tweenObj, _TweenPowerMovement._tweenObj.Location, _TweenPowerMovement.FinalPosition, 1);
                                    // Returning here, rather than breaking, leaves any remaining
                                    // gestures queued for the next frame and skips checkeForYspeed
                                    // for this frame.
                                    return;
                                }
                                else
                                {
                                    PowerPick();
                                }
                                break;
                            }
                            else if (screenManager.checkPointsinWorld(Rectangle((int)(ConvertUnits.ToDisplayUnits(5.2f - 1f * (TexPower[13].Width / 200f))), (int)(ConvertUnits.ToDisplayUnits(-3f - 1f * (TexPower[13].Height / 200f))), (int)(1f * TexPower[13].Width), (int)(1f * TexPower[13].Height))))
                            {
                                // Reached with a menu open and the ad button missed, when the tap
                                // hits the close button. That button is texture 13's size, placed
                                // from sim point (5.2, -3) less the texture's width and height
                                // over 200. Closing menu 5 also runs OnSkip.
                                if (purchaseMenu == 5)
                                {
                                    OnSkip();
                                }
                                purchaseMenu = -1;
                            }
                            // Menus 0 to 4 are the booster purchase menus that PowerPick opens;
                            // each of the three rows below sells a pack of that booster.
                            if (purchaseMenu < 5)
                            {
                                for (int i = 0; i < 3; i++)
                                {
                                    // Row i sits at y = -1.6 + 1.2i sim units (-1.6, -0.4, 0.8)
                                    // and its hit box is 1.5 times texture 11's size, shifted up
                                    // and left by 1.5 times the texture size over 200.
                                    if (screenManager.checkPointsinWorld(Rectangle((int)(ConvertUnits.ToDisplayUnits(2.4f - 1.5f * (TexPower[11].Width / 200f))), (int)(ConvertUnits.ToDisplayUnits(-1.6f + i * 1.2f - 1.5f * (TexPower[11].Height / 200f))), (int)(1.5f * TexPower[11].Width), (int)(1.5f * TexPower[11].Height))))
                                    {
                                        // Packs: row 0 gives 1 booster for 50 coins, row 1 gives 3
                                        // for 100, row 2 gives 7 for 200. The tests are > 49, > 99
                                        // and > 199 against the balance.
                                        if (i == 0 && ScreenManager.CoinForPurchase > 49)
                                        {
                                            _TweenPowerPurchase._tweenObj = new TweenAccesors.TweenObject();
                                            _TweenPowerPurchase._tweenObj.Equation = TweenEquations.easeNone;
                                            _TweenPowerPurchase._Colour = purchaseMenu;
                                            _TweenPowerPurchase._tweenObj.Location = Vector2(-3.2f, -1.6f + i * 1.2f);
                                            // The bought icon flies from its row to the booster's
                                            // slot in the bar, using the same PosOfPowerAtUse + (2
                                            // + 1.3n, 0.1) formula that PowerPick uses for
                                            // hit-testing.
                                            _TweenPowerPurchase.FinalPosition = Vector2(PosOfPowerAtUse.X + 2f + purchaseMenu * 1.3f, PosOfPowerAtUse.Y + 0.1f);
                                            InitializeTween(_TweenPowerPurchase._tweenObj, _TweenPowerPurchase._tweenObj.Location, _TweenPowerPurchase.FinalPosition, 1f);
                                            // Index holds the pack size: 1, 3 or 7 in the three
                                            // rows.
                                            _TweenPowerPurchase.Index = 1;
                                            ScreenManager.CoinForPurchase -= 50;
                                            AudioManager.PlaySound("coinloss");
                                            DBHelper.DatabaseHelperClass MyDb = new DBHelper.DatabaseHelperClass();
                                            // The database gets PowerCount plus the pack size and
                                            // the reduced balance; the PowerCount array itself is
                                            // not changed in this method.
                                            MyDb.UpdatePowerInfo(purchaseMenu, PowerCount[purchaseMenu] + 1, ScreenManager.CoinForPurchase);
                                        }
                                        else if (i == 1 && ScreenManager.CoinForPurchase > 99)
                                        {
                                            _TweenPowerPurchase._tweenObj = new TweenAccesors.TweenObject();
                                            _TweenPowerPurchase._tweenObj.Equation = TweenEquations.easeNone;
                                            _TweenPowerPurchase._Colour = purchaseMenu;
                                            _TweenPowerPurchase._tweenObj.Location = Vector2(-3.2f, -1.6f + i * 1.2f);
                                            _TweenPowerPurchase.FinalPosition = Vector2(PosOfPowerAtUse.X + 2f + purchaseMenu * 1.3f, PosOfPowerAtUse.Y + 0.1f);
                                            InitializeTween(_TweenPowerPurchase._tweenObj, _TweenPowerPurchase._tweenObj.Location, _TweenPowerPurchase.FinalPosition, 1f);
                                            _TweenPowerPurchase.Index = 3;
                                            ScreenManager.CoinForPurchase -= 100;
                                            AudioManager.PlaySound("coinloss");
                                            DBHelper.DatabaseHelperClass MyDb = new DBHelper.DatabaseHelperClass();
                                            MyDb.UpdatePowerInfo(purchaseMenu, PowerCount[purchaseMenu] + 3, ScreenManager.CoinForPurchase);
                                        }
                                        else if (i == 2 && ScreenManager.CoinForPurchase > 199)
                                        {
                                            _TweenPowerPurchase._tweenObj = new TweenAccesors.TweenObject();
                                            _TweenPowerPurchase._tweenObj.Equation = TweenEquations.easeNone;
                                            _TweenPowerPurchase._Colour = purchaseMenu;
                                            _TweenPowerPurchase._tweenObj.Location = Vector2(-3.2f, -1.6f + i * 1.2f);
                                            _TweenPowerPurchase.FinalPosition = Vector2(PosOfPowerAtUse.X + 2f + purchaseMenu * 1.3f, PosOfPowerAtUse.Y + 0.1f);
                                            InitializeTween(_TweenPowerPurchase._tweenObj, _TweenPowerPurchase._tweenObj.Location, _TweenPowerPurchase.FinalPosition, 1f);
                                            _TweenPowerPurchase.Index = 7;
                                            ScreenManager.CoinForPurchase -= 200;
                                            AudioManager.PlaySound("coinloss");
                                            DBHelper.DatabaseHelperClass MyDb = new DBHelper.DatabaseHelperClass();
                                            MyDb.UpdatePowerInfo(purchaseMenu, PowerCount[purchaseMenu] + 7, ScreenManager.CoinForPurchase);
                                        }
                                        else
                                        {
                                            screenManager.ShowCoinDialog();
                                        }

                                        // Any row hit, paid or not, closes the menu and returns,
                                        // ending gesture handling for this frame just as the shock
                                        // booster does.
                                        purchaseMenu = -1;
                                        return;
                                    }
                                }
                            }
                            else if (purchaseMenu == 6)
                            {

                                // Menu 6 has two 280 by 110 buttons centred on display x of -2.5
                                // and 2.5 sim units at y 0.5. The left one skips through OnSkip
                                // and closes the menu; the right one offers a rewarded video.
                                if (screenManager.checkPointsinWorld(Rectangle((int)(ConvertUnits.ToDisplayUnits(-2.5f)) - 140, (int)(ConvertUnits.ToDisplayUnits(0.5f)) - 55, 280, 110)))
                                {
                                    OnSkip();
                                    purchaseMenu = -1;
                                }
                                else if (screenManager.checkPointsinWorld(Rectangle((int)(ConvertUnits.ToDisplayUnits(2.5f)) - 140, (int)(ConvertUnits.ToDisplayUnits(0.5f)) - 55, 280, 110)))
                                {
                                    // The menu stays open here; RewardUserMoves or
                                    // CancelWithoutReward closes it.
                                    if (screenManager.Is_Any_Video_Ad_Available() == true)
                                    {
                                        screenManager.ShowRewardedVideo();
                                    }
                                    else
                                    {
                                        screenManager.setCurrentScreen(MessageBox.Instance, true);
                                    }
                                }
                            }
                            else
                            {
                                // Any other open menu, including 5, uses the same two-button
                                // layout for paid options. The left button costs 200 coins and
                                // sets AfterLevelComplete; the right costs 100 coins and grants
                                // nine balls.
                                if (screenManager.checkPointsinWorld(Rectangle((int)(ConvertUnits.ToDisplayUnits(-2.5f)) - 140, (int)(ConvertUnits.ToDisplayUnits(0.5f)) - 55, 280, 110)))
                                {
                                    if (ScreenManager.CoinForPurchase >= 200)
                                    {
                                        // AfterLevelComplete shortens later inventory slides in
                                        // InventoryUpdationNew from 1 to 0.25.
                                        AfterLevelComplete = true;
                                        purchaseMenu = -1;
                                        AudioManager.PlaySound("coinloss");
                                        ScreenManager.CoinForPurchase -= 200;
                                        DBHelper.DatabaseHelperClass MyDb = new DBHelper.DatabaseHelperClass();
                                        MyDb.UpdatePowerInfo(5, ScreenManager.CoinForPurchase, ScreenManager.CoinForPurchase);
                                    }
                                    else
                                    {
                                        // Too few coins still closes the menu before the coin
                                        // dialog opens.
                                        purchaseMenu = -1;
                                        screenManager.ShowCoinDialog();
                                    }
                                }
                                else if (screenManager.checkPointsinWorld(Rectangle((int)(ConvertUnits.ToDisplayUnits(2.5f)) - 140, (int)(ConvertUnits.ToDisplayUnits(0.5f)) - 55, 280, 110)))
                                {
                                    if (ScreenManager.CoinForPurchase >= 100)
                                    {
                                        OnPurchaseOfBall(9);
                                        purchaseMenu = -1;
                                        AudioManager.PlaySound("coinloss");
                                        ScreenManager.CoinForPurchase -= 100;
                                        DBHelper.DatabaseHelperClass MyDb = new DBHelper.DatabaseHelperClass();
                                        MyDb.UpdatePowerInfo(5, ScreenManager.CoinForPurchase, ScreenManager.CoinForPurchase);
                                    }
                                    else
                                    {
                                        purchaseMenu = -1;
                                        screenManager.ShowCoinDialog();
                                    }
                                }
                        }
                            break;

                        case GestureType.DragComplete:
                            // A finished drag fires only with no menu open and no booster held.
                            // FreeDrag sets trigger only while the last aim was steep enough. A
                            // front colour of -1 is the blank InventoryUpdationNew writes while a
                            // ball slides into place.
                            if (purchaseMenu == -1 && PowerActive == -1)
                            {
                                MatchCount = 0;
                                if (trigger && ListInventory.Count > 0 && ListInventory[0]._Colour != -1)
                                {
                                    TriggerShooter(_ShooterAngle);
                                }
                            }
                            break;
                        case GestureType.FreeDrag:
                            if (purchaseMenu == -1)
                            {
                                // While a booster is held, dragging moves its icon, and
                                // PowerDragPos is kept in world coordinates.
                                if (PowerActive != -1)
                                {
                                    PowerDragPos = screenManager._GameCamera.ConvertScreenToWorld(gesture.Position);
                                }
                                else
                                {
                                    // getAngle works in screen space, where y grows downward, so
                                    // -90 degrees points straight up. The window from -140 to -40
                                    // accepts aims within 50 degrees of vertical. A touch 45
                                    // degrees up and to the right gives -45 and arms the trigger;
                                    // one only 30 degrees above horizontal gives -30 and disarms
                                    // it.
                                    if (MathHelper.ToDegrees(getAngle(screenManager._GameCamera.ConvertWorldToScreen(InventoryStand[0]), gesture.Position)) < -40 && MathHelper.ToDegrees(getAngle(screenManager._GameCamera.ConvertWorldToScreen(InventoryStand[0]), gesture.Position)) > -140)
                                    {
                                        _ShooterAngle = getAngle(screenManager._GameCamera.ConvertWorldToScreen(InventoryStand[0]), gesture.Position);
                                        trigger = true;
                                    }
                                    else
                                    {
                                        trigger = false;
                                    }
                                }
                                // The preview uses _ShooterAngle, which keeps the last accepted
                                // aim when the current drag is outside the window.
                                if (ListInventory.Count > 0)
                                {
                                    TriggerDemoShooter(_ShooterAngle);
                                }
                            }
                            // HelpTouch runs on every drag, even with a menu open.
                            HelpTouch();
                            break;
                    }
                }
            }
            // Runs once per frame after the gesture queue is empty, unless a branch above returned
            // early.
            checkeForYspeed();
        }
    

        /// <summary>
        /// Handles a tap with no menu open. It tests the five booster slots first; then, with
        /// booster 0, 1 or 2 held, it tests that booster's confirm and cancel buttons. Boosters 0
        /// to 2 wait at a fixed point for a confirm tap, while 3 and 4 are carried to the front
        /// ball.
        /// </summary>
        void PowerPick()
        {
            Vector2 PowerPosition;

            //Power

            for (int i = 0; i < 5; i++)
            {
                // Slot i sits 2 + 1.3i sim units right of PosOfPowerAtUse, so slot 0 is at +2.0
                // and slot 4 at +7.2. Its hit box is 110 by 110 display units, starting 0.55 sim
                // units up and left of that point.
                PowerPosition = PosOfPowerAtUse + Vector2(2f + 1.3f * i, 0.1f);

                // The slot of the booster already held is skipped, and the whole bar is ignored
                // when MaxBall is 0 or less or the inventory is empty.
                if (MaxBall > 0 && ListInventory.Count > 0 && PowerActive != i && screenManager.checkPointsinWorld(Rectangle((int)(ConvertUnits.ToDisplayUnits(PowerPosition.X - 0.55f)), (int)(ConvertUnits.ToDisplayUnits(PowerPosition.Y - 0.55f)), 110, 110)))
                {
                    // With none of that booster left, the tap opens its purchase menu, but only if
                    // no other booster is held; the buy sound plays either way.
                    if (PowerCount[i] == 0)
                    {
                        if (PowerActive == -1)
                            purchaseMenu = i;
                        AudioManager.PlaySound("buy");
                    }
                    else
                    {
                        if (i > -1 && i < 3)
                        {
                            PowerActive = i;
                            PowerDragPos = Vector2(0, 3.5f);
                            OpenPowerOption(i);
                        }
                        else if (i < 5 && ListInventory[0]._Colour != 17 && ListInventory[0]._Colour != 18 && ListInventory[0]._Colour != 39)
                        {
                            // Boosters 3 and 4 are refused while the front ball has colour 17, 18
                            // or 39.
                            PowerActive = i;
                            PowerDragPos = ListInventory[0]._Ball.Position;
                            OpenPowerOption(i);
                        }
                    }
                    // Any slot hit ends the method, so the option buttons below are not tested on
                    // the same tap.
                    return;
                }
            }

            //Power Options
            if (PowerActive > -1 && PowerActive < 3)
            {
                // The confirm button is at sim (-3, 3.5) and the cancel button below is at (3,
                // 3.5). Both hit boxes are 226 by 122 display units, starting 1.13 and 0.61 sim
                // units up and left of the point.
                PowerPosition = Vector2(-3f, 3.5f);
                if (screenManager.checkPointsinWorld(Rectangle((int)(ConvertUnits.ToDisplayUnits(PowerPosition.X - 1.13f)), (int)(ConvertUnits.ToDisplayUnits(PowerPosition.Y - 0.61f)), 226, 122)))
                {
                   
                        switch (PowerActive)
                        {
                            case 0:
                                // Booster 0 needs a target in ListEffectedBall and pops only its
                                // first entry; with no target the tap just closes the option.
                                if (ListEffectedBall.Count > 0)
                                {
                                    CheckBallPropBeforeBlast(ListEffectedBall[0]);
                                    // The falling ball must be created before ChangeBallColor,
                                    // since that call replaces the colour it reads with -1.
                                    CreatedFallingBall(ListBall[ListEffectedBall[0]]._Colour, Map.Position + ListBall[ListEffectedBall[0]].OffSet);
                                    ChangeBallColor(ListEffectedBall[0], -1);
                                    BubblePopped = new Point(BubblePopped.X + 1, BubblePopped.Y);
                                    checkDisjoint = true;
                                // A successful use spends one booster and saves the count with the
                                // current balance. It ends the booster without ClosePowerOption,
                                // so the icon is not tweened back.
                                PowerCount[PowerActive]--;
                                DBHelper.DatabaseHelperClass MyDb = new DBHelper.DatabaseHelperClass();
                                MyDb.UpdatePowerInfo(PowerActive, PowerCount[PowerActive], ScreenManager.CoinForPurchase);
                                PowerActive = -1;
                                AudioManager.PlaySound("bomb");

                                ListEffectedBall.Clear();
                                }
                                else
                                {
                                    ClosePowerOption();
                                }
                                break;
                            case 1:
                                // Booster 1 recolours every affected ball to the colour of
                                // ListBall[PowerWorkOnBubble]. That index must be in range, above
                                // zero and hold a colour ball; otherwise the option closes.
                                if (ListBall.Count > PowerWorkOnBubble && PowerWorkOnBubble > 0 && BallIsColorBall(ListBall[PowerWorkOnBubble]._Colour))
                                {
                                    for (int i = 0; i < ListEffectedBall.Count; i++)
                                    {
                                        ChangeBallColor(ListEffectedBall[i], ListBall[PowerWorkOnBubble]._Colour);
                                        AddToChangeScale(ListEffectedBall[i], 10);
                                    }
                                    PowerCount[PowerActive]--;
                                    DBHelper.DatabaseHelperClass MyDb = new DBHelper.DatabaseHelperClass();
                                    MyDb.UpdatePowerInfo(PowerActive, PowerCount[PowerActive], ScreenManager.CoinForPurchase);
                                    PowerActive = -1;
                                    AudioManager.PlaySound("match");
                                    ListEffectedBall.Clear();
                                }
                                else
                                {
                                    ClosePowerOption();
                                }
                                break;
                            case 2:
                                // Booster 2 pops every affected ball the way booster 0 pops one,
                                // adding one to BubblePopped.X per ball; three targets raise it by
                                // 3.
                                if (ListEffectedBall.Count > 0)
                                {
                                    for (int i = 0; i < ListEffectedBall.Count; i++)
                                    {
                                        CheckBallPropBeforeBlast(ListEffectedBall[i]);
                                        CreatedFallingBall(ListBall[ListEffectedBall[i]]._Colour, Map.Position + ListBall[ListEffectedBall[i]].OffSet);
                                    ChangeBallColor(ListEffectedBall[i], -1);
                                        BubblePopped = new Point(BubblePopped.X + 1, BubblePopped.Y);
                                    }
                                    
                                    checkDisjoint = true;
                                    PowerCount[PowerActive]--;
                                    DBHelper.DatabaseHelperClass MyDb = new DBHelper.DatabaseHelperClass();
                                    MyDb.UpdatePowerInfo(PowerActive, PowerCount[PowerActive], ScreenManager.CoinForPurchase);
                                    PowerActive = -1;
                                    AudioManager.PlaySound("shock");

                                    ListEffectedBall.Clear();
                                }
                                else
                                {
                                    ClosePowerOption();
                                }
                                break;
                        }
                        
                    
                }
                // The cancel button closes the held booster and sends its icon back to the bar.
                PowerPosition = Vector2(3f, 3.5f);
                if (screenManager.checkPointsinWorld(Rectangle((int)(ConvertUnits.ToDisplayUnits(PowerPosition.X - 1.13f)), (int)(ConvertUnits.ToDisplayUnits(PowerPosition.Y - 0.61f)), 226, 122)))
                {
                    ClosePowerOption();
                }
            }
        }
        /// <summary>
        /// Starts a held booster: its icon tweens from its slot to PowerDragPos, so callers set
        /// PowerDragPos first, and ListEffectedBall is emptied for the new selection.
        /// </summary>
        void OpenPowerOption(int PowerNo)
        {
            _TweenPowerMovement._tweenObj = new TweenAccesors.TweenObject();
            _TweenPowerMovement._tweenObj.Equation = TweenEquations.easeNone;
            _TweenPowerMovement._Colour = PowerNo;
            _TweenPowerMovement._tweenObj.Location = PosOfPowerAtUse + Vector2(2f + 1.3f * PowerNo, 0.1f);
            _TweenPowerMovement.FinalPosition = PowerDragPos;
            InitializeTween(_TweenPowerMovement._tweenObj, _TweenPowerMovement._tweenObj.Location, _TweenPowerMovement.FinalPosition, 1);
            ListEffectedBall.Clear();
        }
        /// <summary>
        /// Reverse of OpenPowerOption: returns the icon to its slot and ends the booster, so that
        /// shooting, which needs PowerActive at -1, works again.
        /// </summary>
        void ClosePowerOption()
        {
            _TweenPowerMovement._tweenObj = new TweenAccesors.TweenObject();
            _TweenPowerMovement._tweenObj.Equation = TweenEquations.easeNone;
            // Both _Colour and the target slot read PowerActive, so PowerActive is reset only at
            // the end.
            _TweenPowerMovement._Colour = PowerActive;
            _TweenPowerMovement._tweenObj.Location = PowerDragPos;
            _TweenPowerMovement.FinalPosition = PosOfPowerAtUse + Vector2(2f + PowerActive * 1.3f, 0.1f);
            InitializeTween(_TweenPowerMovement._tweenObj, _TweenPowerMovement._tweenObj.Location, _TweenPowerMovement.FinalPosition, 1);
            // (0, 3.5) is the same resting point PowerPick uses for boosters 0 to 2.
            PowerDragPos = Vector2(0f, 3.5f);
            ListEffectedBall.Clear();
            PowerActive = -1;
        }

        /// <summary>
        /// Sets isAddNewRow when any of the last 2 * _MaxCol entries of ListBall holds a colour
        /// other than -1, and clears it when all are -1. With _MaxCol 8, i runs 1 to 16 and checks
        /// ListBall[Count - 1] down to ListBall[Count - 16], so ListBall must hold at least that
        /// many entries.
        /// </summary>
        void checkToAddBlanck()
        {
            for (int i = 1; i < 2 * _MaxCol + 1; i++)
            {
                if (ListBall[ListBall.Count - i]._Colour != -1)
                {
                    isAddNewRow = true;
                    return;
                }
            }
            isAddNewRow = false;
        }

        /// <summary>
        /// Returns the direction from PivotVec1 to AngledVec2 in radians, between -pi and pi, with
        /// 0 pointing right.
        /// </summary>
        float getAngle(Vector2 PivotVec1, Vector2 AngledVec2)
        {
            // Both points go through the same display-unit scaling, which leaves the angle the
            // same as for the raw coordinates.
            double deltaY = ConvertUnits.ToDisplayUnits(AngledVec2.Y) - ConvertUnits.ToDisplayUnits(PivotVec1.Y);
            double deltaX = ConvertUnits.ToDisplayUnits(AngledVec2.X) - ConvertUnits.ToDisplayUnits(PivotVec1.X);
            return (float)Math.Atan2(deltaY, deltaX);
        }


        /// <summary>
        /// Shots whose upward speed is under 10 (sp * sin &gt; -10) are dropped, which rejects flat
        /// aims. For example, with sp = 25 the angle must be steeper than about 23.6 degrees above
        /// horizontal.
        /// </summary>
        void TriggerShooter(float LoAngle)
        {
            // A rejected shot also clears trigger, so another valid drag is needed before
            // DragComplete can fire.
            if (sp * Math.Sin(LoAngle) > -10)
            {
                trigger = false;
                return;
            }
            AudioManager.PlaySound("launch");
            // The shot body has a 40 display-unit radius and density 10 and starts where the front
            // inventory ball is.
            StructShoot._Ball = BodyFactory.CreateCircle(_MyWorld, ConvertUnits.ToSimUnits(40), 10);

            StructShoot._Ball.Position = ListInventory[0]._Ball.Position;

            //From Static to Dynamic
            StructShoot._Ball.BodyType = BodyType.Dynamic;
            StructShoot._Ball.OnCollision += _Ball_OnCollision;
            //Provide Linear Velocity;
            StructShoot._Ball.LinearVelocity = new Vector2((float)(sp * Math.Cos(LoAngle)), (float)(sp * Math.Sin(LoAngle)));
            // Restitution 1 keeps full speed through bounces, and with gravity off the ball
            // travels in straight lines between them.
            StructShoot._Ball.Restitution = 1f;
            StructShoot._Ball.IgnoreGravity = true;

            StructShoot._Colour = ListInventory[0]._Colour;
            StructShoot.YSpeed = StructShoot._Ball.LinearVelocity.Y;
            StructShoot._Ball.CollisionCategories = Category.Cat3;
            StructShoot._Ball.CollidesWith = Category.All;

            // Once the shot is in ListShootedBall, UpdateDetectTouch ignores gestures until that
            // list is empty again.
            ListShootedBall.Add(StructShoot);
            FollowedPath.Clear();
            _ShooterAngle = 90;
            ListPathCal.Clear();
            // This removes the front ball's body and entry, so the former second ball becomes the
            // front one and is moved to stand 0. ListInventory must therefore hold at least two
            // entries when a shot fires.
            _MyWorld.RemoveBody(ListInventory[0]._Ball);
            ListInventory.RemoveAt(0);
            ListInventory[0]._Ball.Position = InventoryStand[0];
            // The new front ball slides from stand 1 to stand 0, and its slot colour is blanked to
            // -1, which blocks firing it.
            InventoryUpdationNew(0, 1, 0);

            // MaxBall still counts the ball just fired here, because it is decremented only at the
            // end. Above NoOfBall.Two a real refill goes to stand 1; otherwise an EmptyBall
            // placeholder fills the slot.
            if (MaxBall > (int)NoOfBall.Two)
            {
                if (MaxBall < (int)NoOfBall.Five)
                {
                    // Below NoOfBall.Five, leading -1 entries in the queue are dropped so that a
                    // queued colour is used if one remains. From Five up they are kept; a -1 at
                    // the front then gives a random ball and is still dequeued below.
                    while (ListOfBallToAdd.Count > 0 && ListOfBallToAdd[0] == -1)
                    {
                        ListOfBallToAdd.RemoveAt(0);
                    }
                }
                if (ListOfBallToAdd.Count > 0 && ListOfBallToAdd[0] != -1)
                {
                    AddInventory(ListOfBallToAdd[0]);
                }
                else
                {
                    AddInventory();
                }
                // The refill slides from stand 2 to stand 1 with its slot blanked.
                InventoryUpdationNew(1, 2, 1);
                if (ListOfBallToAdd.Count > 0)
                {
                    ListOfBallToAdd.RemoveAt(0);
                }
            }
            else
            {
                AddInventory((int)AllCommans.BallName.EmptyBall);
            }

            MaxBall--;

            // Daily task counter 2 goes up by one for each shot fired and is stored at once.
            MainPage.DailyTaskVariable[2]++;
            MainPage.storeDTS(2, MainPage.DailyTaskVariable[2]);
        }

        /// <summary>
        /// Rebuilds the aiming preview only when the angle changes. The preview is 12 points along
        /// the launch line from the front ball, spaced sp * delta apart, and each point past a side
        /// wall is mirrored back once.
        /// </summary>
        void TriggerDemoShooter(float LoAngle)
        {
            if (demoAngle != LoAngle)
            {
                // The preview walls sit at x = -L and x = L, where L = -Xgap0 + 0.25.
                float LocalXgap0 = -Xgap0 + 0.25f;
                demoAngle = LoAngle;
                ListPathCal.Clear();
                for (int i = 0; i < 12; i++)
                {
                    ListPathCal.Add(ListInventory[0]._Ball.Position + Vector2((float)(sp * Math.Cos(LoAngle)), (float)(sp * Math.Sin(LoAngle))) * (i * delta));
                    if (-LocalXgap0 > ListPathCal[i].X)
                    {
                        // A point left of -L is mirrored about it and moved 0.4 inward: with L = 3
                        // and x = -3.5, the new x is -3 - (-0.5) + 0.4 = -2.1. The right wall
                        // mirrors the same way and takes 0.4 off.
                        ListPathCal[i] = Vector2(-LocalXgap0 - (ListPathCal[i].X + LocalXgap0) + 0.4f, ListPathCal[i].Y);
                    }
                    else if (LocalXgap0 < ListPathCal[i].X)
                    {
                        ListPathCal[i] = Vector2(LocalXgap0 - (ListPathCal[i].X - LocalXgap0) - 0.4f, ListPathCal[i].Y);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the colour for a new inventory ball. A random strategy from 0 to 3 is drawn, but
        /// when MaxBall is below 7 it is forced to 2 if pets exist and to 3 otherwise. Each
        /// strategy falls back to a random colour from 0 to 4 when it finds nothing.
        /// </summary>
        int GetRandomBall()
        {
            List<int> LocalList = new List<int>();
            int rndNo = ran.Next(0, 4);

            if (MaxBall < 7)
            {
                if (ListPet.Count > 0)
                {
                    rndNo = 2;
                }
                else
                {
                    rndNo = 3;
                }
            }
            // The CheckForCorrection flag is raised when MaxBall is below 2; this method does not
            // read it.
            if (MaxBall < 2)
            {
                CheckForCorrection = true;
            }
            switch (rndNo)
            {
                case 0:
                    // Strategy 0 skips the newest two rows' worth of cells, with the row width
                    // taken from virtualArray, and samples the three rows before them. With 100
                    // cells and width 10, i runs from 79 down to 50. Duplicates are kept, so
                    // common colours are likelier, and the scan stops once 11 colours are
                    // collected.
                    for (int i = ListBall.Count - 1 - 2*virtualArray.GetLength(1); i > ListBall.Count - 1 - 5 * virtualArray.GetLength(1) && i > 0; i--)
                    {
                        if (BallIsColorBall(ListBall[i]._Colour))
                        {
                            LocalList.Add(ListBall[i]._Colour);
                            if (LocalList.Count > 10)
                            {
                                break;
                            }
                        }
                    }
                    if (LocalList.Count == 0)
                    {
                        return ran.Next(0, 5);
                    }
                    return LocalList[ran.Next(0, LocalList.Count)];

                case 1://Recently Added random balls
                    // Strategy 1 samples every colour ball among the last 10 * _MaxCol cells,
                    // duplicates included.
                    for (int i = ListBall.Count - 1; i > ListBall.Count - 10 * _MaxCol && i > 0; i--)
                    {
                        if (BallIsColorBall(ListBall[i]._Colour))
                        {
                            LocalList.Add(ListBall[i]._Colour);
                        }
                    }
                    if (LocalList.Count == 0)
                    {
                        return ran.Next(0, 5);
                    }
                    return LocalList[ran.Next(0, LocalList.Count)];

                case 2:
                    if (ListPet.Count > 0)
                    {
                        // Strategy 2 draws from the six colour values each pet holds, keeping only
                        // 0 to 5; ListPet holds indices into ListBall.
                        for (int j = 0; j < ListPet.Count; j++)
                        {
                            for (int i = 0; i < 6; i++)
                            {
                                if (ListBall[ListPet[j]].Colour[i] > -1 && ListBall[ListPet[j]].Colour[i] < 6)
                                {
                                    LocalList.Add(ListBall[ListPet[j]].Colour[i]);
                                }
                            }
                        }
                    }
                    if (LocalList.Count == 0)
                    {
                        return ran.Next(0, 5);
                    }
                    return LocalList[ran.Next(0, LocalList.Count)];
                case 3://Blocking a match, provide needed match wants color to user
                    // Up to 5 distinct colours from the last 8 rows' worth of cells that
                    // already have a matching neighbour group.
                    for (int i = ListBall.Count - 1; i > ListBall.Count - 8 * _MaxCol && i >= 0; i--)
                    {
                        if (LocalList.Count > 4)
                        {
                            break;
                        }
                        if (BallIsColorBall(ListBall[i]._Colour) && !LocalList.Contains(ListBall[i]._Colour))
                        {
                            List<int> SendList = PerformMatch(i);
                            if (SendList.Count > 1)
                            {
                                LocalList.Add(ListBall[i]._Colour);
                            }
                            SendList.Clear();
                        }
                    }
                    if (LocalList.Count == 0)
                    {
                        return ran.Next(0, 5);
                    }
                    return LocalList[ran.Next(0, LocalList.Count)];
                case 4:
                    return ran.Next(0, MaxRand);
                default:
                    return 14;
            }
        }

        /// <summary>
        /// Creates an inventory ball with a 50 display-unit radius, larger than the 40 of a fired
        /// shot. The first ball goes on stand 0 and any later one on stand 1. BallNone, the
        /// default, means GetRandomBall picks the colour; any other value, EmptyBall included, is
        /// used as given.
        /// </summary>
        void AddInventory(int ball = (int)AllCommans.BallName.BallNone)
        {
            StructShoot._Ball = BodyFactory.CreateCircle(_MyWorld, ConvertUnits.ToSimUnits(50), 10);
            StructShoot._Ball.BodyType = BodyType.Dynamic;
            if (ListInventory.Count == 0)
            {
                StructShoot._Ball.Position = InventoryStand[0];
            }
            else
            {
                StructShoot._Ball.Position = InventoryStand[1];
            }
            StructShoot._Ball.IgnoreGravity = true;
            if (ball == (int)AllCommans.BallName.BallNone)
            {
                StructShoot._Colour = GetRandomBall();
            }
            else
            {
                StructShoot._Colour = ball;
            }
            ListInventory.Add(StructShoot);
        }

        /// <summary>
        /// Queues two swap slides: the front colour moves from stand 0 to 1 and the second colour
        /// from stand 1 to 0. ListInventory is not reordered in this method. Nothing happens when
        /// the second slot is blank (-1). While both records sit in ListInventorySwap,
        /// UpdateDetectTouch ignores gestures.
        /// </summary>
        void InventorySwap()
        {
            if (ListInventory.Count > 1 && ListInventory[1]._Colour != -1)
            {
                StructVBall.Index = 1;
                StructVBall._Colour = ListInventory[0]._Colour;
                StructVBall.FinalPosition = InventoryStand[1];
                StructVBall._tweenObj = new TweenAccesors.TweenObject();
                StructVBall._tweenObj.Location = InventoryStand[0];
                StructVBall._tweenObj.Equation = TweenEquations.easeInBack;
                InitializeTween(StructVBall._tweenObj, StructVBall._tweenObj.Location, StructVBall.FinalPosition, 1);
                ListInventorySwap.Add(StructVBall);

                // StructVBall is reused for the second record after the first has been added.
                StructVBall.Index = 0;
                StructVBall._Colour = ListInventory[1]._Colour;
                StructVBall.FinalPosition = InventoryStand[0];
                StructVBall._tweenObj = new TweenAccesors.TweenObject();
                StructVBall._tweenObj.Location = InventoryStand[1];
                StructVBall._tweenObj.Equation = TweenEquations.easeInBack;
                InitializeTween(StructVBall._tweenObj, StructVBall._tweenObj.Location, StructVBall.FinalPosition, 1);
                ListInventorySwap.Add(StructVBall);
                
            }
        }

        /// <summary>
        /// Queues a slide of the ball at ListInventory[LIndex] from stand LFrom to stand LTo, then
        /// blanks that slot's colour to -1, which keeps DragComplete from firing it. TriggerShooter
        /// calls this with (0, 1, 0) for the new front ball and (1, 2, 1) for the refill.
        /// </summary>
        void InventoryUpdationNew(int LIndex, int LFrom, int LTo)
        {
            StructVBall.Index = LIndex;
            StructVBall._Colour = ListInventory[LIndex]._Colour;
            StructVBall.FinalPosition = InventoryStand[LTo];
            StructVBall._tweenObj = new TweenAccesors.TweenObject();
            StructVBall._tweenObj.Location = InventoryStand[LFrom];
            StructVBall._tweenObj.Equation = TweenEquations.easeInBack;
            // Once AfterLevelComplete is set, the slide takes 0.25 instead of 1.
            if (AfterLevelComplete)
            {
                InitializeTween(StructVBall._tweenObj, StructVBall._tweenObj.Location, StructVBall.FinalPosition, 0.25f);
            }
            else
            {
                InitializeTween(StructVBall._tweenObj, StructVBall._tweenObj.Location, StructVBall.FinalPosition, 1);
            }
            ListInventorySwap.Add(StructVBall);

            // The entry is read out, its colour is set to -1, and it is written back into the
            // list.
            StructShoot = ListInventory[LIndex];
            StructShoot._Colour = -1;
            ListInventory[LIndex] = StructShoot;
        }
    }
}
