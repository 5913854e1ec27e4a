/*
 * Declares private value types nested in GamePlay that group ball, tween, animation, score,
 * encouragement and spark data into public fields, with no methods of their own. Because each is a
 * struct, copying one out of an array or field and changing the copy leaves the stored value
 * unchanged unless the copy is written back.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics;
using TweenAccesors;

namespace XNABubbleShoot
{
    public partial class GamePlay : GameScreen
    {
        #region structure for BallProperty
        /// <summary>
        /// Assigning a BallProperty copies its value fields, but Links and Colour are int arrays,
        /// so both copies share the same arrays and a change to an element shows in both.
        /// </summary>
        private struct BallProperty
        {
            public int _Colour;
            public int[] Links;
            public int[] Colour;
            public Vector2 OffSet;
            public Vector2 ReSet;
            public bool IsAppear;
            public float Scale;
            public float Rotation;
            public int CategoryNo;
            public int ShellState;
            public int ShellBall;
            public int blackholeCount;
        }
        #endregion
        #region structure for Colo
        /// <summary>
        /// Pairs an XNA Color value with a string name.
        /// </summary>
        private struct Colo
        {
            public Color Colour;
            public string Name;
        }
        #endregion
        #region structure for VirtualBall
        private struct VirtualBall
        {
            public int _Colour;
            public int Index;
            /// <summary>
            /// VBall holds its own copy of a BallProperty, not a link to one stored elsewhere; only
            /// that copy's two array fields are shared with the source.
            /// </summary>
            public BallProperty VBall;
            public TweenObject _tweenObj;
            public Vector2 FinalPosition;
        }
        #endregion
        #region structure for VirtualBallRotation
        private struct VirtualBallRotation
        {
            public int Index;
            public float final;
            public TweenObject _tweenObj;
        }
        #endregion
        #region structure for GoingInVisibleBall
        /// <summary>
        /// Holds the colour, offset and tween of one ball so it can be animated independently.
        /// </summary>
        private struct GoingInVisible
        {
            public int _Colour;
            public Vector2 OffSet;
            public TweenObject _tweenObj;
        }
        #endregion
        #region structure for Animation
        private struct Animate
        {
            public int Color;
            public int Counter;
            public Vector2 Posi;
            public int TimeForEachFrame; 
            public int AnimationIndex;
        }
        #endregion
        #region structure for Shoot Ball
        private struct ShootBallProperty
        {
            /// <summary>
            /// Body is a Farseer class, so copies of this struct all refer to the same physics
            /// body.
            /// </summary>
            public Body _Ball;
            public int _Colour;
            /// <summary>
            /// Vertical speed kept alongside the body rather than read from it.
            /// </summary>
            public float YSpeed;
        }
        #endregion
        #region structure for TypeScore
        private struct TypeScore
        {
            public int Score;
            public Vector2 Pos;
            public float Scale;
            public int Colo;
        }
        #endregion
        #region struct for Encour
        /// <summary>
        /// Fields for one encouragement item: its type, a float colour value, a tween and a
        /// position.
        /// </summary>
        private struct Encour
        {
            public int EnType;
            public float EnColor;
            public TweenObject EnObj;
            public Vector2 EnPos;
        }
        #endregion
        #region struct for Sparks
        private struct Spark
        {
            public int Img;
            public int For;
            public Vector2 Coordinate;
        }
        #endregion
    }
}
