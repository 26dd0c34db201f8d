/*
 * Wraps an IVxMessageHandler so that each event it raises and each command sent to it is written
 * to the debug log. The constructor subscribes to nine inner events and re-raises each one through
 * this object's event of the same name via LogAndForwardEvent, so listeners attach here rather
 * than to the inner handler. Command methods log their arguments and then call the inner handler
 * directly. When the inner handler is null, the constructor subscribes to nothing and none of the
 * events fire.
 */
using TORLATIX.Core.Logs;
using System;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.LoggingDecorators;

internal class MessageHandlerLoggingDecorator : IVxMessageHandler, INotifySectionChanged, ISelectMeasurementAsSectionShape, IMeasurementCrudExecuted
{
    private IVxMessageHandler vxMessageHandler;
    private ILogger logger;

    public MessageHandlerLoggingDecorator(IVxMessageHandler vxMessageHandler)
    {
        // The logger is created before the null check, so it exists even when there is no inner
        // handler.
        logger = Logger.Get<MessageHandlerLoggingDecorator>(VXComponent.MEASUREMENT_3D);
        this.vxMessageHandler = vxMessageHandler;
        if (vxMessageHandler == null)
            return;

        // Each lambda passes its argument as the single log argument. The forwarding delegate
        // reads this object's event when it runs, so listeners added after construction still
        // receive it.
        vxMessageHandler.InspectionChanged += insp =>
        {
            LogAndForwardEvent(nameof(InspectionChanged), () => InspectionChanged?.Invoke(insp), insp);
        };

        vxMessageHandler.SectionChanged += section =>
        {
            LogAndForwardEvent(nameof(SectionChanged), () => SectionChanged?.Invoke(section), section);
        };

        vxMessageHandler.MeasurementStopped += dbContext =>
        {
            LogAndForwardEvent(nameof(MeasurementStopped), () => MeasurementStopped?.Invoke(dbContext), dbContext);
        };

        vxMessageHandler.CalibrationEnd += angle =>
        {
            LogAndForwardEvent(nameof(CalibrationEnd), () => CalibrationEnd?.Invoke(angle), angle);
        };

        vxMessageHandler.DistanceChanged += distance =>
        {
            LogAndForwardEvent(nameof(DistanceChanged), () => DistanceChanged?.Invoke(distance), distance);
        };

        vxMessageHandler.ObservationChanged += observation =>
        {
            LogAndForwardEvent(nameof(ObservationChanged), () => ObservationChanged?.Invoke(observation), observation);
        };

        vxMessageHandler.MeasurementAdded += measurement =>
        {
            LogAndForwardEvent(nameof(MeasurementAdded), () => MeasurementAdded?.Invoke(measurement), measurement);
        };

        vxMessageHandler.MeasurementDeleted += measurement =>
        {
            LogAndForwardEvent(nameof(MeasurementDeleted), () => MeasurementDeleted?.Invoke(measurement), measurement);
        };

        vxMessageHandler.NodeChanged += node =>
        {
            LogAndForwardEvent(nameof(NodeChanged), () => NodeChanged?.Invoke(node), node);
        };
    }

    /// <summary>
    /// Logs first and then forwards, so the log entry comes before anything the listeners do.
    /// Example: DistanceChanged with 12.5 logs "Event DistanceChanged fired. Args=12.5", and a null
    /// argument is joined as an empty item.
    /// </summary>
    private void LogAndForwardEvent(string eventName, Action forward, params object[] args)
    {
        try
        {
            // Defensive logging: don't let logging exceptions break handlers
            logger.Debug($"Event {eventName} fired. Args=" + string.Join(", ", args?.Select(x => x?.ToString())));
        }
        catch
        {
            // ignore logging errors
        }
        // Runs even when logging threw, because the catch above swallows that error. Exceptions
        // from listeners are not caught and propagate back to whoever raised the inner event.
        forward?.Invoke();
    }

    /// <summary>
    /// These are filled only by the forwarding lambdas in the constructor, and listeners subscribe
    /// to them here.
    /// </summary>
    public event InspectionChangedEventHandler InspectionChanged;
    public event SectionChangedEventHandler SectionChanged;
    public event MeasurementStoppedEventHandler MeasurementStopped;
    public event CalibrationEndEventHandler CalibrationEnd;
    public event DistanceChangedEventHandler DistanceChanged;
    public event ObservationChangedEventHandler ObservationChanged;
    public event MeasurementChangedEventHandler MeasurementAdded;
    public event MeasurementChangedEventHandler MeasurementDeleted;
    public event NodeChangedEventHandler NodeChanged;
    public event ObservationChangedEventHandler ObservationModified;

    public void CancelCalibration()
    {
        logger.Debug("CancelCalibration called");
        vxMessageHandler.CancelCalibration();
    }

    public void SelectDirection(double angle, Guid nodePk, string position = null)
    {
        // The position argument is forwarded but not logged.
        logger.Debug($"SelectDirection called. Angle={angle}, NodePk={nodePk}");
        vxMessageHandler.SelectDirection(angle, nodePk, position);
    }

    /// <summary>
    /// Passes null attributes to the two-argument overload. The inner handler must also implement
    /// ISelectMeasurementAsSectionShape, or the cast throws InvalidCastException.
    /// </summary>
    public void SelectMeasurementAsSectionShape(Guid measurementPk)
    {
        logger.Debug($"SelectMeasurementAsSectionShape called. MeasurementPk={measurementPk}");
        ((ISelectMeasurementAsSectionShape)vxMessageHandler).SelectMeasurementAsSectionShape(measurementPk, null);
    }

    public void StartCalibration()
    {
        logger.Debug("StartCalibration called");
        vxMessageHandler.StartCalibration();
    }

    public void StopSelectingDirection()
    {
        logger.Debug("StopSelectingDirection called");
        vxMessageHandler.StopSelectingDirection();
    }

    public void SelectMeasurementAsSectionShape(Guid measurementPk, SelectMeasurementAsSectionShapeArgs attributes)
    {
        // The attributes appear in the log through their ToString, and the same cast requirement
        // applies.
        logger.Debug($"SelectMeasurementAsSectionShape called. MeasurementPk={measurementPk}, {attributes}");
        ((ISelectMeasurementAsSectionShape)vxMessageHandler).SelectMeasurementAsSectionShape(measurementPk, attributes);
    }

    public void PromptUserToDrawNodeInMap(Guid endNode)
    {
        logger.Debug($"PromptUserToDrawNodeInMap called. EndNode={endNode}");
        vxMessageHandler.PromptUserToDrawNodeInMap(endNode);
    }

    public void PromptUserToShiftNodeInMap(Guid endNode)
    {
        logger.Debug($"PromptUserToShiftNodeInMap called. EndNode={endNode}");
        vxMessageHandler.PromptUserToShiftNodeInMap(endNode);
    }

    public void Start3DMeasurement()
    {
        logger.Debug("Start3DMeasurement called");
        vxMessageHandler.Start3DMeasurement();
    }

    public void Stop3DMeasurement()
    {
        logger.Debug("Stop3DMeasurement called");
        vxMessageHandler.Stop3DMeasurement();
    }
}
