/*
 * Keeps the process-wide current laser type in one shared instance. Set stores it and logs the old
 * and new values at debug level, Get returns it, and each Is method tests for a single enum
 * member. Until Set is first called, the field holds the enum's zero value.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ScanEx.Base.VB;

namespace TORLATIX.LaserScan.App
{
    internal class LaserType
    {
        public static LaserType Instance { get; } = new LaserType();

        private static readonly ILogger _logger = Logger.Get<LaserType>(VXComponent.Application);
        private enmLaserType _laserType;

        private LaserType() { }

        public void Set(enmLaserType laserType, string logInfo = null)
        {
            // Logged before the assignment so the message still shows the previous type; a null
            // logInfo prints as empty.
            _logger.Debug($"Changing laser type from \"{_laserType}\" to \"{laserType}\". Info: {logInfo}");
            _laserType = laserType;
        }

        public enmLaserType Get()
        {
            return _laserType;
        }

        /// <summary>
        /// The method names map to enum members that read differently: ring laser is LINELASER,
        /// multi laser is COLORIMETRIC, parallel laser is PARALLELDYNAMIC.
        /// </summary>
        public bool IsRingLaser()
        {
            return _laserType is enmLaserType.LINELASER;
        }

        public bool IsMultiLaser ()
        {
            return _laserType is enmLaserType.COLORIMETRIC;
        }

        public bool IsParallelLaser()
        {
            return _laserType is enmLaserType.PARALLELDYNAMIC;
        }

        public bool IsSpirallo()
        {
            return _laserType is enmLaserType.SPIRALLO;
        }

        public bool IsUndefined()
        {
            return _laserType is enmLaserType.UNDEFINED;
        }
    }
}
