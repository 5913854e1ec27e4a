// Stand-in for Farseer Physics' Contact: the overlap of two fixtures (circle-circle or circle-box)
// with the normal and depth that World.Step solves.
using System;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Dynamics.Contacts
{
    public class Contact
    {
        internal Fixture FixtureA;
        internal Fixture FixtureB;
        /// <summary>Unit normal pointing from FixtureA to FixtureB.</summary>
        internal Vector2 Normal;
        internal float Depth;
        internal float VelocityBias;
        internal float Impulse;

        /// <summary>Returns the contact of two overlapping fixtures, or null when they are apart.</summary>
        internal static Contact Test(Fixture fixtureA, Fixture fixtureB)
        {
            if (fixtureA.IsBox)
            {
                // The game only puts boxes on kinematic walls, which never meet each other.
                Contact flipped = fixtureB.IsBox ? null : Test(fixtureB, fixtureA);
                if (flipped != null)
                {
                    flipped.FixtureA = fixtureA;
                    flipped.FixtureB = fixtureB;
                    flipped.Normal = -flipped.Normal;
                }
                return flipped;
            }
            Vector2 centre = fixtureA.WorldCentre;
            Vector2 normal;
            float depth;
            if (fixtureB.IsBox)
            {
                // The circle's centre in the box's frame, and the box point nearest to it.
                float rotation = fixtureB.Body.Rotation;
                Vector2 local = Vector2.Transform(centre - fixtureB.WorldCentre, Matrix.CreateRotationZ(-rotation));
                Vector2 nearest = Vector2.Clamp(local, -fixtureB.HalfSize, fixtureB.HalfSize);
                if (local != nearest)
                {
                    Vector2 away = local - nearest;
                    float distance = away.Length();
                    if (distance >= fixtureA.Radius)
                    {
                        return null;
                    }
                    normal = -away / distance;
                    depth = fixtureA.Radius - distance;
                }
                else
                {
                    // The centre is inside the box: it leaves through the nearest side.
                    float toSideX = fixtureB.HalfSize.X - Math.Abs(local.X);
                    float toSideY = fixtureB.HalfSize.Y - Math.Abs(local.Y);
                    normal = toSideX < toSideY ? new Vector2(local.X < 0 ? 1 : -1, 0) : new Vector2(0, local.Y < 0 ? 1 : -1);
                    depth = fixtureA.Radius + Math.Min(toSideX, toSideY);
                }
                normal = Vector2.Transform(normal, Matrix.CreateRotationZ(rotation));
            }
            else
            {
                Vector2 between = fixtureB.WorldCentre - centre;
                float distance = between.Length();
                if (distance >= fixtureA.Radius + fixtureB.Radius)
                {
                    return null;
                }
                normal = distance > 0 ? between / distance : Vector2.UnitY;
                depth = fixtureA.Radius + fixtureB.Radius - distance;
            }
            return new Contact { FixtureA = fixtureA, FixtureB = fixtureB, Normal = normal, Depth = depth };
        }
    }
}
