// Stand-in for Farseer Physics' World: a simple rigid-body step for circles and rotated boxes with
// gravity, restitution, category filtering and the OnCollision event.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics.Contacts;

namespace FarseerPhysics.Dynamics
{
    public class World
    {
        const int VelocityIterations = 8;
        const int SubSteps = 10;
        /// <summary>Approach speeds below this do not bounce, so resting bodies settle.</summary>
        const float RestitutionThreshold = 1f;
        const float LinearSlop = 0.005f;
        const float PositionCorrection = 0.2f;

        readonly List<Body> _bodies = new List<Body>();
        /// <summary>Fixture pairs touching with an accepted contact at the end of the last step.</summary>
        HashSet<(Fixture, Fixture)> _touching = new HashSet<(Fixture, Fixture)>();

        readonly Vector2 _gravity;

        public World(Vector2 gravity)
        {
            _gravity = gravity;
        }

        internal void AddBody(Body body)
        {
            _bodies.Add(body);
        }

        public void RemoveBody(Body body)
        {
            _bodies.Remove(body);
        }

        public void Clear()
        {
            _bodies.Clear();
            _touching.Clear();
        }

        /// <summary>
        /// Advances the world in sub-steps short enough that a fast body (the shot moves half a unit
        /// a frame) meets what it hits near its surface, as Farseer's continuous collision does.
        /// </summary>
        public void Step(float dt)
        {
            for (int i = 0; i < SubSteps; i++)
            {
                StepOnce(dt / SubSteps);
            }
        }

        void StepOnce(float dt)
        {
            Body[] bodies = _bodies.ToArray();
            List<Contact> contacts = FindContacts(bodies);
            foreach (Body body in bodies)
            {
                if (body.BodyType == BodyType.Dynamic && !body.IgnoreGravity)
                {
                    body.LinearVelocity += _gravity * dt;
                }
            }

            // Sequential impulses along each contact normal; restitution sets the speed of separation.
            foreach (Contact contact in contacts)
            {
                Body bodyA = contact.FixtureA.Body, bodyB = contact.FixtureB.Body;
                float approach = Vector2.Dot(bodyB.LinearVelocity - bodyA.LinearVelocity, contact.Normal);
                contact.VelocityBias = approach < -RestitutionThreshold ? -Math.Max(bodyA.Restitution, bodyB.Restitution) * approach : 0;
            }
            for (int i = 0; i < VelocityIterations; i++)
            {
                foreach (Contact contact in contacts)
                {
                    Body bodyA = contact.FixtureA.Body, bodyB = contact.FixtureB.Body;
                    float inverseMassA = bodyA.InverseMass, inverseMassB = bodyB.InverseMass;
                    float speed = Vector2.Dot(bodyB.LinearVelocity - bodyA.LinearVelocity, contact.Normal);
                    float impulse = Math.Max(contact.Impulse - (speed - contact.VelocityBias) / (inverseMassA + inverseMassB), 0);
                    Vector2 change = contact.Normal * (impulse - contact.Impulse);
                    contact.Impulse = impulse;
                    bodyA.LinearVelocity -= change * inverseMassA;
                    bodyB.LinearVelocity += change * inverseMassB;
                }
            }

            foreach (Body body in bodies)
            {
                if (body.BodyType != BodyType.Static)
                {
                    body.Position += body.LinearVelocity * dt;
                }
            }

            // Pushes overlapping bodies part of the way apart, in proportion to their inverse masses.
            foreach (Contact contact in contacts)
            {
                Body bodyA = contact.FixtureA.Body, bodyB = contact.FixtureB.Body;
                float inverseMassA = bodyA.InverseMass, inverseMassB = bodyB.InverseMass;
                Vector2 push = contact.Normal * (Math.Max(contact.Depth - LinearSlop, 0) * PositionCorrection / (inverseMassA + inverseMassB));
                bodyA.Position -= push * inverseMassA;
                bodyB.Position += push * inverseMassB;
            }
        }

        /// <summary>
        /// Tests every fixture pair of two bodies where one is dynamic and each collides with the other's
        /// categories. A pair that begins to touch is reported to both bodies before it is solved; if
        /// either refuses it, it is left out and reported again on the next step while it overlaps.
        /// </summary>
        List<Contact> FindContacts(Body[] bodies)
        {
            List<Contact> contacts = new List<Contact>();
            HashSet<(Fixture, Fixture)> touching = new HashSet<(Fixture, Fixture)>();
            for (int a = 0; a < bodies.Length; a++)
            {
                for (int b = a + 1; b < bodies.Length; b++)
                {
                    Body bodyA = bodies[a], bodyB = bodies[b];
                    if ((bodyA.BodyType != BodyType.Dynamic && bodyB.BodyType != BodyType.Dynamic)
                        || (bodyA.CollidesWith & bodyB.CollisionCategories) == 0 || (bodyB.CollidesWith & bodyA.CollisionCategories) == 0)
                    {
                        continue;
                    }
                    for (int i = 0; i < bodyA.FixtureList.Count; i++)
                    {
                        for (int j = 0; j < bodyB.FixtureList.Count; j++)
                        {
                            Fixture fixtureA = bodyA.FixtureList[i], fixtureB = bodyB.FixtureList[j];
                            Contact contact = Contact.Test(fixtureA, fixtureB);
                            if (contact == null)
                            {
                                continue;
                            }
                            if (!_touching.Contains((fixtureA, fixtureB))
                                && !(bodyA.ReportCollision(fixtureA, fixtureB, contact) & bodyB.ReportCollision(fixtureB, fixtureA, contact)))
                            {
                                continue;
                            }
                            touching.Add((fixtureA, fixtureB));
                            contacts.Add(contact);
                        }
                    }
                }
            }
            _touching = touching;
            return contacts;
        }
    }
}
