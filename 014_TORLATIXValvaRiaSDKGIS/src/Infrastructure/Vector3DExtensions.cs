/*
 * Extension methods that turn a direction vector with quaternion rotations collected in a
 * Matrix3D. TransitionTo bends a pipe direction by a joint angle and then turns it about the pipe
 * axis by a clock position. Rotate turns a vector by an angle about a given axis.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

public static class Vector3DExtensions
{
    public static Vector3D TransitionTo(this Vector3D pipeDirection,
                                        double clockValue,
                                        double jointAngleValue,
                                        Vector3D planeTracingDirection)
    {
        // A zero direction gives no usable rotation axis, so it is replaced by the +Y unit vector.
        if (pipeDirection == new Vector3D(0, 0, 0))
            pipeDirection = new Vector3D(0, 1, 0);

        // For a pipe whose Z, rounded to 3 places, is at least 0.99 or at most -0.99, the bend
        // axis is crossed with the plane tracing direction. That direction is negated for downward
        // pipes. Any other pipe uses Z × pipeDirection, a horizontal axis.
        Vector3D axisDirection;                                     // rotation around axis with state 3 vertical to state 2

        // State 2 is Vertical and the camera is pointing at me (viewing direction = plane vertical direction)
        if ((pipeDirection == new Vector3D(0.0, 0.0, 1.0) || pipeDirection == new Vector3D(0.0, 0.0, -1.0))
            && planeTracingDirection == new Vector3D(0, 0, 1))
            axisDirection = new Vector3D(1, 0, 0);
        else if (System.Math.Round(pipeDirection.Z, 3) >= 0.99)
            axisDirection = Vector3D.CrossProduct(pipeDirection, planeTracingDirection);
        else if (System.Math.Round(pipeDirection.Z, 3) <= -0.99)
            axisDirection = Vector3D.CrossProduct(pipeDirection, -planeTracingDirection);
        else
            axisDirection = Vector3D.CrossProduct(new Vector3D(0, 0, 1), pipeDirection);

        Matrix3D m = new();
        m.Rotate(new Quaternion(axisDirection, -jointAngleValue));
        // clockValue is scaled by 30, so 12 clock positions make a full 360 turn; 3 gives 90.
        m.Rotate(new Quaternion(pipeDirection, clockValue * 30.0));

        // Both rotations are combined in the order of the Rotate calls, then applied to
        // pipeDirection.
        return m.Transform(pipeDirection);
    }

    public static Vector3D Rotate(this Vector3D currentVector, double angle, Vector3D rotationAxis)
    {
        Matrix3D m = new();
        // The angle is negated here in the same way as the joint angle in TransitionTo.
        m.Rotate(new Quaternion(rotationAxis, -angle));
        return m.Transform(currentVector);
    }
}
