/*
 * Supplies 3D positions for a measurement run from a shape built out of GIS observations rather
 * than from readings of the wrapped device. Inspection changes and StartMeasurement both rebuild
 * the cached shape from the section key, starting point and starting direction. Each rebuild also
 * stores the offset between the shape's first point and the starting point. Update then maps a
 * travelled length onto that shape moved back by this offset, or onto a straight line when there
 * is no shape. The section key used by StartMeasurement comes from the latest inspection change.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.MiraRio;
using System;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using ValvaRia.VideoInterfaces;
using Section = ValvaRia.Measurement3D.Models.Section;

namespace ValvaRia.Measurement3D.GeoSensor.Communication;

internal class Simple3DInterface : DeviceInterface
{
    /// <summary>
    /// Shape that positions follow; when it is null, Update uses the straight-line path instead.
    /// </summary>
    private ILineShape cachedShape = null;
    private IVxMessageHandler messageHandler;
    private IMeasurement3DDatabaseHandler dbHandler;
    private ValvaRia.Measurement3D.Interfaces.IGisDataProvider gisDataProvider;
    private Vector3D _startingDirection;
    private Point3D _startingPoint;
    /// <summary>
    /// Offset from the starting point to the shape's first point, subtracted in Update so the
    /// shape's start lands on the starting point.
    /// </summary>
    private Vector3D _shiftVector;
    /// <summary>
    /// Section key from the most recent non-null inspection change, reused when StartMeasurement
    /// rebuilds the shape.
    /// </summary>
    private Guid sectionPK;

    public Simple3DInterface(IBAK3DGSwc deviceInterface, IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, ValvaRia.Measurement3D.Interfaces.IGisDataProvider gisDataProvider)
        : base(deviceInterface)
    {
        this.messageHandler = messageHandler;
        this.dbHandler = dbHandler;
        this.gisDataProvider = gisDataProvider;
        messageHandler.InspectionChanged += MessageHandler_InspectionChanged;
    }

    /// <summary>
    /// A null inspection only clears the shape. Otherwise the shape is rebuilt with the starting
    /// point and direction kept from the last StartMeasurement, which are default values before the
    /// first run.
    /// </summary>
    private void MessageHandler_InspectionChanged(SectionInspection sectionInspection)
    {
        if (sectionInspection == null)
        {
            cachedShape = null;
            return;
        }
        Section section = dbHandler.GetSectionByInspection(sectionInspection.PK);
        sectionPK = section.PK;
        cachedShape = gisDataProvider.GetInspectionShapeBasedOnObervations(section.PK, _startingPoint, _startingDirection);
        // Subtraction binds tighter than ??, so the fallback covers the whole difference.
        _shiftVector = cachedShape?.GetPointOnShape(0, false) - _startingPoint ?? new Vector3D();
    }

    public override bool StartMeasurement(out string error, ref double distance, params object[] args)
    {
        error = "";

        Point3D position = new Point3D(0, 0, 0);
        // The device is always placed at the origin, and any nonzero return code counts as failure
        // before the shape is touched.
        if (_device.SetStartPosition(position.X, position.Y, position.Z) != 0)
        {
            error = _devSetupFailedMsg;
            return false;
        }

        // args must hold at least one element. If the first is not MeasurementStartParams, the
        // direction is default and the start point falls back to the current shape's first point,
        // then to default.
        _startingDirection = (args[0] as MeasurementStartParams)?.Direction ?? default;
        _startingPoint = (args[0] as MeasurementStartParams)?.StartPosition ?? cachedShape?.GetPointOnShape(0, false) ?? default;
        // The old shape is read for the starting point above before it is replaced here.
        cachedShape = gisDataProvider.GetInspectionShapeBasedOnObervations(sectionPK, _startingPoint, _startingDirection);
        _shiftVector = cachedShape?.GetPointOnShape(0, false) - _startingPoint ?? new Vector3D();

        if (_device.StartMeasurement(ref distance) != 0)
        {
            error = _devStartMesFailedMsg;
            return false;
        }

        return true;
    }

    public override void AngleCalibration(double angleDegrees)
    {
    }

    public override bool StopMeasurement()
    {
        return true;
    }

    public override ReturnCodes Update(ref double length, out double x, out double y, out double z)
    {
        // Example: a shape starting at (10,5,0) with starting point (0,0,0) gives a shift of
        // (10,5,0), so a shape point (13,5,0) comes out as (3,0,0). Without a shape, start
        // (1,2,0), direction (1,0,0) and length 4 give (5,2,0).
        if (cachedShape is not null)
        {
            (x, y, z) = cachedShape.GetPointOnShape(length, true) - _shiftVector ;
        }
        else
        {
            (x, y, z) = _startingPoint + _startingDirection * length;
        }
        // Always reports RETURN_OK, and length is left unchanged.
        return ReturnCodes.RETURN_OK;
    }

    public override bool DeviceCalculatesPathFromObservations => true;
}
