using Microsoft.Xna.Framework;
using TweenEngine;

namespace TweenAccesors
{
    /// <summary>
    /// A target for tweens: Vector2Accessor reads and writes its values by tween type, and the
    /// screens draw from them.
    /// </summary>
    public class TweenObject
    {
        public Vector2 Location;
        public Vector2 Scale;
        /// <summary>In degrees; the screens turn it into radians when they draw.</summary>
        public float Rotation;
        /// <summary>
        /// Handed back to ease() when a tween of this object starts; linear until a caller picks
        /// another (the black hole's tween, for one, never does).
        /// </summary>
        public TweenEquation Equation = TweenEquations.easeNone;
        /// <summary>Given to setCallback; the screens read and reset isFinished by hand.</summary>
        public TweenComplete complete = new TweenComplete();
    }

    /// <summary>
    /// Marks the tween or timeline it is set on as finished when that completes.
    /// </summary>
    public class TweenComplete : TweenCallback
    {
        public bool isFinished;

        public void onEvent(int type, BaseTween source)
        {
            isFinished = true;
        }
    }
}
