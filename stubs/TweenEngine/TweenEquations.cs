// Stand-in for the Universal Tween Engine's easing equations: the curves the game names.
using System;

namespace TweenEngine
{
    /// <summary>Maps the elapsed fraction of a tween (0 to 1) to the fraction of the way travelled.</summary>
    public abstract class TweenEquation
    {
        public abstract float compute(float t);
    }

    public static class TweenEquations
    {
        const float BackOvershoot = 1.70158f;

        public static readonly TweenEquation easeNone = new Curve(t => t);
        public static readonly TweenEquation easeInBack = new Curve(t => t * t * ((BackOvershoot + 1) * t - BackOvershoot));
        public static readonly TweenEquation easeOutBack = new Curve(t => 1 - easeInBack.compute(1 - t));
        public static readonly TweenEquation easeOutBounce = new Curve(Bounce);
        public static readonly TweenEquation easeInOutSine = new Curve(t => (1 - (float)Math.Cos(Math.PI * t)) / 2);

        /// <summary>Falls in a parabola and bounces three times, each lower, ending at rest on 1.</summary>
        static float Bounce(float t)
        {
            const float Steepness = 7.5625f;
            if (t < 1 / 2.75f)
            {
                return Steepness * t * t;
            }
            if (t < 2 / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return Steepness * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return Steepness * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return Steepness * t * t + 0.984375f;
        }

        sealed class Curve : TweenEquation
        {
            readonly Func<float, float> _function;

            public Curve(Func<float, float> function)
            {
                _function = function;
            }

            public override float compute(float t)
            {
                return _function(t);
            }
        }
    }
}
