using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyCamera.ViewportAdapters
{
    /// <summary>
    /// A virtual canvas of a fixed size stretched over the whole viewport, whatever its size.
    /// </summary>
    public class ScalingViewportAdapter
    {
        private readonly GraphicsDevice graphicsDevice;
        private readonly int virtualWidth;
        private readonly int virtualHeight;

        public ScalingViewportAdapter(GraphicsDevice graphicsDevice, int virtualWidth, int virtualHeight)
        {
            this.graphicsDevice = graphicsDevice;
            this.virtualWidth = virtualWidth;
            this.virtualHeight = virtualHeight;
        }

        public Viewport Viewport
        {
            get { return graphicsDevice.Viewport; }
        }

        public Vector2 VirtualCenter
        {
            get { return new Vector2(virtualWidth / 2f, virtualHeight / 2f); }
        }

        /// <summary>
        /// Virtual canvas to viewport pixels.
        /// </summary>
        public Matrix GetScaleMatrix()
        {
            return Matrix.CreateScale((float)Viewport.Width / virtualWidth, (float)Viewport.Height / virtualHeight, 1f);
        }
    }
}
