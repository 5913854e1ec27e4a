/*
 * Turn direction of three points: clockwise, counter-clockwise or collinear.
 */
namespace FarseerPhysics.Common.Decomposition.CDT
{
    internal enum Orientation
    {
        CW = 0,
        CCW = 1,
        Collinear = 2,
    }
}
