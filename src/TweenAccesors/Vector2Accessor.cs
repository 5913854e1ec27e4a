using TweenEngine;

namespace TweenAccesors
{
    /// <summary>
    /// The tween types the screens pass as numbers; the two named here are the ones cast from it.
    /// </summary>
    public enum Accesors
    {
        Position = 2,
        Rotation = 4
    }

    /// <summary>
    /// Gets and sets a TweenObject's values by tween type: 0 Location.X, 1 and 2 Location X and
    /// Y, 3 Scale X and Y, 4 Rotation. Returns the number of values used.
    /// </summary>
    public class Vector2Accessor : TweenAccessor<TweenObject>
    {
        public int getValues(TweenObject target, int tweenType, float[] returnValues)
        {
            switch (tweenType)
            {
                case 0:
                    returnValues[0] = target.Location.X;
                    return 1;
                case 1:
                case (int)Accesors.Position:
                    returnValues[0] = target.Location.X;
                    returnValues[1] = target.Location.Y;
                    return 2;
                case 3:
                    returnValues[0] = target.Scale.X;
                    returnValues[1] = target.Scale.Y;
                    return 2;
                case (int)Accesors.Rotation:
                    returnValues[0] = target.Rotation;
                    return 1;
                default:
                    return 0;
            }
        }

        public void setValues(TweenObject target, int tweenType, float[] newValues)
        {
            switch (tweenType)
            {
                case 0:
                    target.Location.X = newValues[0];
                    break;
                case 1:
                case (int)Accesors.Position:
                    target.Location.X = newValues[0];
                    target.Location.Y = newValues[1];
                    break;
                case 3:
                    target.Scale.X = newValues[0];
                    target.Scale.Y = newValues[1];
                    break;
                case (int)Accesors.Rotation:
                    target.Rotation = newValues[0];
                    break;
            }
        }
    }
}
