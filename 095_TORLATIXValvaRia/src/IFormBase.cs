using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia
{
  /// <summary>
  /// Defines members for Main- and Inspection-Window.
  /// </summary>
  public interface IFormBase
  {
    /// <summary>
    /// Gets the current main object.
    /// </summary>
    EntityObject CurrentMainObject { get; }

    /// <summary>
    /// Gets the current template.
    /// </summary>
    WCTemplate CurrentTemplate { get; }

    /// <summary>
    /// will return true if multi-select controls are active
    /// </summary>
    /// <returns>boolean</returns>
    bool IsMultiSelectActive();

    /// <summary>
    /// returns a list of Id(s) of the control container that is currently selected
    /// if multiselect is not active, the list will contain a single Id
    /// </summary>
    IEnumerable<Guid> CurrentMainObjectIds();

    /// <summary>
    /// returns a list of PosId(s) of the control container that is currently selected
    /// if multiselect is not active, the list will contain a single Id
    /// </summary>
    IEnumerable<Guid> CurrentMainObjectJobPosIds();

    /// <summary>
    /// gets the instance of the control container for which objects are currently loaded into the grid
    /// </summary>
    IGridContainer GetGridContainerOfType(Type dataType);

    /// <summary>
    /// selects an object from the grid
    /// </summary>
    bool SelectObject(object obj, IGridContainer grid, bool waitForActivation);

    /// <summary>
    /// sets the current section inspection and observation objects
    /// </summary>
    void SetCurrentObjects(Guid sectionId, Guid? inspectionId, Guid? observationId);

    /// <summary>
    /// Update the objects grid
    /// </summary>
    void RefreshObjectsGrid();

    /// <summary>Reloads every grid of the window (the project view's job list calls it after a job is deleted).</summary>
    void RefreshDataGrids();

  }
}
