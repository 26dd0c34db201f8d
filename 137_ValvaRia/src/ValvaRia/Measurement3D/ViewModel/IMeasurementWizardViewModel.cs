/*
 * Describes the state of a step-by-step 3D measurement wizard. This state covers the current step
 * and distance, section, inspection, upstream, downstream and start nodes, direction,
 * lateral-entrance and abandonment flags, status texts, and start and end offset presets.
 * PropertyChanged is exposed for binding. Set injects the database, message, sensor, GIS,
 * validation, template and settings collaborators in one call. The file also declares node
 * adjustment choices and an internal enum of positions in a pipe.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using System;
using System.ComponentModel;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.ViewModel
{
    public interface IMeasurementWizardViewModel
    {
        double CurrentDistance { get; set; }
        MeasurementWizardViewModel.WizardStep CurrentStep { get; set; }
        Direction Direction { get; }
        Node DownstreamNode { get; set; }
        SectionInspection Inspection { get; set; }
        bool IsAbandoned { get; }
        bool IsCalibrationAvailable { get; }
        /// <summary>
        /// Nullable, so a third state besides forward and backward is possible.
        /// </summary>
        bool? IsForward { get; set; }
        bool? IsInsertedAtDownstreamNode { get; }
        bool? IsInsertedAtParentsDownstreamNode { get; }
        bool IsLateralNearby { get; }
        bool IsMeasurementInProgress { get; set; }
        bool LateralEntranceAvailable { get; }
        string LateralNearbyMessage { get; }
        TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D Measurement3D { get; set; }
        Guid? MeasurementPK { get; }
        string MeasurementStatus { get; set; }
        Observation NearestObservation { get; set; }

        event PropertyChangedEventHandler PropertyChanged;

        Section Section { get; set; }
        Node StartNode { get; }
        string StatusText { get; set; }

        UpdateZLevelOfEndNodeViewModel UpdateZLevelOfEndNodeViewModel { get; }

        Node UpstreamNode { get; set; }
        bool? UserWantsToPerformLateralEntrance { get; }
        string StartNodeHasNoCoordinatesStatusText { get; }
        InsertionModel InsertionModel { get; }
        MeasurementWizardViewModel.PlotNodeOptions PlotNodeSelectedOption { get; set; }
        bool RequiresCentralisingAfterBackwardMeasurement { get; set; }
        bool IsLateralOnLateral { get; }
        OffsetAndCameraPreset StartOffsetAndCameraPresetModel { get; }
        OffsetAndCameraPreset EndOffsetAndCameraPresetModel { get; }
        bool IgnoreAbandonedForNextExecution { get; set; }
        string TemplateUnit { get; }


        void Set(IMeasurement3DDatabaseHandler dbHandler, IVxMessageHandler messageHandler, IGeoSensorWrapper geoSensorWrapper, IGisDataProvider gisDataProvider, IValidationHandler validationHandler, ITemplateProvider templateProvider, ISettingsProvider settingsProvider);
    }
    /// <summary>
    /// Values are fixed at 0, 1 and 2, so None is the enum's default value.
    /// </summary>
    public enum NodeAdjustmentOption { None = 0, AdjustZ = 1, AdjustDepth = 2 }
    /// <summary>
    /// The numbers do not follow the listed pairs: the two forward-end cases take 9 and 10, after
    /// DownstreamManholeBackwardEnd at 8, so numeric ranges do not group related positions.
    /// </summary>
    internal enum PositionInPipeEnum { Unknown = 0, LateralConnectorNode = 1,
        UpstreamManholeOfSectionForward = 2, UpstreamManholeOfSectionBackward=3,
        UpstreamManholeOfSectionBackwardEnd = 4, UpstreamManholeOfLateral = 5,
        DownstreamManholeForward = 6, DownstreamManholeBackward = 7, DownstreamManholeBackwardEnd = 8, UpstreamManholeOfSectionForwardEnd = 9, DownstreamManholeForwardEnd = 10 }
}
