// The project view's lists refresh a row from its saved entity as `list.Update(entity)` (SectionModel, NodeModel,
// RehabModel, ProjectModel); 051's GridModelBindingList.Update takes the row's key beside it: this form reads the
// key from the entity's _PK property.
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    internal static class GridModelBindingListExtensions
    {
        public static void Update<T>(this GridModelBindingList<T> list, EntityObject updatedItem) where T : IBaseGridRowModel
        {
            list.Update(updatedItem, updatedItem.GetId());
        }
    }
}
