/*
 * Describes one drawn page picture for a report. The constructor takes Name and Layout from a
 * serialized page model, keeps the folder, and then hands the model to CopyProperties. The image
 * path is that folder combined with Name plus .jpg.
 */
using TORLATIX.Core.Models.ValvaRiaDraw;
using TORLATIX.ValvaRia.Database;
using System.IO;

namespace TORLATIX.ValvaRia.Reporting.Base.Models
{
    public class DrawPicture : WCEntityObjectBase
    {
        public PageLayout Layout;
        public string DrawPictureFolder;
        public bool IsImageInLandscape => Layout == PageLayout.Landscape;
        public string DrawPicturePath => Path.Combine(DrawPictureFolder, Name + ".jpg");
        public string Name { get; set; }
        public DrawPicture(string path, DrawPageSerializableModel p)
        {
            this.Name = p.Name;
            this.Layout = p.Layout;
            DrawPictureFolder = path;
            CopyProperties(p);
        }
    }
}
