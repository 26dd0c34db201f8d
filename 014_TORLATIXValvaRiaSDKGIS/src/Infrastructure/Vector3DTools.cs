/*
 * Converts direction vectors to and from two angles in degrees. The XY angle is measured from +Y
 * toward +X and runs from 0 to 360. The elevation runs from -90 to 90 above or below the XY plane.
 * RotateXY and RotateZ split a vector with GetAngleXY and GetAngleZ, shift one angle and rebuild a
 * unit vector through Vector3DFromAngles. AddDistanceToPoint moves a point along such a heading
 * and elevation.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

public class Vector3DTools
{
    public static String ToString(Vector3D vec)
    {
        Vector3D vt1 = vec;
        vt1.Z = 0.0;
        double a1 = Vector3D.AngleBetween(new Vector3D(0, 1.0, 0), vt1);
        // AngleBetween is unsigned (0 to 180), so a negative X maps the angle onto 180 to 360; for
        // example, (-1,0,0) gives 270.
        if (vt1.X < 0.0) a1 = 360 - a1;

        vt1 = vec;
        double a2 = Vector3D.AngleBetween(new Vector3D(vt1.X, vt1.Y, 0.0), vt1);

        return $"{vec.X:0.000} / {vec.Y:0.000} / {vec.Z:0.000}" +
            $" // angle XY {a1:0.00} / angle Z {a2:0.00}";
    }

    public static double GetAngleXY(Vector3D vec)
    {
        Vector3D vt1 = vec;                         // argumente als kopie übergeben
        vt1.Z = 0.0;
        Double a1 = Vector3D.AngleBetween(new Vector3D(0, 1.0, 0), vt1);
        if (vt1.X < 0.0) a1 = 360 - a1;
        return a1;
    }

    public static double GetAngleZ(Vector3D vec)
    {
        Vector3D vt1 = vec;                         // argumente als kopie übergeben
        // A purely vertical vector has no XY projection to measure against, so ±90 is returned
        // directly.
        if (vt1.X == 0.0 && vt1.Y == 0.0 && vt1.Z != 0.0) return vt1.Z < 0.0 ? -90.0 : 90.0;
        Double a1 = Vector3D.AngleBetween(new Vector3D(vt1.X, vt1.Y, 0.0), vt1);
        // The angle from the projection is unsigned, so the sign of Z decides between above and
        // below the plane.
        if (vt1.Z < 0.0) a1 = -a1;
        return a1;
    }

    public static Vector3D RotateXY(Vector3D vec, double angle)
    {
        double old_xy = GetAngleXY(vec);
        double old_z = GetAngleZ(vec);

        old_xy += angle;
        // Wraps the sum back into 0 to 360, for example 350 + 20 gives 10. A single correction
        // only suffices while the total stays within one turn either way.
        if (old_xy < 0.0) old_xy += 360.0;
        if (old_xy >= 360.0) old_xy -= 360.0;

        return Vector3DFromAngles(old_xy, old_z);
    }

    public static Vector3D RotateZ(Vector3D vec, double angle)
    {
        double old_xy = GetAngleXY(vec);
        double old_z = GetAngleZ(vec);

        old_z += angle;
        // Elevation is clamped rather than wrapped, so tilting past straight up stops at 90
        // instead of flipping over.
        if (old_z > 90.0) old_z = 90.0;
        if (old_z < -90.0) old_z = -90.0;

        return Vector3DFromAngles(old_xy, old_z);
    }

    public static Vector3D Vector3DFromAngles(double angleXY, double angleZ)
    {
        angleXY = angleXY * DEG2RAD;
        angleZ = angleZ * DEG2RAD;

        // Spherical to Cartesian with the XY angle taken from +Y: angles (90, 0) give (1,0,0).
        Double vx = 1.0 * System.Math.Sin(angleXY) * System.Math.Cos(angleZ);
        Double vy = 1.0 * System.Math.Cos(angleXY) * System.Math.Cos(angleZ);
        Double vz = 1.0 * System.Math.Sin(angleZ);
        Vector3D vt = new Vector3D(vx, vy, vz);
        vt.Normalize();
        return vt;
    }

    public static double VectorXYAngle(Vector3D vec)
    {
        // vector mit ZERO-Länge und Normalisieren würde Naan ergeben
        if (vec.X == 0.0 && vec.Y == 0.0) return Double.NaN;

        vec.Z = 0.0;        // Z-axis hat keine auswirkung auf Vectorlänge
        Double a1 = Vector3D.AngleBetween(new Vector3D(0, 1.0, 0), vec);
        if (vec.X < 0.0) a1 = 360 - a1;
        return a1;
    }

    /// <summary>
    /// Moves the point by distance along the XY heading of vectorAX and the elevation angleZ in
    /// degrees. The own Z of vectorAX plays no part.
    /// </summary>
    public static Point3D AddDistanceToPoint(Point3D point, Vector3D vectorAX, double angleZ, double distance)
    {
        Point3D pnew = point;
        double angleXY = Vector3DTools.VectorXYAngle(vectorAX) * DEG2RAD;

        // NaN means vectorAX has no horizontal part. The point then moves only if angleZ is
        // exactly ±90; otherwise it is returned unchanged.
        if (Double.IsNaN(angleXY))
        {
            // keine horizontale Bewegung, nur nach oben, unten
            if (Math.Abs(angleZ) == 90.0)
                pnew.Z += Math.Sign(angleZ) * distance;
            return pnew;
        }

        double angleZrad = angleZ * DEG2RAD;
        pnew.X += distance * System.Math.Sin(angleXY) * System.Math.Cos(angleZrad);
        pnew.Y += distance * System.Math.Cos(angleXY) * System.Math.Cos(angleZrad);
        pnew.Z += distance * System.Math.Sin(angleZrad);

        return pnew;
    }

    private const double DEG2RAD = Math.PI / 180.0;
    private const double RAD2DEG = 180.0 / Math.PI;
}
