/*
 * Defines a model that serves section rows one page at a time, plus the inspection rows of a
 * section, to grids, along with their column layouts and the current selection. GetSectionsAsync
 * loads one page asynchronously, while GetInspections runs synchronously. PageCountChanged reports
 * the new page count as an int.
 */
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    internal interface ISectionObjectModel : IBaseObjectModel
    {
        event EventHandler<int> PageCountChanged;
        event EventHandler SectionDataChanged;

        GridModelBindingList<Section.SectionRowModel> Sections { get; }
        GridModelBindingList<Section.SecInspRowModel> Inspections { get; }
        IEnumerable<GridColumnInfo> GetSectionColumnsInfo(bool edit);
        IEnumerable<GridColumnInfo> GetSecInspColumnsInfo(bool edit, bool cleaning = false);
        /// <summary>
        /// The default page is 1, so omitting the argument loads the first page.
        /// </summary>
        Task GetSectionsAsync(int page = 1);
        void GetInspections();
        /// <summary>
        /// The lateral flag is passed with the id, so the page found for a section can differ
        /// between lateral and non-lateral listings.
        /// </summary>
        int GetSectionPageNumber(Guid sectionId, bool lateral);
        Section.SectionRowModel CreateSectionRowModel(bool isLateral, bool performValueTransfer, bool isNew);
        Section.SectionRowModel GetSectionRowModel(Guid sectionId);
        void UpdatePageCount();

        Guid SectionId { get; set; }
        Guid InspectionId { get; set; }
        SECTION CurrentSection { get; }
        SECINSP CurrentSecInsp { get; }
        int PageCount { get; }
        int PageSize { get; }
        bool IsLateral { get; }
    }
}
