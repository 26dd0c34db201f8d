/*
 * Grid row for a project item that also caches its inspections, which stay null until a loader
 * fetches them from the project service.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models
{
    public class ProjectItemRow : GridItemRow
    {
        public ProjectItemRow(PropertyDescriptorCollection descriptorCollections) : base(descriptorCollections) { }

        public List<InspectionModel> Inspections { get; set; }
    }
}
