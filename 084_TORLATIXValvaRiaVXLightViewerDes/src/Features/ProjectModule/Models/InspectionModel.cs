/*
 * Holds one inspection's id, name and content document id; ToString gives the name for display.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models
{
    public class InspectionModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ContentDocumentId { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
