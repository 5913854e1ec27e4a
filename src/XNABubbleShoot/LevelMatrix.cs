/*
 * Adds two static fields to the partial LevelMatrix class, so their values are shared across the
 * class rather than held per instance.
 */
using Android.App;
using Android.OS;
using Android.Content;
using Android.Content.PM;
using MonoGame.Framework;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using MonoGame.Extended;
using MonoGame.Extended.BitmapFonts;
using Android.Gms.Ads;
using Microsoft.Xna.Framework.Audio;

using TweenEngine;



namespace XNABubbleShoot
{
    internal partial class LevelMatrix

    {
        /// <summary>
        /// Private, so only code inside LevelMatrix can read or set this class-level reference.
        /// </summary>
        private static LevelMatrix levelMatrix;
        /// <summary>
        /// Public and static, so any code can read or change it without an instance.
        /// </summary>
        public static int caseNo;

    }

}
