/*
 * Lets the user pick an AutoCAD version name and choose which 3D and 2D layers to export. The
 * checkboxes are bound through layerVisibilityBindingSource with OnPropertyChanged, so each click
 * writes straight into the LayersVisibility object given to the constructor. After the dialog
 * closes, the caller reads SelectedVersion and its own LayersVisibility object.
 */
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.App.AlnoLor.VX.Features.Scene;


namespace TORLATIX.App.AlnoLor.VX
{
    public partial class AutocadVersionDialog: Form
    {
        private const string CLASS_NAME = "TORLATIX.App.AlnoLor.VX.AutocadVersionDialog";

        public AutocadVersionDialog() : this(new LayersVisibility()) 
        {
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        public AutocadVersionDialog(LayersVisibility layersToExport)
        {
            InitializeComponent();

            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            // Preselects the last entry in the designer's list. That list has 9 items, so this is
            // index 8, "Release14".
            this.cbVersion.SelectedIndex = this.cbVersion.Items.Count - 1;
            // Replacing the design-time type with the caller's instance makes the checkbox edits
            // land in layersToExport itself, not in a copy.
            this.layerVisibilityBindingSource.DataSource = layersToExport;
            // Runs after InitializeComponent so the translated texts replace the designer
            // captions.
            InitializeTranslation();
        }

        private void InitializeTranslation()
        {
            Text = Core.Translation.Txt(CLASS_NAME, "ExportToDxfTitle", "Select export layers");
            gb3dLayers.Text = Core.Translation.Txt(CLASS_NAME, "3dLayers", "3d Layers");
            gbGroundLayers.Text = Core.Translation.Txt(CLASS_NAME, "GroundLayers", "2d Layers");
            cbExportSectionLayer.Text = Core.Translation.Txt(CLASS_NAME, "SectionLayer", "Section");
            cbExportNodeLayer.Text = Core.Translation.Txt(CLASS_NAME, "NodeLayer", "Node");
            cbExportGroundLines.Text = Core.Translation.Txt(CLASS_NAME, "GroundLines", "Ground lines");
            cbExportFlowArrows.Text = Core.Translation.Txt(CLASS_NAME, "FlowArrows", "Flow Arrows");
            cbExportGroundNodeLabels.Text = Core.Translation.Txt(CLASS_NAME, "GroundNodeLabels", "Node Labels");
            cbExportGroundSectionLabels.Text = Core.Translation.Txt(CLASS_NAME, "GroundSectionLabels", "Section labels");
        }

        public string SelectedVersion()
        {
            // Because cbVersion is a DropDownList, this text is always one of the listed item
            // strings.
            return cbVersion.Text;
        }
    }
}
