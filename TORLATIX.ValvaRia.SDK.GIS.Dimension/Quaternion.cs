using System;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension
{
    /// <summary>
    /// A rotation about an axis through the origin, counter-clockwise when looking against the
    /// axis, by an angle in degrees.
    /// </summary>
    public struct Quaternion
    {
        public Quaternion(Vector3D axisOfRotation, double angleInDegrees)
        {
            double length = axisOfRotation.Length;
            if (length == 0)
                throw new InvalidOperationException("The axis of a rotation must have a length.");

            double half = angleInDegrees * Math.PI / 360.0;
            double sine = Math.Sin(half) / length;
            X = axisOfRotation.X * sine;
            Y = axisOfRotation.Y * sine;
            Z = axisOfRotation.Z * sine;
            W = Math.Cos(half);
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public double W { get; }

        /// <summary>The angle of the rotation in degrees, 0 to 360.</summary>
        public double Angle => 2.0 * Math.Atan2(Math.Sqrt(X * X + Y * Y + Z * Z), W) * 180.0 / Math.PI;

        /// <summary>The unit axis of the rotation; the Y axis for no rotation.</summary>
        public Vector3D Axis
        {
            get
            {
                var axis = new Vector3D(X, Y, Z);
                if (axis.LengthSquared == 0)
                    return new Vector3D(0, 1, 0);
                axis.Normalize();
                return axis;
            }
        }
    }
}
