// Stand-in for the Spine runtime's skeleton renderer: it draws the skeleton's atlas page image,
// at the skeleton's scale, hanging from the skeleton's position.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Spine
{
    public class SkeletonMeshRenderer
    {
        /// <summary>
        /// The size of the screen the skeletons' positions are given in; it is stretched over
        /// the viewport.
        /// </summary>
        public static int virtual_width;
        public static int virtual_height;

        private readonly GraphicsDevice device;
        private readonly SpriteBatch spriteBatch;

        public SkeletonMeshRenderer(GraphicsDevice device)
        {
            this.device = device;
            spriteBatch = new SpriteBatch(device);
        }

        public void Begin()
        {
            Matrix transform = Matrix.CreateScale((float)device.Viewport.Width / virtual_width, (float)device.Viewport.Height / virtual_height, 1f);
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, transform);
        }

        public void Draw(Skeleton skeleton)
        {
            Texture2D page = skeleton.Data.Page;
            spriteBatch.Draw(page, skeleton.WorldPosition, null, Color.White, 0f, new Vector2(page.Width / 2f, 0f), skeleton.Data.Scale, SpriteEffects.None, 0f);
        }

        public void End()
        {
            spriteBatch.End();
        }
    }
}
