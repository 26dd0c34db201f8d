/*
 * Presents an MQGeoarea record as a GIS object. The id, key, WKT text and inspection flag are read
 * straight from the wrapped record, and GetValue looks up any field by its definition's key.
 * UpdateEntity swaps in a new record and tells listeners that every property may have changed. The
 * shape exposed through Shape is an empty, valid CAD shape set at construction, whatever WKT text
 * the record holds. A geo area always reports the project as its parent, with an empty parent id,
 * and is always visible with sort order zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

namespace TORLATIX.ValvaRia.SDK.GIS.Model;

public class GeoArea : IGisObject, INotifyPropertyChanged
{

    public object? ExternalItem { get; set; }

    public long ExternalItemId { get; set; }

    public Guid Id => _geoArea.GEA_PK;

    public string Key => _geoArea.GEA_ParcelID;
    public Section? ParentSection { get; set; }


    public bool Updated { get; set; }

    public bool RecalculationNeeded { get; set; }

    MQGeoarea _geoArea;

    List<GisObjectValidationItem> _validationItems;

    public string ShapeWKT
    {
        get => _geoArea.GEA_Shape_WKT;
        // Writes through to the wrapped record only; Shape keeps the EmptyShape built in the
        // constructor.
        set => _geoArea.GEA_Shape_WKT = value;
    }

    public event PropertyChangedEventHandler PropertyChanged;


    public EntityType EntityType => EntityType.GeoArea;

    public EntityType ParentType => EntityType.Project;

    /// <summary>
    /// There is no parent record to point to, so the id is Guid.Empty while ParentType names the
    /// project.
    /// </summary>
    public Guid ParentId => Guid.Empty;

    public int? InspectionRequired => _geoArea.GEA_InspectionRequired;

    public bool Visible => true;

    public int SortOrder => 0;

    ShapeWKT _shapeWKT;

    public ShapeWKT Shape
    {
        get
        {
            return _shapeWKT;
        }
        set
        {
        }
    }


    public List<GisObjectValidationItem> ValidationResult
    {
        get
        {
            // The list is built on the first read, and later reads return the same instance.
            if (_validationItems == null)
            {
                _validationItems = new List<GisObjectValidationItem>();
                UpdateValidationItems();
            }
            return _validationItems;
        }
    }

    public GeoArea()
    {
        _shapeWKT = new EmptyShape();
        _shapeWKT.ShapeState = ShapeState.Valid;
        _shapeWKT.Measurement = MeasurementType.CAD;
    }
    /// <summary>
    /// This path starts Shape as an empty, valid CAD shape.
    /// </summary>
    public GeoArea(MQGeoarea geoArea)
    {
        this._geoArea = geoArea;
        _shapeWKT = new EmptyShape();
        _shapeWKT.ShapeState = ShapeState.Valid;
        _shapeWKT.Measurement = MeasurementType.CAD;
    }

    public object GetValue(ShapeFieldDefinition field)
    {
        // Reads the wrapped record through its indexer by the field definition's key.
        return _geoArea[field.Key];
    }

    public void UpdateEntity(WCEntity entity)
    {
        // Entities of any other type are ignored without raising an event.
        if (entity is MQGeoarea geoArea)
        {
            _geoArea = geoArea;
            // An empty property name tells INotifyPropertyChanged listeners that all properties
            // may have changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }

    private void UpdateValidationItems()
    {

    }
}
