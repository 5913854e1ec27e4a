/*
 * Polygon validation outcomes: NoError, or one named reason the polygon is rejected.
 */
namespace FarseerPhysics.Common
{
    public enum PolygonError
    {
        NoError = 0,
        InvalidAmountOfVertices = 1,
        NotSimple = 2,
        NotCounterClockWise = 3,
        NotConvex = 4,
        AreaTooSmall = 5,
        SideTooSmall = 6,
    }
}
