// Stand-in for the Universal Tween Engine's Tween: moves one to a few values of a target, read and
// written through the accessor registered for the target's type, from where they are when the tween
// begins to the given targets along an easing curve.
using System;
using System.Collections.Generic;

namespace TweenEngine
{
    /// <summary>
    /// On its first render, reads the start values through the accessor registered for the target's
    /// type and fixes the end values, then eases between them on each render.
    /// </summary>
    public sealed class Tween : BaseTween<Tween>
    {
        const int MaxValues = 4;

        static readonly Dictionary<Type, (Func<object, int, float[], int> get, Action<object, int, float[]> set)> Accessors
            = new Dictionary<Type, (Func<object, int, float[], int>, Action<object, int, float[]>)>();

        readonly object _target;
        readonly int _tweenType;
        readonly float _duration;
        TweenEquation _equation = TweenEquations.easeNone;
        float[] _targetValues;
        bool _isRelative;
        float[] _startValues;
        float[] _endValues;

        Tween(object target, int tweenType, float duration)
        {
            _target = target;
            _tweenType = tweenType;
            _duration = duration;
        }

        public static void registerAccessor<T>(Type someClass, TweenAccessor<T> defaultAccessor)
        {
            Accessors[someClass] = ((target, tweenType, values) => defaultAccessor.getValues((T)target, tweenType, values),
                (target, tweenType, values) => defaultAccessor.setValues((T)target, tweenType, values));
        }

        /// <summary>Waypoints are not supported, so there is nothing to limit.</summary>
        public static void setWaypointsLimit(int limit)
        {
        }

        public static Tween to(object target, int tweenType, float duration)
        {
            return new Tween(target, tweenType, duration);
        }

        public Tween ease(TweenEquation easeEquation)
        {
            _equation = easeEquation;
            return this;
        }

        public Tween target(params float[] targetValues)
        {
            _targetValues = targetValues;
            _isRelative = false;
            return this;
        }

        /// <summary>Targets given as offsets from the values at the start.</summary>
        public Tween targetRelative(params float[] targetValues)
        {
            _targetValues = targetValues;
            _isRelative = true;
            return this;
        }

        internal override float Duration
        {
            get { return _duration; }
        }

        internal override bool containsTarget(object target)
        {
            return _target == target;
        }

        internal override void render(float iterationTime)
        {
            // The accessor is found by the target's exact type, so a target whose own type was not
            // registered throws here, unlike the library, which also tries its base classes.
            var accessor = Accessors[_target.GetType()];
            if (_startValues == null)
            {
                _startValues = new float[MaxValues];
                int count = accessor.get(_target, _tweenType, _startValues);
                _endValues = new float[count];
                for (int i = 0; i < count; i++)
                {
                    _endValues[i] = _targetValues[i] + (_isRelative ? _startValues[i] : 0);
                }
            }
            float progress = _equation.compute(_duration > 0 ? iterationTime / _duration : 1);
            float[] values = new float[_endValues.Length];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = _startValues[i] + (_endValues[i] - _startValues[i]) * progress;
            }
            accessor.set(_target, _tweenType, values);
        }
    }
}
