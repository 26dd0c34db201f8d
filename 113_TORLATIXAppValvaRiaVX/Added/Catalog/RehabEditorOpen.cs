// The work order method editor's open dialog (declared nowhere; NewRehabEditor opens and deletes through it):
// the same list of the meta database's rehabilitation catalogs as the copy dialog, its choice in CatalogDirectory.
using TORLATIX.ValvaRia.UI;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public class RehabEditorOpen : RehabEditorCopy
    {
        public RehabEditorOpen(string title)
            : base(title)
        {
        }
    }
}
