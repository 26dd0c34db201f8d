/*
 * Double-precision 3D vector for drone trajectory points, used for parsing coordinates,
 * differences, lengths, projections and unit conversion. Every operation returns a new instance
 * and leaves the original unchanged.
 */
using TORLATIX.Core.Units;
using System;
using System.Globalization;
using System.Text;

namespace TORLATIX.ValvaRia.Drone.Import.Common
{
    public class TrajectoryVector3D
    {
        public double X { get; set; } = 0;
        public double Y { get; set; } = 0;
        public double Z { get; set; } = 0;

        /// <summary>
        /// Parsing uses the invariant culture, so "1.5" reads as one and a half whatever the system
        /// locale; text that is not a number throws.
        /// </summary>
        public static TrajectoryVector3D Parse(string x, string y, string z)
        {
            var vect = new TrajectoryVector3D();
            vect.X = Convert.ToDouble(x, CultureInfo.InvariantCulture);
            vect.Y = Convert.ToDouble(y, CultureInfo.InvariantCulture);
            vect.Z = Convert.ToDouble(z, CultureInfo.InvariantCulture);
            return vect;
        }

        /// <summary>
        /// Returns this minus input, the vector pointing from input to this point.
        /// </summary>
        public TrajectoryVector3D Substract(TrajectoryVector3D input)
        {
            var vect = new TrajectoryVector3D();
            vect.X = X - input.X;
            vect.Y = Y - input.Y;
            vect.Z = Z - input.Z;
            return vect;
        }
        /// <summary>
        ///vector length in 3d space
        /// </summary>
        /// <returns></returns>
        public double Norm()
        {
            return Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        /// <summary>
        ///vector length in 2d space, Z is ignored
        /// </summary>
        /// <returns></returns>
        public double Norm2D()
        {
            return Math.Sqrt(X * X + Y * Y);
        }

        /// <summary>
        /// A zero vector has norm 0, so every component becomes NaN.
        /// </summary>
        public TrajectoryVector3D UnitVector()
        {
            var norm = Norm();
            var vect = new TrajectoryVector3D();
            vect.X = X / norm;
            vect.Y = Y / norm;
            vect.Z = Z / norm;
            return vect;
        }

        public double DotProduct(TrajectoryVector3D a)
        {
            return a.X * X + a.Y * Y + a.Z * Z;
        }

        /// <summary>
        /// Returns the plain dot product, which is the length along direction only when direction
        /// has unit length, e.g. (3, 4, 0) on (1, 0, 0) gives 3.
        /// </summary>
        public double ProjectOn(TrajectoryVector3D direction)
        {
            return this.DotProduct(direction);
        }


        /// <summary>
        /// Goes through decimal for UnitConverter, so NaN, infinity or values beyond decimal range
        /// throw; equal units just return a copy.
        /// </summary>
        public TrajectoryVector3D ConvertUnit(LengthUnit sourceUnit, LengthUnit targetUnit)
        {
            if (sourceUnit == targetUnit)
                return new TrajectoryVector3D { X = X, Y = Y, Z = Z };

            var vect = new TrajectoryVector3D();
            vect.X = Convert.ToDouble(UnitConverter.Convert(Convert.ToDecimal(X), sourceUnit, targetUnit));
            vect.Y = Convert.ToDouble(UnitConverter.Convert(Convert.ToDecimal(Y), sourceUnit, targetUnit));
            vect.Z = Convert.ToDouble(UnitConverter.Convert(Convert.ToDecimal(Z), sourceUnit, targetUnit));
            return vect;
        }
    }
}
