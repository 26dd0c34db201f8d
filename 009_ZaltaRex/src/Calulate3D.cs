/*
 * Tracks a 3D position by dead reckoning. Each new distance reading moves a running offset from a
 * start point, along the current heading and elevation, which callers give in degrees. All state
 * is static and shared. Callers set the start position, call StartMeasurement with the first
 * reading, then alternate SetDirections and GetPosition as readings arrive.
 */
using System;

namespace ZaltaRex
{
    static class Calulate3D
    {
        public const double DEG2RAD = Math.PI / 180.0;
        public const double RAD2DEG = 180.0 / Math.PI;

        private static double m_StartDirectionXY;
        private static double m_StartDirectionZ;

        private static double m_StartX;
        private static double m_StartY;
        private static double m_StartZ;
        private static double m_StartDistance;

        private static double m_CurrentDirectionXY;
        private static double m_CurrentDirectionZ;

        private static double m_CurrentX;
        private static double m_CurrentY;
        private static double m_CurrentZ;
        private static double m_CurrentDistance;

        public static void Init()
        {
        }

        public static void Close()
        {
        }

        public static void SetStartPosition(double x, double y, double z)
        {
            m_StartX = x;
            m_StartY = y;
            m_StartZ = z;
            // Clears the accumulated offset and distance baseline; without a later
            // StartMeasurement, the first GetPosition counts the whole reading as travel.
            m_CurrentZ = 0;
            m_CurrentY = 0;
            m_CurrentX = 0;
            m_CurrentDistance = 0;
        }

        public static void SetStartdirection(double xy, double z)
        {
            m_StartDirectionXY = xy * DEG2RAD;
            m_StartDirectionZ = z * DEG2RAD;
        }

        public static void StartMeasurement(double distance)
        {
            m_StartDistance = distance;
            m_CurrentDistance = distance;
        }

        public static void StopMeasurement()
        {
        }

        public static void GetPosition(double distance, out double x, out double y, out double z)
        {
            double offsetXY = m_CurrentDirectionXY;
            double offsetZ = m_CurrentDirectionZ;

            // Only the change since the previous reading moves the point, so each segment follows
            // the direction in force when it is reported; readings 10 then 15 move 5 units.
            double delta = distance - m_CurrentDistance;
            m_CurrentDistance = distance;

            // The heading is measured from +Y toward +X, and the cosine of the elevation scales
            // horizontal travel; delta 5 at heading 90 and elevation 0 adds 5 to X.
            m_CurrentX += delta * Math.Sin(offsetXY) * Math.Cos(offsetZ);
            m_CurrentY += delta * Math.Cos(offsetXY) * Math.Cos(offsetZ);
            m_CurrentZ += delta * Math.Sin(offsetZ);

            x = m_CurrentX + m_StartX;
            y = m_CurrentY + m_StartY;
            z = m_CurrentZ + m_StartZ;
        }

        public static void SetDirections(double directionXY, double directionZ)
        {
            m_CurrentDirectionXY = directionXY * DEG2RAD;
            m_CurrentDirectionZ = directionZ * DEG2RAD;
        }

        public static void GetDirections(out double directionXY, out double directionZ)
        {
            directionXY = m_CurrentDirectionXY * RAD2DEG;
            directionZ = m_CurrentDirectionZ * RAD2DEG;
        }
    }
}
