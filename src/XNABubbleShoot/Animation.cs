/*
 * Advances a frame index from startIndex toward endIndex, stepping one frame each time the delay
 * counter passes maxDelay, and holds once it reaches endIndex. Draw does nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace XNABubbleShoot
{
    class Animation : GameScreen
    {
        public int numberOfIndex;
        public int delay;

        public int x;

        public int y;
        public int startIndex;
        public int endIndex;

        int maxDelay;
        int marBleType;

        public Animation(int x, int y, int startIndex, int endIndex, int MaxDelay = 5)
        {
            this.startIndex = startIndex;
            this.endIndex = endIndex;
            this.x = x;
            this.y = y;
            this.maxDelay = MaxDelay;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
        }

        public void Update(int index)
        {
            // Trace with maxDelay 5, starting with delay at 0: the first five calls raise delay to
            // 5 and return, and the sixth call resets it and advances. So a frame advances on
            // every sixth call.
            if (delay < maxDelay)
            {
                delay++;
                return;
            }
            delay = 0;
           

            // The frame stops at endIndex. If startIndex begins at or above endIndex, it never
            // changes.
            if (startIndex < endIndex)
            {
                startIndex++;
            }
        }
    }
}
