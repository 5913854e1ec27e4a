/*
 * Plain value types and enums that the collision routines pass between each other: contact
 * identifiers, manifolds and their points, ray-cast and time-of-impact inputs and results, and
 * distance and simplex bookkeeping. The types only hold data and no method here reads or writes
 * them, so what each field means comes from the code that fills it.
 */
using System.Runtime.InteropServices;
using FarseerPhysics.Common;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Collision
{
    public struct ClipVertex
    {
        public ContactID ID;
        public Vector2 V;
    }

    /// <summary>
    /// Four bytes in declaration order, so the whole struct fits exactly in the uint Key that
    /// ContactID overlays on it.
    /// </summary>
    public struct ContactFeature
    {
        public byte IndexA;
        public byte IndexB;
        /// <summary>
        /// TypeA and TypeB hold ContactFeatureType values (0 vertex, 1 face) stored as plain bytes.
        /// </summary>
        public byte TypeA;
        public byte TypeB;
    }

    internal enum ContactFeatureType : byte
    {
        Vertex = 0,
        Face = 1,
    }

    /// <summary>
    /// Explicit layout puts Features and Key both at offset 0, so the four feature bytes can be
    /// compared or copied as one uint; writing either field changes the other.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct ContactID
    {
        [FieldOffset(0)]
        public ContactFeature Features;

        [FieldOffset(0)]
        public uint Key;
    }

    public struct DistanceOutput
    {
        public float Distance;
        public int Iterations;
        public Vector2 PointA;
        public Vector2 PointB;
    }

    public struct EPAxis
    {
        public int Index;
        public float Separation;
        public EPAxisType Type;
    }

    public enum EPAxisType
    {
        Unknown = 0,
        EdgeA = 1,
        EdgeB = 2,
    }

    public struct Manifold
    {
        public Vector2 LocalNormal;
        public Vector2 LocalPoint;
        /// <summary>
        /// Only the first PointCount entries of the two-slot Points array are meaningful.
        /// </summary>
        public int PointCount;
        public FixedArray2<ManifoldPoint> Points;
        public ManifoldType Type;
    }

    public struct ManifoldPoint
    {
        public ContactID Id;
        public Vector2 LocalPoint;
        public float NormalImpulse;
        public float TangentImpulse;
    }

    public enum ManifoldType
    {
        Circles = 0,
        FaceA = 1,
        FaceB = 2,
    }

    public enum PointState
    {
        Null = 0,
        Add = 1,
        Persist = 2,
        Remove = 3,
    }

    public struct RayCastInput
    {
        public float MaxFraction;
        public Vector2 Point1;
        public Vector2 Point2;
    }

    public struct RayCastOutput
    {
        public float Fraction;
        public Vector2 Normal;
    }

    public struct ReferenceFace
    {
        public int i1;
        public int i2;
        public Vector2 v1;
        public Vector2 v2;
        public Vector2 normal;
        public Vector2 sideNormal1;
        public float sideOffset1;
        public Vector2 sideNormal2;
        public float sideOffset2;
    }

    public enum SeparationFunctionType
    {
        Points = 0,
        FaceA = 1,
        FaceB = 2,
    }

    public struct SimplexCache
    {
        /// <summary>
        /// Number of the three IndexA and IndexB slots that are in use.
        /// </summary>
        public ushort Count;
        public FixedArray3<byte> IndexA;
        public FixedArray3<byte> IndexB;
        public float Metric;
    }

    internal struct SimplexVertex
    {
        public float A;
        public int IndexA;
        public int IndexB;
        public Vector2 W;
        public Vector2 WA;
        public Vector2 WB;
    }

    public struct TOIOutput
    {
        public TOIOutputState State;
        public float T;
    }

    public enum TOIOutputState
    {
        Unknown = 0,
        Failed = 1,
        Overlapped = 2,
        Touching = 3,
        Seperated = 4,
    }
}
