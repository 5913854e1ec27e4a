using System;
using Microsoft.Xna.Framework;

namespace SpriteReader
{
    /// <summary>
    /// One frame of a sprite sheet, from its plist "frame" string "{{x,y},{w,h}}". A rotated frame
    /// lies in the sheet turned a quarter clockwise, so its rectangle is h wide and w high and it
    /// is drawn turned back by angle.
    /// </summary>
    public class SpriteFrame
    {
        public Rectangle _source;
        public float angle;
        public Vector2 center;

        /// <summary>
        /// The last flag is false at every call and changes nothing here.
        /// </summary>
        public SpriteFrame(string frame, bool rotated, bool unused)
        {
            string[] numbers = frame.Replace("{", "").Replace("}", "").Split(',');
            int x = Convert.ToInt32(numbers[0]);
            int y = Convert.ToInt32(numbers[1]);
            int width = Convert.ToInt32(numbers[2]);
            int height = Convert.ToInt32(numbers[3]);

            if (rotated)
            {
                _source = new Rectangle(x, y, height, width);
                angle = -MathHelper.PiOver2;
            }
            else
            {
                _source = new Rectangle(x, y, width, height);
                angle = 0;
            }
            center = new Vector2(_source.Width / 2f, _source.Height / 2f);
        }
    }
}
