using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.MQ.Model
{
    /// <summary>
    /// One group of received and deleted entities coming from a single origin app.
    /// </summary>
    public class TransmissionChangeSet
    {
        public List<TORLATIX.ValvaRia.MQData.WCEntity> ReceivedObjects { get; set; }
        public List<TORLATIX.ValvaRia.MQData.WCEntity> DeletedObjects { get; set; }
        public string ChangeOriginApp { get; set; } // New property to store the source app (e.g., "vxmap" or "vx3d")
    }

    public class TransmissionFinishedEventArgs : EventArgs
    {
        public List<TORLATIX.ValvaRia.MQData.WCEntity> ReceivedObjects { get; set; }
        public List<TORLATIX.ValvaRia.MQData.WCEntity> DeletedObjects { get; set; }
        public bool InitFinished { get; set; }
        public bool UpdateUIOnly { get; set; } // Indicates that this event should ONLY trigger UI refreshes (Dashboard, Sections List). No heavy map/3D rendering.
        public string ChangeOriginApp { get; set; }
        public List<TransmissionChangeSet> ChangeSets { get; set; } // If not null, it represents a batch of logically grouped changes that must be processed atomically.
    }
	/// <summary>
	/// Carries the new restrictions level as a plain int.
	/// </summary>
	public class RestrictionsLevelChangedArgs : EventArgs
    {
        public int RestrictionsLevel { get; set; }
    }

    /// <summary>
    /// Both flags are nullable, so an unset flag is distinct from false.
    /// </summary>
    public class ApplyMeasurementShapeToSectionEventArgs : EventArgs
    {
        public Guid SectionMeasurementPk { get; set; }
        public bool? UpperNodeConfirmed { get; set; }
        public bool? InspectionAbandoned { get; set; }
    }

	public class SelectedEntityEventArgs : EventArgs
	{
		public Guid EntityId { get; set; }
		public EntityType EntityType { get; set; }
		public double Distance { get; set; }
	}
	/// <summary>
	/// Keys are row keys belonging to the tab named in ActiveTab.
	/// </summary>
	public class ReceivedVisibleRowKeysEventArgs : EventArgs
	{
		public bool IsFilterActive { get; set; }
		public string ActiveTab { get; set; } // "AUFTRAG", "KANAL", "SCHACHT"
		public List<string> Keys { get; set; }
	}

    public class ReceivedThemeEventArgs : EventArgs
    {
        public string LayerName { get; set; }
        public List<string> ThemeLines { get; set; }
    }

    /// <summary>
    /// Typed as object, so receivers must cast it to the type they expect.
    /// </summary>
    public class ReceivedSectionMeasurementEventArgs : EventArgs
    {
        public object SectionMeasurement { get; set; }
    }

    public class ReceivedLogoEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the raw bytes of the received logo image.
        /// </summary>
        public byte[] LogoBytes { get; set; }
    }

    /// <summary>
    /// Reports on one batch identified by BatchId. Finished and Faulted are separate flags, not one
    /// state.
    /// </summary>
    public class BatchProcessingEventArgs : EventArgs
    {
        public Guid BatchId { get; set; }
        public bool Finished { get; set; }
        public bool Faulted { get; set; }
        public int EntityCount { get; set; }
    }
}
