// Stand-in for Farseer Physics' BodyFactory and FixtureFactory: bodies with one circle or box
// fixture, and circles attached to an existing body.
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics;

namespace FarseerPhysics.Factories
{
    public static class BodyFactory
    {
        public static Body CreateBody(World world, Vector2 position, float rotation, BodyType bodyType, object userData)
        {
            return new Body(world) { Position = position, Rotation = rotation, BodyType = bodyType, UserData = userData };
        }

        public static Body CreateCircle(World world, float radius, float density, Vector2 position = default)
        {
            Body body = new Body(world) { Position = position };
            FixtureFactory.AttachCircle(radius, density, body, Vector2.Zero);
            return body;
        }

        /// <summary>A box of the full width and height, centred on the body.</summary>
        public static Body CreateRectangle(World world, float width, float height, float density)
        {
            Body body = new Body(world);
            new Fixture(body, density, null) { HalfSize = new Vector2(width, height) / 2 };
            return body;
        }
    }

    public static class FixtureFactory
    {
        /// <summary>Appends a circle at offset (body coordinates) to the body's FixtureList.</summary>
        public static Fixture AttachCircle(float radius, float density, Body body, Vector2 offset, object userData = null)
        {
            return new Fixture(body, density, userData) { Radius = radius, Offset = offset };
        }
    }
}
