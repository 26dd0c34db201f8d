/*
 * Closes the generic pagination view model over ParentItemViewModel and passes the data loader
 * straight to the base constructor.
 */
using Valvaria.Merger.App.Features.InspectionFiltering;

namespace Valvaria.Merger.App.Features.Common
{
    public class InspectionFilteringPagination : PaginationViewModel<ParentItemViewModel>
    {
        public InspectionFilteringPagination(Func<Task<List<ParentItemViewModel>>> getData) : base(getData)
        {
        }
    }
}
