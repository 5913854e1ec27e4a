using Microsoft.Xna.Framework;
using MyCamera.ViewportAdapters;

namespace MyCamera
{
    /// <summary>
    /// Looks at the whole virtual canvas of its adapter, zoomed about the canvas centre, so the
    /// screens draw and hit-test in virtual coordinates.
    /// </summary>
    public class Camera2D
    {
        private readonly ScalingViewportAdapter viewportAdapter;

        public Camera2D(ScalingViewportAdapter viewportAdapter)
        {
            this.viewportAdapter = viewportAdapter;
            Zoom = 1f;
        }

        public float Zoom { get; set; }

        /// <summary>
        /// Virtual canvas to screen. The camera does not move, so parallaxFactor, which scales
        /// its position, changes nothing.
        /// </summary>
        public Matrix GetViewMatrix(Vector2 parallaxFactor)
        {
            Vector2 center = viewportAdapter.VirtualCenter;
            return Matrix.CreateTranslation(-center.X, -center.Y, 0f) *
                   Matrix.CreateScale(Zoom, Zoom, 1f) *
                   Matrix.CreateTranslation(center.X, center.Y, 0f) *
                   viewportAdapter.GetScaleMatrix();
        }

        /// <summary>
        /// A point in window pixels (a touch) to the virtual canvas.
        /// </summary>
        public Vector2 ScreenToWorld(Vector2 screenPosition)
        {
            Vector2 viewportPosition = new Vector2(viewportAdapter.Viewport.X, viewportAdapter.Viewport.Y);
            return Vector2.Transform(screenPosition - viewportPosition, Matrix.Invert(GetViewMatrix(Vector2.One)));
        }
    }
}
