/*
 * Holds the captions, images and prompts that PrapareControl applies to the transfer form. Each
 * has an English default that a caller can overwrite field by field before passing the object in.
 * The two ReadyForTansfer strings are format strings whose {0} receives Model.ItemsToTransfer.
 */
using System.Drawing;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.UI.TansferTo
{
    public class TransferToValvaRiaFormCustomization
    {
        /// <summary>
        /// Left null unless set; assigned directly as the button images.
        /// </summary>
        public Image ButtonTransferImage; 
        public Image ButtonCancelImage;

        public string HeaderText = "Transfer to ValvaRia";

        public string OptionUpstream = "Upstream";
        public string OptionDownstream = "Downstream";
        public string ButtonTransfer = "Transfer";
        public string ButtonCancel = "Cancel";
        public string OptionTakeZFromField = "Take Z coordinate from field";
        public string OptionTakeZFromShape = "Take Z coordinate from shape";
        public string OptionGenerateMissingNodes = "Generate missing nodes";
        public string LabelShapeDirection = "Section points direction";
        public string LableSectionsReadyForTansfer = "{0} sections are ready for transfer to VX";
        public string LableNodesReadyForTansfer = "{0} nodes are ready for transfer to VX";
        public string LabelNoZCoordinate = "Shape files doesn't contains Z coordinate";
        public string LabelMarkShapeAsFixed = "Mark shape as fixed?";
        public string DialogCancelTransferTitle = "Cancel transfer to ValvaRia";
        public string DialogCancelTransferMessage = "Transfer process to ValvaRia is active. Do you want to break transferring data?";
    }
}
