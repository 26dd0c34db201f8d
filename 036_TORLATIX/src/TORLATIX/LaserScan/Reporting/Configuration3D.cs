/*
 * Holds the settings of a 3D view as plain auto-properties implementing I3dConfiguration: window
 * position, laser data, scan properties and camera values. Nothing here is validated or computed.
 */
namespace TORLATIX.LaserScan.Reporting {
    public class Configuration3D : I3dConfiguration {
        #region Attributes'Accessors

		public IWindowPosition WindowPosition { get; set; }
		public LaserData[] LaserData { get; set; }
		public IScanProperties scanProperties { get; set; }

		public double View3D_CX { get; set; }
		public double View3D_CY { get; set; }
        public double View3D_CZ { get; set; }

        public double View3D_CDX { get; set; }
		public double View3D_CDY { get; set; }
        public double View3D_CDZ { get; set; }

        public double View3D_CRX { get; set; }
		public double View3D_CRY { get; set; }
        public double View3D_CRZ { get; set; }
        public double View3D_CRW { get; set; }

        /// <summary>
        /// These initialisers are the only non-default starting values; the other numbers start at
        /// zero and the references at null.
        /// </summary>
        public bool Printing_UnitMM { get; set; } = true;

		public bool Application_ForceHWAcceleration { get; set; } = true;

		public bool _3D_ShowGrid { get; set; } = true;

		public int Application_LaserType { get; set; } = 4;

		public double View3D_CD { get; set; } = 1.0d;

		
		#endregion
    }
}
