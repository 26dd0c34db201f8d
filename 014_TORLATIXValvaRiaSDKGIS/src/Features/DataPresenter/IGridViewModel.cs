/*
 * Row contract for grid display: exposes the object's shape flag, validation results and field
 * values, and raises property change notifications.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter;

public interface IGridViewModel : INotifyPropertyChanged
{
    bool HasShape { get; }
    List<GisObjectValidationItem> ValidationResult { get; }
    bool HasErrorsOrWanings { get; }
    object? GetValue(ShapeFieldDefinition fieldKey);
    IGisObject GetGisObject();
    void ReleaseReferences();
}
