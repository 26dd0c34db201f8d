using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.Documents
{
    /// <summary>
    /// Functions as a model object for a document/image that has been added to a tab page.
    /// </summary>
    public class DocItem
    {
        public DocItem(Panel panel, EntityObject efObject, string docType, Image thumbnail, string tooltip, string sourceFile = "", 
            string viewerMediaNumber = "",string label = "")
        {
            EFObject = efObject;
            Thumbnail = thumbnail;
            ToolTip = tooltip;
            SourceFile = sourceFile;
            PanelTopic = panel;
            DocType = docType;
            ViewerMediaNumber = viewerMediaNumber;
            Label = label;
        }

        /// <summary>
        /// Panel holding the thumbnail (in a picturebox)
        /// </summary>
        public Panel PanelTopic { get; set; }

        /// <summary>
        /// Entity object of the document in the database
        /// </summary>
        public EntityObject EFObject { get; set; }
        /// <summary>
        /// Entire path to where the file is located on disk.
        /// </summary>
        public String SourceFile { get; set; }
        /// <summary>
        /// Image thumbnail in memory.
        /// </summary>
        public Image Thumbnail { get; set; }
        /// <summary>
        /// Text to display when hovering this object.
        /// </summary>
        public string ToolTip { get; set; }

        public string DocType { get; set; }

        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public Control UIContainer { get; set; }

        public string ViewerMediaNumber { get; set; }

        public string Label { get; set; }

        /// <summary>
        /// Not set by the constructor, so it starts false.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
