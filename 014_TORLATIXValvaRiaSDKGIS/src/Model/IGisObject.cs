/*
 * Defines the contract a GIS object exposes: change notification, a link to an external item and
 * its id, identity and parent linkage, shape geometry, visibility and sort order, and validation
 * results; entity data is applied through UpdateEntity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.Template.Model;

using EntityType = TORLATIX.ValvaRia.MQ.EntityType;

namespace TORLATIX.ValvaRia.SDK.GIS.Model;

public interface IGisObject : INotifyPropertyChanged
{
    object ExternalItem
    {
        get;
        set;
    }

    long ExternalItemId
    {
        get;
        set;
    }

    Guid Id { get; }
    string Key { get; }
    bool Updated
    {
        get;
        set;
    }

    bool RecalculationNeeded
    {
        get;
        set;
    }

    /// <summary>
    /// The geometry is exposed twice, as a WKT string here and as a ShapeWKT object through Shape.
    /// </summary>
    public string ShapeWKT { get; set; }

    EntityType EntityType { get; }
    EntityType ParentType { get; }
    Guid ParentId { get; }
    void UpdateEntity(WCEntity entity);
    object GetValue(ShapeFieldDefinition fieldKey);
    bool Visible { get; }
    int SortOrder { get; }
    List<GisObjectValidationItem> ValidationResult { get; }

    ShapeWKT Shape { get; set; }
}

/// <summary>
/// Internal; the nullable date lets an implementer report that no inspection date exists.
/// </summary>
internal interface IInspection
{
    DateTime? InspectionDate { get; }
}
