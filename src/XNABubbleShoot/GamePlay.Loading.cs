/*
 * Builds a palette of named colours, resets per-level state, loads the gameplay textures and
 * sprite-frame data, and turns the level grid into Farseer physics bodies. LoadImage pulls
 * textures from the content pipeline and the platform asset folder into fixed-size arrays and
 * advances SplashScreen.progressvalue as it goes, so a splash screen can show progress. Readplist
 * feeds fish animation frames into FishFrame. ClearLists removes physics bodies from _MyWorld and
 * empties the gameplay lists and counters. LoadFarseerBody rebuilds the world, walls and pot
 * bodies, then walks virtualArray cell by cell, keeping ListBall entries, fixture user data and
 * grid positions on the same index. All of these methods share state through the fields of the
 * partial GamePlay class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework.Media;
using MonoGameLightningDemoLib;
using TweenEngine;

namespace XNABubbleShoot
{
    public partial class GamePlay : GameScreen
    {
        #region Private Methods

        /// <summary>
        /// Fills ListColo with 141 XNA named colours, one call per colour, so each colour's list
        /// position is set by the order of these calls. Inserting or removing a line shifts the
        /// index of every entry after it.
        /// </summary>
        void Colour()
        {


            #region new color

            ListColo.Add(GetColo(Color.AliceBlue, "AliceBlue"));
            ListColo.Add(GetColo(Color.AntiqueWhite, "AntiqueWhite"));
            ListColo.Add(GetColo(Color.Aqua, "Aqua"));
            ListColo.Add(GetColo(Color.Aquamarine, "Aquamarine"));
            ListColo.Add(GetColo(Color.Azure, "Azure"));
            ListColo.Add(GetColo(Color.Beige, "Beige"));
            ListColo.Add(GetColo(Color.Bisque, "Bisque"));
            ListColo.Add(GetColo(Color.Black, "Black"));
            ListColo.Add(GetColo(Color.BlanchedAlmond, "BlanchedAlmond"));
            ListColo.Add(GetColo(Color.Blue, "Blue"));
            ListColo.Add(GetColo(Color.BlueViolet, "BlueViolet"));
            ListColo.Add(GetColo(Color.Brown, "Brown"));
            ListColo.Add(GetColo(Color.BurlyWood, "BurlyWood"));
            ListColo.Add(GetColo(Color.CadetBlue, "CadetBlue"));
            ListColo.Add(GetColo(Color.Chartreuse, "Chartreuse"));
            ListColo.Add(GetColo(Color.Chocolate, "Chocolate"));
            // From Coral onward each entry gets an empty string as its name; only the sixteen
            // entries above carry a name.
            ListColo.Add(GetColo(Color.Coral, ""));
            ListColo.Add(GetColo(Color.CornflowerBlue, ""));
            ListColo.Add(GetColo(Color.Cornsilk, ""));
            ListColo.Add(GetColo(Color.Crimson, ""));
            ListColo.Add(GetColo(Color.Cyan, ""));
            ListColo.Add(GetColo(Color.DarkBlue, ""));
            ListColo.Add(GetColo(Color.DarkCyan, ""));
            ListColo.Add(GetColo(Color.DarkGoldenrod, ""));
            ListColo.Add(GetColo(Color.DarkGray, ""));
            ListColo.Add(GetColo(Color.DarkGreen, ""));
            ListColo.Add(GetColo(Color.DarkKhaki, ""));
            ListColo.Add(GetColo(Color.DarkMagenta, ""));
            ListColo.Add(GetColo(Color.DarkOliveGreen, ""));
            ListColo.Add(GetColo(Color.DarkOrange, ""));
            ListColo.Add(GetColo(Color.DarkOrchid, ""));
            ListColo.Add(GetColo(Color.DarkRed, ""));
            ListColo.Add(GetColo(Color.DarkSalmon, ""));
            ListColo.Add(GetColo(Color.DarkSeaGreen, ""));
            ListColo.Add(GetColo(Color.DarkSlateBlue, ""));
            ListColo.Add(GetColo(Color.DarkSlateGray, ""));
            ListColo.Add(GetColo(Color.DarkTurquoise, ""));
            ListColo.Add(GetColo(Color.DarkViolet, ""));
            ListColo.Add(GetColo(Color.DeepPink, ""));
            ListColo.Add(GetColo(Color.DeepSkyBlue, ""));
            ListColo.Add(GetColo(Color.DimGray, ""));
            ListColo.Add(GetColo(Color.DodgerBlue, ""));
            ListColo.Add(GetColo(Color.Firebrick, ""));
            ListColo.Add(GetColo(Color.FloralWhite, ""));
            ListColo.Add(GetColo(Color.ForestGreen, ""));
            ListColo.Add(GetColo(Color.Fuchsia, ""));
            ListColo.Add(GetColo(Color.Gainsboro, ""));
            ListColo.Add(GetColo(Color.GhostWhite, ""));
            ListColo.Add(GetColo(Color.Gold, ""));
            ListColo.Add(GetColo(Color.Goldenrod, ""));
            ListColo.Add(GetColo(Color.Gray, ""));
            ListColo.Add(GetColo(Color.Green, ""));
            ListColo.Add(GetColo(Color.GreenYellow, ""));
            ListColo.Add(GetColo(Color.Honeydew, ""));
            ListColo.Add(GetColo(Color.HotPink, ""));
            ListColo.Add(GetColo(Color.IndianRed, ""));
            ListColo.Add(GetColo(Color.Indigo, ""));
            ListColo.Add(GetColo(Color.Ivory, ""));
            ListColo.Add(GetColo(Color.Khaki, ""));
            ListColo.Add(GetColo(Color.Lavender, ""));
            ListColo.Add(GetColo(Color.LavenderBlush, ""));
            ListColo.Add(GetColo(Color.LawnGreen, ""));
            ListColo.Add(GetColo(Color.LemonChiffon, ""));

            ListColo.Add(GetColo(Color.LightBlue, ""));
            ListColo.Add(GetColo(Color.LightCoral, ""));
            ListColo.Add(GetColo(Color.LightCyan, ""));
            ListColo.Add(GetColo(Color.LightGoldenrodYellow, ""));
            ListColo.Add(GetColo(Color.LightGray, ""));
            ListColo.Add(GetColo(Color.LightGreen, ""));
            ListColo.Add(GetColo(Color.LightPink, ""));
            ListColo.Add(GetColo(Color.LightSalmon, ""));
            ListColo.Add(GetColo(Color.LightSeaGreen, ""));
            ListColo.Add(GetColo(Color.LightSkyBlue, ""));
            ListColo.Add(GetColo(Color.LightSlateGray, ""));
            ListColo.Add(GetColo(Color.LightSteelBlue, ""));
            ListColo.Add(GetColo(Color.LightYellow, ""));
            ListColo.Add(GetColo(Color.Lime, ""));
            ListColo.Add(GetColo(Color.LimeGreen, ""));
            ListColo.Add(GetColo(Color.Linen, ""));
            ListColo.Add(GetColo(Color.Magenta, ""));
            ListColo.Add(GetColo(Color.Maroon, ""));
            ListColo.Add(GetColo(Color.MediumAquamarine, ""));
            ListColo.Add(GetColo(Color.MediumBlue, ""));
            ListColo.Add(GetColo(Color.MediumOrchid, ""));
            ListColo.Add(GetColo(Color.MediumPurple, ""));
            ListColo.Add(GetColo(Color.MediumSeaGreen, ""));
            ListColo.Add(GetColo(Color.MediumSlateBlue, ""));
            ListColo.Add(GetColo(Color.MediumSpringGreen, ""));
            ListColo.Add(GetColo(Color.MediumTurquoise, ""));
            ListColo.Add(GetColo(Color.MediumVioletRed, ""));
            ListColo.Add(GetColo(Color.MidnightBlue, ""));
            ListColo.Add(GetColo(Color.MintCream, ""));
            ListColo.Add(GetColo(Color.MistyRose, ""));
            ListColo.Add(GetColo(Color.Moccasin, ""));
            ListColo.Add(GetColo(Color.NavajoWhite, ""));
            ListColo.Add(GetColo(Color.Navy, ""));
            ListColo.Add(GetColo(Color.OldLace, ""));
            ListColo.Add(GetColo(Color.Olive, ""));
            ListColo.Add(GetColo(Color.OliveDrab, ""));
            ListColo.Add(GetColo(Color.Orange, ""));
            ListColo.Add(GetColo(Color.OrangeRed, ""));
            ListColo.Add(GetColo(Color.Orchid, ""));
            ListColo.Add(GetColo(Color.PaleGoldenrod, ""));
            ListColo.Add(GetColo(Color.PaleGreen, ""));
            ListColo.Add(GetColo(Color.PaleTurquoise, ""));
            ListColo.Add(GetColo(Color.PaleVioletRed, ""));
            ListColo.Add(GetColo(Color.PapayaWhip, ""));
            ListColo.Add(GetColo(Color.PeachPuff, ""));
            ListColo.Add(GetColo(Color.Peru, ""));
            ListColo.Add(GetColo(Color.Pink, ""));
            ListColo.Add(GetColo(Color.Plum, ""));
            ListColo.Add(GetColo(Color.PowderBlue, ""));
            ListColo.Add(GetColo(Color.Purple, ""));
            ListColo.Add(GetColo(Color.Red, ""));
            ListColo.Add(GetColo(Color.RosyBrown, ""));
            ListColo.Add(GetColo(Color.RoyalBlue, ""));
            ListColo.Add(GetColo(Color.SaddleBrown, ""));
            ListColo.Add(GetColo(Color.Salmon, ""));
            ListColo.Add(GetColo(Color.SandyBrown, ""));
            ListColo.Add(GetColo(Color.SeaGreen, ""));
            ListColo.Add(GetColo(Color.SeaShell, ""));
            ListColo.Add(GetColo(Color.Sienna, ""));
            ListColo.Add(GetColo(Color.Silver, ""));
            ListColo.Add(GetColo(Color.SkyBlue, ""));
            ListColo.Add(GetColo(Color.SlateBlue, ""));
            ListColo.Add(GetColo(Color.SlateGray, ""));
            ListColo.Add(GetColo(Color.Snow, ""));
            ListColo.Add(GetColo(Color.SpringGreen, ""));
            ListColo.Add(GetColo(Color.SteelBlue, ""));
            ListColo.Add(GetColo(Color.Tan, ""));
            ListColo.Add(GetColo(Color.Teal, ""));
            ListColo.Add(GetColo(Color.Thistle, ""));
            ListColo.Add(GetColo(Color.Tomato, ""));
            ListColo.Add(GetColo(Color.Transparent, ""));
            ListColo.Add(GetColo(Color.Turquoise, ""));
            ListColo.Add(GetColo(Color.Violet, ""));
            ListColo.Add(GetColo(Color.Wheat, ""));
            ListColo.Add(GetColo(Color.White, ""));
            ListColo.Add(GetColo(Color.WhiteSmoke, ""));
            ListColo.Add(GetColo(Color.Yellow, ""));
            ListColo.Add(GetColo(Color.YellowGreen, ""));

            #endregion
        }
        /// <summary>
        /// Writes the colour and name into the shared StructColo field and returns that field, so
        /// each call overwrites what the previous call stored there before the caller adds the
        /// result to the list.
        /// </summary>
        Colo GetColo(Color LColor, string Name)
        {
            StructColo.Colour = LColor;
            StructColo.Name = Name;
            return StructColo;
        }
        /// <summary>
        /// Tears down the current level's physics bodies and resets gameplay lists and counters, so
        /// that a new level can be built on top. Bodies are removed from _MyWorld before the
        /// world's own Clear is called at the end.
        /// </summary>
        void ClearLists()
        {
            if (Map != null)
            {
                // Takes fixtures off the static Map body from the front of its FixtureList until
                // none remain; the null check covers a call made before any map body exists.
                while (Map.FixtureList != null && Map.FixtureList.Count > 0)
                {
                    Map.FixtureList.RemoveAt(0);
                }
            }
           
                // This list is only emptied; no bodies are removed from the world for its entries.
                ListInventorySwap.Clear();
            
            
                // ListDisjoint and ListPot hold bodies directly, while ListUnusedDisjoint,
                // ListInventory and ListShootedBall hold entries whose _Ball body is removed. Each
                // loop takes element 0 out of the world and then out of the list, repeating until
                // the list is empty.
                while (ListDisjoint.Count > 0)
                {                    
                    _MyWorld.RemoveBody(ListDisjoint[0]);
                    ListDisjoint.RemoveAt(0);
                }
                ListDisjoint.Clear();
           
            
                while (ListUnusedDisjoint.Count > 0)
                {
                    _MyWorld.RemoveBody(ListUnusedDisjoint[0]._Ball);
                    ListUnusedDisjoint.RemoveAt(0);
                }
                ListUnusedDisjoint.Clear();

                while (ListPot.Count > 0)
                {
                    _MyWorld.RemoveBody(ListPot[0]);
                    ListPot.RemoveAt(0);
                }
                ListPot.Clear();


                while (ListInventory.Count > 0)
                {
                    _MyWorld.RemoveBody(ListInventory[0]._Ball);
                    ListInventory.RemoveAt(0);
                }
                ListInventory.Clear();

          
                while (ListShootedBall.Count > 0)
                {
                    _MyWorld.RemoveBody(ListShootedBall[0]._Ball);
                    ListShootedBall.RemoveAt(0);
                }
                ListShootedBall.Clear();

            
            // Clears whatever remains in the world once the listed bodies are gone.
            if (_MyWorld != null)
            {
                _MyWorld.Clear();
            }
            // Restores the starting values a new level expects: -1 for PowerActive and
            // purchaseMenu, a zero point for BubblePopped and 10 for ScoreMeter.
            PowerActive = -1;            
            purchaseMenu = -1;
            PotFront = false;
            BubblePopped = Point(0, 0);
            ScoreMeter = 10;
            ListScore.Clear();
            ListScoreInventory.Clear();
            ListEffectedBall.Clear();
            ListBeforeDisjoint.Clear();
            ListEncourage.Clear();

            ListElectric.Clear();
            ListBomb.Clear();
            ListColorBomb.Clear();
            ListDiamond.Clear();
            ListFiller.Clear();

            ListPathCal.Clear();
            ListPerformMatch.Clear();
            ListPet.Clear();


            ListVBall.Clear();
            ListVGear.Clear();
            ListVFire.Clear();
            ListOctopus.Clear();
            ListGear.Clear();

            // Adjust returns to 0 and case5 to 5 before the path, timer, spark and pending-ball
            // lists are emptied.
            Adjust = 0;
            case5 = 5;
            FollowedPath.Clear();
            ListBallWithTimmer.Clear();
            ListBallTimmer.Clear();
            ListSpark.Clear();
            ListOfBallToAdd.Clear();

        }
        
        #endregion

        #region LoadContent

        /// <summary>
        /// Left empty; textures for this screen are loaded by LoadImage.
        /// </summary>
        public override void LoadContent()
        {            
        }
        /// <summary>
        /// Opens the named file from the activity's asset folder, decodes it with
        /// Texture2D.FromStream on the screen manager's graphics device, and disposes the stream
        /// when the using block ends, before the texture is returned.
        /// </summary>
        private Texture2D LoadImageFromAssetFolder(string imageName)
        {
            using (var stream = screenManager._activiy.Assets.Open(imageName))
            {
                // The decoded texture is stored in the tempTextureLoad field, and that field is
                // what the method returns.
                tempTextureLoad = Texture2D.FromStream(screenManager.GraphicsDevice, stream);
            }
            return tempTextureLoad;
        }
        /// <summary>
        /// Loads every texture array in turn, with one progress step between groups and one inside
        /// each loop whenever the index is a multiple of 3. A 7-element array therefore adds steps
        /// at i = 0, 3 and 6, three in all. Array lengths are fixed elsewhere, and each loop fills
        /// exactly that many slots, so the asset folders must contain files for every index.
        /// </summary>
        public void LoadImage()
        {
            Ads = this.LoadAsset<Texture2D>("Ads");
            tick = this.LoadAsset<Texture2D>("MainPage" + "\\" + 9);
            pause = this.LoadAsset<Texture2D>("MainPage" + "\\" + 8);
            // Progress steps are spread between the loads so the splash value keeps rising while
            // this method runs.
            SplashScreen.progressvalue++;
            commentbox = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + 29);

            for (int i = 0; i < TexHelp.Length; i++)
            {
                TexHelp[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Help" + "\\" + i);
                // Adds a progress step at indices 0, 3, 6 and so on, rather than one step per
                // texture.
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }

            SplashScreen.progressvalue++;
            for (int i = 0; i < StarProg.Length; i++)
            {
                StarProg[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Progress" + "\\" + i);
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            // Fish images are numbered from 1 but stored from slot 0, and each image's
            // sprite-sheet plist is read right after it. Only i = 3 passes the i % 3 test here, so
            // the three fish add a single step.
            for (int i = 1; i <= 3; i++)
            {
                // Fish sheets come from the asset folder through the screen manager, not from the
                // content pipeline.
                Fish[i - 1] = screenManager.LoadImageFromAssetFolder("fish" + i + ".png");
                Readplist("fish" + i + ".xml");
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }

            SplashScreen.progressvalue++;
            for (int i = 0; i < TexBallColor.GetLength(0); i++)
            {
                // The literal 1 and the index are joined as text, so i = 0 loads "Color\10" and i
                // = 5 loads "Color\15".
                TexBallColor[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Color" + "\\" + 1 + i);
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < TexPower.Length; i++)
            {
                TexPower[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Power" + "\\" + "EP" + i);
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < Encourage.Length; i++)
            {
                Encourage[i] = this.LoadAsset<Texture2D>("Encourage" + "\\" + i);
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            FireRot = this.LoadAsset<Texture2D>("XmlImg" + "\\" + "firebubble");
            SplashScreen.progressvalue++;
            FireElectric = this.LoadAsset<Texture2D>("XmlImg" + "\\" + "flash_bubble");
            SplashScreen.progressvalue++;
            // Art loads its own content through the screen manager's content manager.
            Art.Load(screenManager.screenManagerContent);
            SplashScreen.progressvalue++;
            // Number textures are named from 1 upward and stored at i - 1, so file 1 lands in slot
            // 0. The progress test uses the 1-based i, firing at 3, 6 and so on.
            for (int i = 1; i <= TexNum.GetLength(0); i++)
            {
                TexNum[i - 1] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Number" + "\\" + i);
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < TexBall.GetLength(0); i++)
            {
                TexBall[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + i);
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            BackGround = screenManager.LoadImageFromAssetFolder("game_background.jpg");
            SplashScreen.progressvalue++;
            TexWall = this.LoadAsset<Texture2D>("Background" + "\\" + 1);
            SplashScreen.progressvalue++;
            for (int i = 0; i < ElectricBall.GetLength(0); i++)
            {
                ElectricBall[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "electricBall" + "\\" + i);
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < Germ.GetLength(0); i++)
            {
                Germ[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Germ" + "\\" + i);
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < GermNor.GetLength(0); i++)
            {
                // Files for this set are numbered from 1, so slot 0 holds file 1.
                GermNor[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "GermNormal" + "\\" + (i + 1));
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < GermBlast.GetLength(0); i++)
            {
                GermBlast[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "GermBlast" + "\\" + i);
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < TexBlast.GetLength(0); i++)
            {
                for (int j = 0; j < TexBlast.GetLength(1); j++)
                {
                    // The row index gets a leading "0", so i = 3 and j = 2 load "Blast\03\2".
                    // Progress advances whenever i + j is a multiple of 7, for example at (0,0),
                    // (0,7) and (3,4).
                    TexBlast[i, j] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Blast" + "\\" + "0" + i + "\\" + j);
                    if ((i + j) % 7 == 0)
                        SplashScreen.progressvalue++;
                }
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < TexBubbleBreak.Length; i++)
            {
                TexBubbleBreak[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Blast" + "\\" + "bubbleBreak" + "\\" + i);
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < TexFillerBreak.Length; i++)
            {
                TexFillerBreak[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Blast" + "\\" + "filler" + "\\" + i);
                if (i % 3 == 0)
                        SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < TexHalfBall.Length; i++)
            {
                TexHalfBall[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Blast" + "\\" + "09" + "\\" + i);
                if (i % 3 == 0)
                        SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < TexShell.GetLength(0); i++)
            {
                TexShell[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Shell" + "\\" + i);
                if (i % 3 == 0)
                        SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < TexSpark.GetLength(0); i++)
            {
                TexSpark[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Blast" + "\\" + "spark" + "\\" + i);
                if (i % 3 == 0)
                        SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < TexFire.GetLength(0); i++)
            {
                TexFire[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Blast" + "\\" + "fire" + "\\" + i);
                if (i % 3 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < TexOct.GetLength(0); i++)
            {
                TexOct[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Pet" + "\\" + "Oct" + "\\" + i);
                if (i % 3 == 0)
                        SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < TexBomb.GetLength(0); i++)
            {
                TexBomb[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "Blast" + "\\" + "bomb" + "\\" + i);
                if (i % 3 == 0)
                        SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            for (int i = 0; i < TexBg.Length; i++)
            {
                    // The background loop adds no progress steps of its own.
                    TexBg[i] = this.LoadAsset<Texture2D>("ShooterFinal" + "\\" + "bg" +"\\" + i);
            }
            // Pins the splash value to 100 once loading ends, whatever total the individual steps
            // reached.
            SplashScreen.progressvalue = 100;
        }
        private void Readplist(string file)
        {
            // The PList created for framesdict is replaced by the "frames" entry of the loaded
            // file a few lines below.
            SpriteReader.PList framesdict = new SpriteReader.PList();
            SpriteReader.PList MyPlist = new SpriteReader.PList();
            MyPlist.Load(file);
            // The file's "frames" entry is a dictionary keyed by frame name, and each value is
            // itself a dictionary of that frame's data.
            framesdict = (SpriteReader.PList)MyPlist["frames"];
            // The counter NextFishFrame is not reset in this method, so frames from fish1.xml,
            // fish2.xml and fish3.xml get consecutive keys in FishFrame. Calling this method twice
            // for the same file adds its frames again under new keys.
            foreach (KeyValuePair<string, object> g in framesdict)
            {
                // Each frame's rectangle string and rotated flag are read directly from the frame
                // dictionary.
                SpriteReader.PList metadict = (SpriteReader.PList)framesdict[g.Key];
                string s = (string)metadict["frame"];

                bool Rotetd = (bool)metadict["rotated"];
                FishFrame.Add(NextFishFrame, new SpriteReader.SpriteFrame(s, Rotetd, false));
                NextFishFrame++;
            }

        }

        #endregion

        /// <summary>
        /// Builds the level's physics from virtualArray. It creates the world, the two side walls
        /// and the pot bodies, and then one ListBall entry and one circle fixture on Map for each
        /// grid cell. A cell at row i and column j becomes ball index i * _MaxCol + j, and the
        /// fixture's user data carries the same index.
        /// </summary>
        private void LoadFarseerBody()
        {
            // The world is created before anything below adds bodies or fixtures to it.
            LoadFarseerWorld();            
            // ListBall starts empty so that ListBall.Count - 1 after each add equals the cell's
            // row-major index used by ChangeBallColor and the fixture.
            ListBall.Clear();

            int Rot;
            
            bool TimmerBallPresent = false;

            Rot = 0;
            TotalFishToRescue = 0;
            TotalFishFree = 0;
          
              // A fresh tween target starts at PosOfPowerAtUse for the power-movement tween.
              _TweenPowerMovement._tweenObj = new TweenAccesors.TweenObject();
            _TweenPowerMovement._tweenObj.Location = PosOfPowerAtUse;
            // Grid size comes from virtualArray. Only 10 or 11 columns set the Xgap offsets; any
            // other width keeps whatever values Xgap0 and Xgap1 already held.
            _MaxRow = virtualArray.GetLength(0);
            _MaxCol = virtualArray.GetLength(1);
            if (_MaxCol == 10)
            {
                Xgap0 = -4.75f;
                Xgap1 = -4.25f;
            }
            else if (_MaxCol == 11)
            {
                Xgap0 = -5.25f;
                Xgap1 = -4.75f;
            }

            // The side walls sit 0.95 units beyond Xgap0, mirrored and scaled by 100. With 10
            // columns that is (-4.75 - 0.95) * 100 = -570 and +570; with 11 columns it is -620 and
            // +620.
            ListPot.Add(CreateBody((Xgap0 - .95f) * 100f, 0, 100, 2000, 0));
            ListPot.Add(CreateBody((-Xgap0 + .95f) * 100f, 0, 100, 2000, 0));

            // Each row of Pot supplies the five CreateBody arguments for one more pot body.
            for (int i = 0; i < Pot.GetLength(0); i++)
            {
                ListPot.Add(CreateBody(Pot[i, 0], Pot[i, 1], Pot[i, 2], Pot[i, 3], Pot[i, 4]));
            }

            // All ball fixtures hang off this one static body, placed at (0, -6).
            Map = BodyFactory.CreateBody(_MyWorld, Vector2(0, -6), 0f, BodyType.Static, null);
            Map.BodyType = BodyType.Static;
            int temp;
            for (int i = 0; i < virtualArray.GetLength(0); i++)
            {
                 for (int j = 0; j < virtualArray.GetLength(1); j++)
                {
                    // StructBallProp is one shared value reused for every cell, so its shell state
                    // and rotation are reset before the cell is decoded.
                    StructBallProp.ShellState = 0;
                    Rot = 0;
                    // Code 10 becomes a random value from 10 to 14, since Random.Next excludes its
                    // upper bound.
                    if (virtualArray[i, j] == 10)  //Rainbow
                    {
                        virtualArray[i, j] = ran.Next(10, 15);
                    }

                    // Code 5 becomes a random value from 0 to 5. This happens after the code-10
                    // check, so a cell resolved there is not changed again.
                    if (virtualArray[i, j] == 5)   // Random
                    {
                        virtualArray[i, j] = ran.Next(0, 6);
                    }
                    // The else-if chain below starts here, so a cell turned into 95 by nothing
                    // above is resolved to 90 to 95 and skips the other branches, while all other
                    // values fall through to the Fire, gear, bird and shell checks.
                    if (virtualArray[i, j] == 95)   // Random With Rainbow
                    {
                        virtualArray[i, j] = ran.Next(90, 96);
                    }
                    else if (virtualArray[i, j] == (int)AllCommans.BallName.Fire)
                    {
                        // Stores the ball's index, which is the current ListBall.Count because the
                        // ball has not been added yet, paired with a random value from 1 to 3.
                        ListOctopus.Add(Point(ListBall.Count,ran.Next(1,4)));
                    }
                    else if (virtualArray[i, j] == (int)AllCommans.BallName.GearBall)
                    {
                        ListGear.Add(ListBall.Count);
                        // Gear balls at even ball indices start rotated by 30, and odd ones start
                        // at 0.
                        if (ListBall.Count % 2 == 0)
                            Rot = 30;                        
                    }
                    else if (BallIsBird(virtualArray[i, j]))
                    {
                        // NextBird is a field that is not reset here, so bird codes cycle across
                        // cells and across levels. After 52 it wraps back to Bird1, and otherwise
                        // it moves to the next code.
                        if (NextBird == 52)
                        {
                            NextBird = (int)AllCommans.BallName.Bird1;
                        }
                        else
                        {
                            NextBird++;
                        }
                        virtualArray[i, j] = NextBird;

                        // Each bird cell raises the rescue target by one; TotalFishFree was set to
                        // 0 at the start.
                        TotalFishToRescue++;
                    }
                    else if (virtualArray[i, j] > 69 && virtualArray[i, j] < 88)
                    {
                        // Codes 70 to 87 are shell cells, and the colour is (code - 70) % 6. For
                        // example, 83 gives 13 % 6 = 1, while 75 gives 5, which is replaced by a
                        // random colour from 0 to 5.
                        temp = (virtualArray[i, j] - 70) % 6;
                        if (temp == 5)
                        {                            
                            temp = ran.Next(0, 6);                            
                        }
                        // When getShellState returns 1, the cell keeps the decoded colour inside a
                        // shell with state 1.
                        if (getShellState(virtualArray[i, j] - 70) == 1)
                        {
                            StructBallProp.ShellState = 1;
                            StructBallProp.ShellBall = temp;
                            virtualArray[i, j] = temp;
                        }
                        else
                        {
                            // Otherwise the cell becomes an EmptyShell with state 3, and the
                            // decoded colour is still kept in ShellBall.
                            StructBallProp.ShellState = 3;
                            virtualArray[i, j] = (int)AllCommans.BallName.EmptyShell;
                            StructBallProp.ShellBall = temp;
                        }
                    }
                    StructBallProp.IsAppear = true;
                    StructBallProp.Scale = 1;
                    StructBallProp.Rotation = Rot;
                    StructBallProp.CategoryNo = -1;
                    StructBallProp.blackholeCount = 0;
                    // The ball is added before ChangeBallColor, so the index passed there already
                    // refers to this entry.
                    ListBall.Add(StructBallProp);
                    // For row i and column j with 10 columns, cell (2, 3) maps to index 23, which
                    // equals ListBall.Count - 1 at this point.
                    ChangeBallColor(i*_MaxCol + j,virtualArray[i, j]);
                    // Row 0 fixtures get a 45-pixel radius and all other rows 50, converted to
                    // simulation units. Each has density 10 and uses the ball's index as user
                    // data.
                    if (i == 0)
                    {
                        FixtureFactory.AttachCircle(ConvertUnits.ToSimUnits(45), 10, Map, StructBallProp.OffSet, ListBall.Count - 1);
                    }
                    else
                        FixtureFactory.AttachCircle(ConvertUnits.ToSimUnits(50), 10, Map, StructBallProp.OffSet, ListBall.Count - 1);
                    

                    // In pet mode, bird cells are listed by ball index and skip the timer check
                    // below.
                    if(Mode == 1 && BallIsBird(virtualArray[i,j]))//petMode
                    {
                        ListPet.Add(ListBall.Count - 1);
                    }
                    else if(BallWithTimmer(virtualArray[i,j]) && TimmerBallPresent == false)
                    {
                        TimmerBallPresent = true;                            
                    }
                }
            }

            // Timer branches are assigned once, after every cell is in ListBall.
            if(TimmerBallPresent)
            {
                AssignBranchToTimmer();
            }
            
        }
    }
}
