namespace TORLATIX.Core.LOGIC
{
    /// <summary>
    /// PArameters to check the state of all redistributable installer on the system
    /// </summary>
    public struct RedistributableStatus
    {
        /// <summary>
        /// One flag per Visual C++ redistributable year, filled by whatever check probes the
        /// system.
        /// </summary>
        public bool Redistributable2010Installed;
        public bool Redistributable2012Installed;
        public bool Redistributable2013Installed;
        public bool Redistributable2019Installed;
    }
}
