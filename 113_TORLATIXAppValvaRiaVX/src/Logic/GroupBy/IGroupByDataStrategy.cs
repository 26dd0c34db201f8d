/*
 * Strategy contract with a settable GroupingItems list and two loaders over main object ids:
 * LoadData takes an ObjectContext, with isLateral defaulting to false, and the generic
 * LoadRehabGroupingData needs rows derived from EditModelBase plus a WCUSEREntities context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy
{
  public interface IGroupByDataStrategy
  {
    List<GroupByItem> GroupingItems { get; set; }

    void LoadData(IEnumerable<Guid> mainObjectIds, ObjectContext objectContext, CustomGroupByData groupByData, bool isLateral = false);

    void LoadRehabGroupingData<T>(IEnumerable<Guid> mainObjectIds, GridModelBindingList<T> rows, WCUSEREntities context, CustomGroupByData groupByData)
      where T : UI.ProjectView.Model.EditModelBase;
  }
}
