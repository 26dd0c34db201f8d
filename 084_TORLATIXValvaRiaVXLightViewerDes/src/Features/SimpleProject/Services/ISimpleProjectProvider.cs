/*
 * Exposes the media items associated with a simple project as a read-only list of
 * SimpleProjectMediaModel.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Services
{
    public interface ISimpleProjectProvider
    {
        IReadOnlyList<SimpleProjectMediaModel> GetAssociatedMediaItems();
    }
}
