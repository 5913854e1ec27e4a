// Stand-in for the Universal Tween Engine's BaseTween, TweenAccessor and TweenCallback: the timing
// shared by Tween and Timeline (delay, repeats, yoyo, completion callback).
using System;

namespace TweenEngine
{
    /// <summary>Reads and writes the animated values of one target type; getValues returns how many it used.</summary>
    public interface TweenAccessor<T>
    {
        int getValues(T target, int tweenType, float[] returnValues);
        void setValues(T target, int tweenType, float[] newValues);
    }

    public interface TweenCallback
    {
        const int COMPLETE = 8;

        void onEvent(int type, BaseTween source);
    }

    public abstract class BaseTween
    {
        internal float delay;
        internal int repeatCount;
        internal float repeatDelay;
        internal bool isYoyo;
        internal TweenCallback callback;
        /// <summary>Time since start, delay included.</summary>
        internal float time;
        internal bool isFinished;
        internal bool isKilled;

        /// <summary>Length of one iteration.</summary>
        internal abstract float Duration { get; }

        internal float FullDuration
        {
            get { return delay + Duration * (repeatCount + 1) + repeatDelay * repeatCount; }
        }

        internal abstract bool containsTarget(object target);

        /// <summary>Sets the values for a time within one iteration, 0 to Duration.</summary>
        internal abstract void render(float iterationTime);

        /// <summary>
        /// Moves to a time since start: nothing happens during the delay; yoyo iterations run backwards,
        /// and a repeat delay holds the end of the iteration before it. The callback runs once, at the end.
        /// </summary>
        internal void seek(float newTime)
        {
            time = Math.Min(newTime, FullDuration);
            float sinceDelay = time - delay;
            if (sinceDelay < 0)
            {
                return;
            }
            float period = Duration + repeatDelay;
            int iteration = period > 0 ? Math.Min((int)(sinceDelay / period), repeatCount) : repeatCount;
            float iterationTime = Math.Min(sinceDelay - iteration * period, Duration);
            render(isYoyo && iteration % 2 == 1 ? Duration - iterationTime : iterationTime);
            if (time >= FullDuration && !isFinished)
            {
                isFinished = true;
                if (callback != null)
                {
                    callback.onEvent(TweenCallback.COMPLETE, this);
                }
            }
        }
    }

    /// <summary>The chained settings, returning the tween or timeline they are called on.</summary>
    public abstract class BaseTween<T> : BaseTween where T : BaseTween<T>
    {
        public T Delay(float delay)
        {
            this.delay += delay;
            return (T)this;
        }

        /// <summary>Plays count more times after the first, each after repeatDelay seconds.</summary>
        public T repeat(int count, float repeatDelay)
        {
            repeatCount = count;
            this.repeatDelay = repeatDelay;
            isYoyo = false;
            return (T)this;
        }

        /// <summary>As repeat, with every second iteration played backwards.</summary>
        public T repeatYoyo(int count, float repeatDelay)
        {
            repeat(count, repeatDelay);
            isYoyo = true;
            return (T)this;
        }

        /// <summary>Called once on completion, after the last repeat; never when killed.</summary>
        public T setCallback(TweenCallback callback)
        {
            this.callback = callback;
            return (T)this;
        }

        public T start(TweenManager manager)
        {
            manager.add(this);
            return (T)this;
        }
    }
}
