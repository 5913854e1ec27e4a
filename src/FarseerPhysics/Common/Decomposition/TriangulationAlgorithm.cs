/*
 * Triangulation methods a caller can pick when decomposing a polygon.
 */
namespace FarseerPhysics.Common.Decomposition
{
    public enum TriangulationAlgorithm
    {
        Earclip = 0,
        Bayazit = 1,
        Flipcode = 2,
        Seidel = 3,
        SeidelTrapezoids = 4,
        Delauny = 5,
    }
}
