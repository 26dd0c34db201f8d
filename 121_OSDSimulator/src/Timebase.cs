/*
 * Gives milliseconds elapsed since TimeBase was first used, serving as a shared clock for
 * deadlines.
 */
using System;

namespace OSD_Simulator
{
    public static class TimeBase
    {
        private static int m_StartTicks = Environment.TickCount;

        public static int msTimer
        {
            get
            {
                return Environment.TickCount - m_StartTicks;
            }
        }
    }
}
