/*
 * Defines the messaging contract between the 3D measurement workflow and its host. It declares
 * delegate types for inspection, node, observation and measurement notifications and for a
 * measurement stop. The interface combines section-change, shape-selection and CRUD notifications
 * with calibration, direction selection, map prompts and starting or stopping a 3D measurement.
 */
using System;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D
{
    public delegate void InspectionChangedEventHandler(SectionInspection sectionInspection) ;
    /// <summary>
    /// The handler receives its context as a plain object, so subscribers must cast it themselves.
    /// </summary>
    public delegate void MeasurementStoppedEventHandler(object dbContext) ;
    public delegate void NodeChangedEventHandler (Node node);
    public delegate void ObservationChangedEventHandler(Observation observation);
    public delegate void MeasurementChangedEventHandler(TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D measurement);

    public interface IVxMessageHandler : INotifySectionChanged, ISelectMeasurementAsSectionShape, IMeasurementCrudExecuted
    {
        event InspectionChangedEventHandler InspectionChanged;
        event MeasurementStoppedEventHandler MeasurementStopped;

        event CalibrationEndEventHandler CalibrationEnd;
        event DistanceChangedEventHandler DistanceChanged;
        event ObservationChangedEventHandler ObservationChanged;
        event NodeChangedEventHandler NodeChanged;
        void CancelCalibration();
        void StartCalibration();
        /// <summary>
        /// When the caller gives no position, it defaults to null.
        /// </summary>
        void SelectDirection(double angle, Guid nodePk, string position = null);
        void StopSelectingDirection();
        void PromptUserToDrawNodeInMap(Guid endNode);
        void PromptUserToShiftNodeInMap(Guid endNode);

        void Start3DMeasurement();
        void Stop3DMeasurement();
    }
}
