/*
 * Shape kinds; TypeCount equals the four real kinds, and Unknown sits below them at -1.
 */
namespace FarseerPhysics.Collision.Shapes
{
    public enum ShapeType
    {
        Unknown = -1,
        Circle = 0,
        Edge = 1,
        Polygon = 2,
        Chain = 3,
        TypeCount = 4,
    }
}
