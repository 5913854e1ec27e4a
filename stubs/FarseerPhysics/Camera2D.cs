// Stand-in for the Farseer Physics samples' Camera2D: world (0, 0) at the centre of the viewport,
// one simulation unit drawn as 100 pixels times the zoom.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FarseerPhysics.Samples.ScreenSystem
{
    public class Camera2D
    {
        readonly GraphicsDevice _graphics;

        public Camera2D(GraphicsDevice graphics, float zoom)
        {
            _graphics = graphics;
            ResetCamera(zoom);
        }

        /// <summary>The SpriteBatch transform for positions in display units.</summary>
        public Matrix View { get; private set; }

        public void ResetCamera(float zoom)
        {
            Viewport viewport = _graphics.Viewport;
            View = Matrix.CreateScale(zoom, zoom, 1) * Matrix.CreateTranslation(viewport.Width / 2f, viewport.Height / 2f, 0);
        }

        public Vector2 ConvertWorldToScreen(Vector2 location)
        {
            return Vector2.Transform(ConvertUnits.ToDisplayUnits(location), View);
        }

        public Vector2 ConvertScreenToWorld(Vector2 location)
        {
            return Vector2.Transform(location, Matrix.Invert(View)) * ConvertUnits.ToSimUnits(1f);
        }
    }
}
