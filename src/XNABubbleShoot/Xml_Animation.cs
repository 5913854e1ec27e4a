/*
 * Steps through numbered sprite frames named after the animation, such as "logo1" to "logo12". It
 * advances one frame each time the delay runs out, and draws the current frame from
 * SplashScreen.Logo.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XNABubbleShoot
{
    class Xml_Animation:StaticThing
    {
        string animation_name = "";
        int index = 0;
        int maxIndex = 0;
        int maxdelay = 3;
        int delay = 0;
        int start_index = 0;
        static string _image_name = "";
        public Xml_Animation(string _animation_name)
        {
            animation_name = _animation_name;
            switch (_animation_name)
            {
                // Only "logo" is configured; any other name keeps index 0 and maxIndex 0.
                case "logo":
                    start_index = 1;
                    maxIndex = 12;
                    maxdelay = 38;
                    break;
                default:
                    break;
            }
            index = start_index;
        }
        public bool UpdateTillEnd()
        {
            // With maxdelay 38 each frame lasts 39 calls, so "logo" reaches frame 12 after 429
            // calls, and the method returns true when the delay next runs out.
            if (delay < maxdelay)
                delay++;
            else
            {
                delay = 0;
                if (index < maxIndex)
                    index++;
                else return true;
            }
            return false;
        }
        public void Draw(SpriteBatch spriteBatch, float rotation, Vector2 position, float scale)
        {
            _image_name = animation_name + index;
            spriteBatch.Draw(SplashScreen.Logo, position, GamePlay.Instance._sprites[_image_name]._source, Color.White, GamePlay.Instance._sprites[_image_name].angle + rotation, GamePlay.Instance._sprites[_image_name].center, scale, SpriteEffects.None, 0);
        }

    }
}
