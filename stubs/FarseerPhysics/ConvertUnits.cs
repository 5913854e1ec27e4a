// Stand-in for Farseer Physics' ConvertUnits: 100 display units (pixels) per simulation unit.
using Microsoft.Xna.Framework;

namespace FarseerPhysics
{
    public static class ConvertUnits
    {
        /// <summary>
        /// The ratio is fixed here; Farseer's ratio is settable through
        /// SetDisplayUnitToSimUnitRatio and defaults to 100.
        /// </summary>
        const float DisplayUnitsPerSimUnit = 100f;

        public static float ToDisplayUnits(float simUnits)
        {
            return simUnits * DisplayUnitsPerSimUnit;
        }

        public static Vector2 ToDisplayUnits(this Vector2 simUnits)
        {
            return simUnits * DisplayUnitsPerSimUnit;
        }

        public static Vector2 ToDisplayUnits(float x, float y)
        {
            return new Vector2(x, y) * DisplayUnitsPerSimUnit;
        }

        public static float ToSimUnits(float displayUnits)
        {
            return displayUnits / DisplayUnitsPerSimUnit;
        }
    }
}
