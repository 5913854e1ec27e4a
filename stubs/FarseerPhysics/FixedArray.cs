// Stand-in for Farseer Physics' fixed-size arrays. The vendored src/FarseerPhysics/Collision/Collision.cs
// only declares fields of these types, so they carry no members.
namespace FarseerPhysics.Common
{
    public struct FixedArray2<T>
    {
    }

    public struct FixedArray3<T>
    {
    }
}
