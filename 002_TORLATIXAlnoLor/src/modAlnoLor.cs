/*
 * Conversion helpers for geometry values. Points and vectors are copied into each other's types.
 * Vectors and 4×4 transformations are written to and read from semicolon-separated text. Clock
 * positions, slope percentages and angles are converted. The string readers parse each field with
 * clsNum.ToDbl, and AngleBetweenRAD shows a message box rather than failing on a vector it cannot
 * normalize.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using devDept.Geometry;

namespace TORLATIX.AlnoLor
{
    internal sealed class modAlnoLor
    {
        internal static Point3D PointFromVector(Vector3D v)
        {
            return new Point3D(v.X, v.Y, v.Z);
        }

        internal static Vector3D VectorFromPoint(Point3D p)
        {
            return new Vector3D(p.X, p.Y, p.Z);
        }

        internal static Vector2D VectorFromPoint(Point2D p)
        {
            return new Vector2D(p.X, p.Y);
        }

        internal static string VectorToString(Vector3D v)
        {
            // Writes X;Y;Z using each number's default ToString, for example 1;2;-3, which
            // VectorFromString reads back.
            return v.X.ToString() + ";" + v.Y + ";" + v.Z;
        }

        internal static Vector3D VectorFromString(string s)
        {
            string text = s;
            char[] separator = new char[]
            {
                ';'
            };
            string[] array = text.Split(separator);
            // At least three fields are needed or the array index throws; fields after the third
            // are ignored.
            return new Vector3D(clsNum.ToDbl(array[0]), clsNum.ToDbl(array[1]), clsNum.ToDbl(array[2]));
        }

        internal static string TransformationToString(Transformation t)
        {
            // Writes all 16 entries of MatrixAsVector in index order, joined by semicolons.
            return string.Concat(new string[]
            {
                t.MatrixAsVector[0].ToString(),
                ";",
                t.MatrixAsVector[1].ToString(),
                ";",
                t.MatrixAsVector[2].ToString(),
                ";",
                t.MatrixAsVector[3].ToString(),
                ";",
                t.MatrixAsVector[4].ToString(),
                ";",
                t.MatrixAsVector[5].ToString(),
                ";",
                t.MatrixAsVector[6].ToString(),
                ";",
                t.MatrixAsVector[7].ToString(),
                ";",
                t.MatrixAsVector[8].ToString(),
                ";",
                t.MatrixAsVector[9].ToString(),
                ";",
                t.MatrixAsVector[10].ToString(),
                ";",
                t.MatrixAsVector[11].ToString(),
                ";",
                t.MatrixAsVector[12].ToString(),
                ";",
                t.MatrixAsVector[13].ToString(),
                ";",
                t.MatrixAsVector[14].ToString(),
                ";",
                t.MatrixAsVector[15].ToString()
            });
        }

        internal static Transformation TransformationFromString(string s)
        {
            string text = s;
            char[] separator = new char[]
            {
                ';'
            };
            string[] array = text.Split(separator);
            Transformation result;
            // Any field count other than 16 returns null, so callers must check the result.
            if (array.Length == 16)
            {
                // String field k goes to row k % 4, column k / 4, so fields 0 to 3 fill the first
                // column. For example, field 12 lands in row 0, column 3.
                double[,] m = new double[,]
                {
                    {
                        clsNum.ToDbl(array[0]),
                        clsNum.ToDbl(array[4]),
                        clsNum.ToDbl(array[8]),
                        clsNum.ToDbl(array[12])
                    },
                    {
                        clsNum.ToDbl(array[1]),
                        clsNum.ToDbl(array[5]),
                        clsNum.ToDbl(array[9]),
                        clsNum.ToDbl(array[13])
                    },
                    {
                        clsNum.ToDbl(array[2]),
                        clsNum.ToDbl(array[6]),
                        clsNum.ToDbl(array[10]),
                        clsNum.ToDbl(array[14])
                    },
                    {
                        clsNum.ToDbl(array[3]),
                        clsNum.ToDbl(array[7]),
                        clsNum.ToDbl(array[11]),
                        clsNum.ToDbl(array[15])
                    }
                };
                result = new Transformation(m);
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Maps a clock reading to radians at π/6 per hour, with 12 o'clock mapping to -π. So 3
        /// gives -π/2, 6 gives 0 and 9 gives π/2. Because % keeps the sign, a negative clock gives
        /// an angle below -π.
        /// </summary>
        internal static double AngleFromClock(double clock)
        {
            return clock % 12.0 / 6.0 * 3.1415926535897931 - 3.1415926535897931;
        }

        internal static double ClockFromAngle(double angle)
        {
            // Inverse of AngleFromClock: angle 0 gives 6 and π/2 gives 9. Since % keeps the sign,
            // num lies between -12 and 12. The step below lifts zero and negatives by 12, so the
            // result is in (0, 12] and -π gives 12 rather than 0.
            double num = 6.0 * (angle + 3.1415926535897931) / 3.1415926535897931 % 12.0;
            if (num <= 0.0)
            {
                num += 12.0;
            }
            return num;
        }

        internal static double AngleDEGFromPercent(double percent)
        {
            // Converts a slope in percent to degrees: 100 % rises one unit per unit of run, giving
            // atan(1) = 45°.
            return devDept.Geometry.Utility.RadToDeg(Math.Atan(percent / 100.0));
        }

        internal static double AngleRADFromPercent(double percent)
        {
            // Same slope in radians, so 100 % gives about 0.785.
            return Math.Atan(percent / 100.0);
        }

        internal static double AngleBetweenRAD(Vector3D a, Vector3D b)
        {
            double result;
            // A vector that fails to normalize shows a message and yields 0 rather than throwing.
            if (!a.Normalize())
            {
                MessageBox.Show("AngleBetweenRAD: Invalid vector a: " + a.ToString());
                result = 0.0;
            }
            else if (!b.Normalize())
            {
                MessageBox.Show("AngleBetweenRAD: Invalid vector b: " + b.ToString());
                result = 0.0;
            }
            else
            {
                double num = a.X * b.X + a.Y * b.Y + a.Z * b.Z;
                // Rounding can push the dot product of two unit vectors just past ±1, where
                // Math.Acos returns NaN. Clamping keeps the result in [0, π]. Example: (1,0,0) and
                // (0,1,0) give a dot product of 0, so the angle is π/2.
                if (num < -1.0)
                {
                    num = -1.0;
                }
                if (num > 1.0)
                {
                    num = 1.0;
                }
                result = Math.Acos(num);
            }
            return result;
        }
    }
}
