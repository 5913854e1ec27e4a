// Stand-in for Farseer Physics' Body, Fixture, BodyType, Category and the OnCollision delegate: a body
// is a position, rotation and velocity carrying circle and box fixtures; World.Step moves it.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics.Contacts;

namespace FarseerPhysics.Dynamics
{
    public enum BodyType
    {
        Static,
        Kinematic,
        Dynamic
    }

    [Flags]
    public enum Category
    {
        All = int.MaxValue,
        Cat1 = 1, Cat2 = 1 << 1, Cat3 = 1 << 2, Cat4 = 1 << 3, Cat5 = 1 << 4, Cat6 = 1 << 5, Cat7 = 1 << 6, Cat8 = 1 << 7,
        Cat9 = 1 << 8, Cat10 = 1 << 9, Cat11 = 1 << 10, Cat12 = 1 << 11, Cat13 = 1 << 12, Cat14 = 1 << 13, Cat15 = 1 << 14,
        Cat16 = 1 << 15, Cat17 = 1 << 16, Cat18 = 1 << 17, Cat19 = 1 << 18, Cat20 = 1 << 19, Cat21 = 1 << 20, Cat22 = 1 << 21,
        Cat23 = 1 << 22, Cat24 = 1 << 23, Cat25 = 1 << 24, Cat26 = 1 << 25, Cat27 = 1 << 26, Cat28 = 1 << 27, Cat29 = 1 << 28,
        Cat30 = 1 << 29, Cat31 = 1 << 30
    }

    /// <summary>
    /// Raised when two fixtures begin to touch, before the contact is solved; fixtureA belongs to the
    /// subscribing body. Returning false cancels the response for this step.
    /// </summary>
    public delegate bool OnCollisionEventHandler(Fixture fixtureA, Fixture fixtureB, Contact contact);

    public class Body
    {
        public Vector2 Position { get; set; }
        public Vector2 LinearVelocity { get; set; }
        /// <summary>Radians.</summary>
        public float Rotation { get; set; }
        public BodyType BodyType { get; set; }
        public float Restitution { get; set; }
        public bool IgnoreGravity { get; set; }
        public Category CollisionCategories { get; set; } = Category.Cat1;
        public Category CollidesWith { get; set; } = Category.All;
        public object UserData { get; set; }
        /// <summary>Fixtures in attach order; one removed from here no longer collides.</summary>
        public List<Fixture> FixtureList { get; } = new List<Fixture>();
        public event OnCollisionEventHandler OnCollision;

        internal Body(World world)
        {
            world.AddBody(this);
        }

        /// <summary>Zero for static and kinematic bodies; a massless dynamic body weighs 1.</summary>
        internal float InverseMass
        {
            get
            {
                if (BodyType != BodyType.Dynamic)
                {
                    return 0;
                }
                float mass = 0;
                foreach (Fixture fixture in FixtureList)
                {
                    mass += fixture.Density * (fixture.IsBox ? 4 * fixture.HalfSize.X * fixture.HalfSize.Y : MathHelper.Pi * fixture.Radius * fixture.Radius);
                }
                return mass > 0 ? 1 / mass : 1;
            }
        }

        /// <summary>Asks every handler; the contact goes ahead only if none refuses it.</summary>
        internal bool ReportCollision(Fixture own, Fixture other, Contact contact)
        {
            bool enabled = true;
            if (OnCollision != null)
            {
                foreach (OnCollisionEventHandler handler in OnCollision.GetInvocationList())
                {
                    enabled &= handler(own, other, contact);
                }
            }
            return enabled;
        }
    }

    /// <summary>A circle (Radius around Offset) or, when HalfSize is set, a box centred on the body.</summary>
    public class Fixture
    {
        public Body Body { get; private set; }
        public object UserData { get; set; }
        internal float Density;
        internal float Radius;
        internal Vector2 Offset;
        internal Vector2 HalfSize;

        internal Fixture(Body body, float density, object userData)
        {
            Body = body;
            Density = density;
            UserData = userData;
            body.FixtureList.Add(this);
        }

        internal bool IsBox
        {
            get { return HalfSize != Vector2.Zero; }
        }

        internal Vector2 WorldCentre
        {
            get { return Body.Position + Vector2.Transform(Offset, Matrix.CreateRotationZ(Body.Rotation)); }
        }
    }
}
