// Stand-in for the Universal Tween Engine's Timeline: tweens and timelines played one after another
// (sequence) or together (parallel); beginSequence/beginParallel open a nested group that end closes.
using System;
using System.Collections.Generic;

namespace TweenEngine
{
    public sealed class Timeline : BaseTween<Timeline>
    {
        readonly bool _isSequence;
        readonly List<BaseTween> _children = new List<BaseTween>();
        readonly Timeline _parent;
        /// <summary>The group that push adds to: this timeline or a nested one still open.</summary>
        Timeline _current;

        Timeline(bool isSequence, Timeline parent)
        {
            _isSequence = isSequence;
            _parent = parent;
            _current = this;
        }

        public static Timeline createSequence()
        {
            return new Timeline(true, null);
        }

        public static Timeline createParallel()
        {
            return new Timeline(false, null);
        }

        public Timeline beginSequence()
        {
            return begin(true);
        }

        public Timeline beginParallel()
        {
            return begin(false);
        }

        Timeline begin(bool isSequence)
        {
            Timeline group = new Timeline(isSequence, _current);
            _current._children.Add(group);
            _current = group;
            return this;
        }

        public Timeline end()
        {
            _current = _current._parent;
            return this;
        }

        public Timeline push(Tween tween)
        {
            _current._children.Add(tween);
            return this;
        }

        public Timeline push(Timeline timeline)
        {
            _current._children.Add(timeline);
            return this;
        }

        internal override float Duration
        {
            get
            {
                float duration = 0;
                foreach (BaseTween child in _children)
                {
                    duration = _isSequence ? duration + child.FullDuration : Math.Max(duration, child.FullDuration);
                }
                return duration;
            }
        }

        internal override bool containsTarget(object target)
        {
            return _children.Exists(child => child.containsTarget(target));
        }

        /// <summary>
        /// Brings every child that has begun to its own time, in order, so a child that begins reads
        /// the values the ones before it left.
        /// </summary>
        internal override void render(float iterationTime)
        {
            float childStart = 0;
            foreach (BaseTween child in _children)
            {
                if (iterationTime >= childStart)
                {
                    child.seek(iterationTime - childStart);
                }
                if (_isSequence)
                {
                    childStart += child.FullDuration;
                }
            }
        }
    }
}
