// Stand-in for the Universal Tween Engine's TweenManager: plays the started tweens and timelines.
using System.Collections.Generic;

namespace TweenEngine
{
    public class TweenManager
    {
        readonly List<BaseTween> _objects = new List<BaseTween>();

        internal void add(BaseTween tween)
        {
            _objects.Add(tween);
        }

        /// <summary>Advances everything by delta seconds and drops what has completed.</summary>
        public void update(float delta)
        {
            foreach (BaseTween tween in _objects.ToArray())
            {
                if (!tween.isKilled)
                {
                    tween.seek(tween.time + delta);
                }
            }
            _objects.RemoveAll(tween => tween.isFinished);
        }

        /// <summary>Stops every tween or timeline that animates target, without its callback.</summary>
        public void killTarget(object target)
        {
            foreach (BaseTween tween in _objects)
            {
                if (tween.containsTarget(target))
                {
                    tween.isKilled = true;
                }
            }
            _objects.RemoveAll(tween => tween.isKilled);
        }
    }
}
