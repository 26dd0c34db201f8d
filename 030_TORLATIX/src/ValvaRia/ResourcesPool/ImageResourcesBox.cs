/*
 * Builds a control that holds many image lists and one picture box docked to fill it, all as
 * public fields. Each image list is filled from the control's embedded resources and gets string
 * keys by index. The constructor runs InitializeComponent, which registers the image lists in one
 * container that Dispose releases.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.ResourcesPool

{
    public class ImageResourcesBox : UserControl
    {
        private System.ComponentModel.IContainer components;

        public ImageList imageTYPE_OBJTYPE_16x16;
        public ImageList imageTYPE_PRJTYPE_32x32;
        public ImageList imageDialogIcons_48x48;
        public ImageList imageTYPE_PRJTYPE_16x16;
        public ImageList imageTYPE_UGRTYPE_16x16;
        public ImageList imageTYPE_TEATYPE_16x16;
        public ImageList imageTYPE_LOCTYPE_16x16;
        public ImageList imageTYPE_OPTYPE_16x16;
        public ImageList imageTYPE_EQTYPE_16x16;
        public ImageList imageTYPE_PARTTYPE_16x16;
        public ImageList imageValvaRiaIcons_32x32;
        public ImageList imageButtonIcons_32x32;
        public ImageList imageServerOrFileType_16x16;
        public ImageList imageAuthentication_16x16;
        public ImageList imageTYPE_CTRYTYPE_16x16;
        public ImageList imageTYPE_LANGTYPE_16x16;
        public ImageList imageUserGroups_16x16;
        public ImageList imageTYPE_JOBTYPE_32x32;
        public ImageList imageToolStripIcons_16x16;
        public System.Windows.Forms.PictureBox pictureValvaRiaDesktop_1024x768;
        public System.Windows.Forms.ImageList imageMultimedia_16x16;

        public ImageResourcesBox() => InitializeComponent();

        protected override void Dispose(bool disposing)
        {
            // The container is freed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All image lists are created before any is set up. BeginInit/SuspendLayout wrap the setup
        /// so the picture box and layout apply their settings at EndInit/ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageResourcesBox));

            this.imageTYPE_OBJTYPE_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageTYPE_PRJTYPE_32x32 = new System.Windows.Forms.ImageList(components);
            this.imageDialogIcons_48x48 = new System.Windows.Forms.ImageList(components);
            this.imageTYPE_PRJTYPE_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageTYPE_UGRTYPE_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageTYPE_TEATYPE_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageTYPE_LOCTYPE_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageTYPE_OPTYPE_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageTYPE_EQTYPE_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageTYPE_PARTTYPE_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageValvaRiaIcons_32x32 = new System.Windows.Forms.ImageList(components);
            this.imageButtonIcons_32x32 = new System.Windows.Forms.ImageList(components);
            this.imageServerOrFileType_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageAuthentication_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageTYPE_CTRYTYPE_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageTYPE_LANGTYPE_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageUserGroups_16x16 = new System.Windows.Forms.ImageList(components);
            this.imageTYPE_JOBTYPE_32x32 = new System.Windows.Forms.ImageList(components);
            this.imageToolStripIcons_16x16 = new System.Windows.Forms.ImageList(components);
            this.pictureValvaRiaDesktop_1024x768 = new System.Windows.Forms.PictureBox();
            this.imageMultimedia_16x16 = new System.Windows.Forms.ImageList(components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureValvaRiaDesktop_1024x768)).BeginInit();
            this.SuspendLayout();
            // 
            // imageTYPE_OBJTYPE_16x16
            // 
            this.imageTYPE_OBJTYPE_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTYPE_OBJTYPE_16x16.ImageStream")));
            this.imageTYPE_OBJTYPE_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTYPE_OBJTYPE_16x16.Images.SetKeyName(0, "UKN");
            this.imageTYPE_OBJTYPE_16x16.Images.SetKeyName(1, "SEC");
            this.imageTYPE_OBJTYPE_16x16.Images.SetKeyName(2, "NOD");
            this.imageTYPE_OBJTYPE_16x16.Images.SetKeyName(3, "LAT");
            this.imageTYPE_OBJTYPE_16x16.Images.SetKeyName(4, "SOC");
            // 
            // imageTYPE_PRJTYPE_32x32
            // 
            this.imageTYPE_PRJTYPE_32x32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTYPE_PRJTYPE_32x32.ImageStream")));
            this.imageTYPE_PRJTYPE_32x32.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTYPE_PRJTYPE_32x32.Images.SetKeyName(0, "UKN");
            this.imageTYPE_PRJTYPE_32x32.Images.SetKeyName(1, "PRI");
            this.imageTYPE_PRJTYPE_32x32.Images.SetKeyName(2, "PUB");
            this.imageTYPE_PRJTYPE_32x32.Images.SetKeyName(3, "MHO");
            this.imageTYPE_PRJTYPE_32x32.Images.SetKeyName(4, "PIT");
            this.imageTYPE_PRJTYPE_32x32.Images.SetKeyName(5, "ERD");
            // 
            // imageDialogIcons_48x48
            // 
            this.imageDialogIcons_48x48.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageDialogIcons_48x48.ImageStream")));
            this.imageDialogIcons_48x48.TransparentColor = System.Drawing.Color.Transparent;
            this.imageDialogIcons_48x48.Images.SetKeyName(0, "Warning");
            this.imageDialogIcons_48x48.Images.SetKeyName(1, "Error");
            this.imageDialogIcons_48x48.Images.SetKeyName(2, "Error2");
            this.imageDialogIcons_48x48.Images.SetKeyName(3, "Information");
            this.imageDialogIcons_48x48.Images.SetKeyName(4, "About");
            this.imageDialogIcons_48x48.Images.SetKeyName(5, "Help");
            this.imageDialogIcons_48x48.Images.SetKeyName(6, "Stop");
            this.imageDialogIcons_48x48.Images.SetKeyName(7, "Maintenance");
            this.imageDialogIcons_48x48.Images.SetKeyName(8, "Preferences");
            this.imageDialogIcons_48x48.Images.SetKeyName(9, "ConnectionManager");
            this.imageDialogIcons_48x48.Images.SetKeyName(10, "ServerBrowser");
            this.imageDialogIcons_48x48.Images.SetKeyName(11, "LockClosed");
            this.imageDialogIcons_48x48.Images.SetKeyName(12, "LockOpened");
            this.imageDialogIcons_48x48.Images.SetKeyName(13, "UserGroup");
            this.imageDialogIcons_48x48.Images.SetKeyName(14, "User");
            this.imageDialogIcons_48x48.Images.SetKeyName(15, "ProjectManager");
            this.imageDialogIcons_48x48.Images.SetKeyName(16, "ProjectNew");
            this.imageDialogIcons_48x48.Images.SetKeyName(17, "ProjectAdd");
            this.imageDialogIcons_48x48.Images.SetKeyName(18, "ProjectRemove");
            this.imageDialogIcons_48x48.Images.SetKeyName(19, "ProjectProperties");
            this.imageDialogIcons_48x48.Images.SetKeyName(20, "Wizard");
            // 
            // imageTYPE_PRJTYPE_16x16
            // 
            this.imageTYPE_PRJTYPE_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTYPE_PRJTYPE_16x16.ImageStream")));
            this.imageTYPE_PRJTYPE_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTYPE_PRJTYPE_16x16.Images.SetKeyName(0, "UKN");
            this.imageTYPE_PRJTYPE_16x16.Images.SetKeyName(1, "PRI");
            this.imageTYPE_PRJTYPE_16x16.Images.SetKeyName(2, "PUB");
            this.imageTYPE_PRJTYPE_16x16.Images.SetKeyName(3, "PIT");
            this.imageTYPE_PRJTYPE_16x16.Images.SetKeyName(4, "ERD");
            this.imageTYPE_PRJTYPE_16x16.Images.SetKeyName(5, "MHO");
            // 
            // imageTYPE_UGRTYPE_16x16
            // 
            this.imageTYPE_UGRTYPE_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTYPE_UGRTYPE_16x16.ImageStream")));
            this.imageTYPE_UGRTYPE_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTYPE_UGRTYPE_16x16.Images.SetKeyName(0, "UKN");
            this.imageTYPE_UGRTYPE_16x16.Images.SetKeyName(1, "GRP");
            this.imageTYPE_UGRTYPE_16x16.Images.SetKeyName(2, "UGR");
            this.imageTYPE_UGRTYPE_16x16.Images.SetKeyName(3, "USR");
            // 
            // imageTYPE_TEATYPE_16x16
            // 
            this.imageTYPE_TEATYPE_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTYPE_TEATYPE_16x16.ImageStream")));
            this.imageTYPE_TEATYPE_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTYPE_TEATYPE_16x16.Images.SetKeyName(0, "UKN");
            this.imageTYPE_TEATYPE_16x16.Images.SetKeyName(1, "POW");
            this.imageTYPE_TEATYPE_16x16.Images.SetKeyName(2, "CHE");
            this.imageTYPE_TEATYPE_16x16.Images.SetKeyName(3, "MIL");
            this.imageTYPE_TEATYPE_16x16.Images.SetKeyName(4, "WAS");
            this.imageTYPE_TEATYPE_16x16.Images.SetKeyName(5, "TOS");
            this.imageTYPE_TEATYPE_16x16.Images.SetKeyName(6, "IND");
            this.imageTYPE_TEATYPE_16x16.Images.SetKeyName(7, "FAM");
            this.imageTYPE_TEATYPE_16x16.Images.SetKeyName(8, "AIR");
            // 
            // imageTYPE_LOCTYPE_16x16
            // 
            this.imageTYPE_LOCTYPE_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTYPE_LOCTYPE_16x16.ImageStream")));
            this.imageTYPE_LOCTYPE_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTYPE_LOCTYPE_16x16.Images.SetKeyName(0, "UKN");
            this.imageTYPE_LOCTYPE_16x16.Images.SetKeyName(1, "ADR");
            this.imageTYPE_LOCTYPE_16x16.Images.SetKeyName(2, "LOC");
            // 
            // imageTYPE_OPTYPE_16x16
            // 
            this.imageTYPE_OPTYPE_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTYPE_OPTYPE_16x16.ImageStream")));
            this.imageTYPE_OPTYPE_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTYPE_OPTYPE_16x16.Images.SetKeyName(0, "UKN");
            this.imageTYPE_OPTYPE_16x16.Images.SetKeyName(1, "ASS");
            this.imageTYPE_OPTYPE_16x16.Images.SetKeyName(2, "ATT");
            this.imageTYPE_OPTYPE_16x16.Images.SetKeyName(3, "CON");
            this.imageTYPE_OPTYPE_16x16.Images.SetKeyName(4, "DRV");
            this.imageTYPE_OPTYPE_16x16.Images.SetKeyName(5, "EVA");
            this.imageTYPE_OPTYPE_16x16.Images.SetKeyName(6, "OPE");
            // 
            // imageTYPE_EQTYPE_16x16
            // 
            this.imageTYPE_EQTYPE_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTYPE_EQTYPE_16x16.ImageStream")));
            this.imageTYPE_EQTYPE_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTYPE_EQTYPE_16x16.Images.SetKeyName(0, "UKN");
            this.imageTYPE_EQTYPE_16x16.Images.SetKeyName(1, "FLV");
            this.imageTYPE_EQTYPE_16x16.Images.SetKeyName(2, "SUV");
            this.imageTYPE_EQTYPE_16x16.Images.SetKeyName(3, "TVV");
            this.imageTYPE_EQTYPE_16x16.Images.SetKeyName(4, "CAM");
            this.imageTYPE_EQTYPE_16x16.Images.SetKeyName(5, "PIT");
            this.imageTYPE_EQTYPE_16x16.Images.SetKeyName(6, "ROB");
            // 
            // imageTYPE_PARTTYPE_16x16
            // 
            this.imageTYPE_PARTTYPE_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTYPE_PARTTYPE_16x16.ImageStream")));
            this.imageTYPE_PARTTYPE_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(0, "UKN");
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(1, "APP");
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(2, "MUF");
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(3, "SUP");
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(4, "AUT");
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(5, "ARC");
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(6, "CAR");
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(7, "CLI");
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(8, "CON");
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(9, "ENG");
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(10, "MAN");
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(11, "OCC");
            this.imageTYPE_PARTTYPE_16x16.Images.SetKeyName(12, "OWN");
            // 
            // imageValvaRiaIcons_32x32
            // 
            this.imageValvaRiaIcons_32x32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageValvaRiaIcons_32x32.ImageStream")));
            this.imageValvaRiaIcons_32x32.TransparentColor = System.Drawing.Color.Transparent;
            this.imageValvaRiaIcons_32x32.Images.SetKeyName(0, "ValvaRiaOld");
            this.imageValvaRiaIcons_32x32.Images.SetKeyName(1, "Pipe");
            this.imageValvaRiaIcons_32x32.Images.SetKeyName(2, "Manhole");
            this.imageValvaRiaIcons_32x32.Images.SetKeyName(3, "Lateral");
            this.imageValvaRiaIcons_32x32.Images.SetKeyName(4, "Clock");
            // 
            // imageButtonIcons_32x32
            // 
            this.imageButtonIcons_32x32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageButtonIcons_32x32.ImageStream")));
            this.imageButtonIcons_32x32.TransparentColor = System.Drawing.Color.Transparent;
            this.imageButtonIcons_32x32.Images.SetKeyName(0, "Warning");
            this.imageButtonIcons_32x32.Images.SetKeyName(1, "Help");
            this.imageButtonIcons_32x32.Images.SetKeyName(2, "Ok");
            this.imageButtonIcons_32x32.Images.SetKeyName(3, "Cancel");
            this.imageButtonIcons_32x32.Images.SetKeyName(4, "Connect");
            this.imageButtonIcons_32x32.Images.SetKeyName(5, "Connect2");
            this.imageButtonIcons_32x32.Images.SetKeyName(6, "CreateScript");
            this.imageButtonIcons_32x32.Images.SetKeyName(7, "CreateDatabase");
            this.imageButtonIcons_32x32.Images.SetKeyName(8, "ApplySave");
            this.imageButtonIcons_32x32.Images.SetKeyName(9, "OpenFolder");
            this.imageButtonIcons_32x32.Images.SetKeyName(10, "FileAndFolder");
            this.imageButtonIcons_32x32.Images.SetKeyName(11, "AddServer");
            this.imageButtonIcons_32x32.Images.SetKeyName(12, "DeleteServer");
            this.imageButtonIcons_32x32.Images.SetKeyName(13, "AddUser");
            this.imageButtonIcons_32x32.Images.SetKeyName(14, "DeleteUser");
            this.imageButtonIcons_32x32.Images.SetKeyName(15, "Scan");
            this.imageButtonIcons_32x32.Images.SetKeyName(16, "Printer");
            this.imageButtonIcons_32x32.Images.SetKeyName(17, "NewProject");
            this.imageButtonIcons_32x32.Images.SetKeyName(18, "AddProject");
            this.imageButtonIcons_32x32.Images.SetKeyName(19, "ExportProject");
            this.imageButtonIcons_32x32.Images.SetKeyName(20, "ImportProject");
            this.imageButtonIcons_32x32.Images.SetKeyName(21, "MergeProject");
            this.imageButtonIcons_32x32.Images.SetKeyName(22, "RemoveProject");
            this.imageButtonIcons_32x32.Images.SetKeyName(23, "ProjectProperties");
            this.imageButtonIcons_32x32.Images.SetKeyName(24, "LightBulpOff");
            this.imageButtonIcons_32x32.Images.SetKeyName(25, "LightBulpOn");
            this.imageButtonIcons_32x32.Images.SetKeyName(26, "NavigateLeft");
            this.imageButtonIcons_32x32.Images.SetKeyName(27, "NavigateRight");
            this.imageButtonIcons_32x32.Images.SetKeyName(28, "Add");
            this.imageButtonIcons_32x32.Images.SetKeyName(29, "Delete");
            this.imageButtonIcons_32x32.Images.SetKeyName(30, "Refresh2");
            // 
            // imageServerOrFileType_16x16
            // 
            this.imageServerOrFileType_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageServerOrFileType_16x16.ImageStream")));
            this.imageServerOrFileType_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageServerOrFileType_16x16.Images.SetKeyName(0, "warning16x16.png");
            this.imageServerOrFileType_16x16.Images.SetKeyName(1, "sqlblack16x16.png");
            this.imageServerOrFileType_16x16.Images.SetKeyName(2, "sqlblackx16x16.png");
            this.imageServerOrFileType_16x16.Images.SetKeyName(3, "orared16x16.png");
            this.imageServerOrFileType_16x16.Images.SetKeyName(4, "oraredx16x16.png");
            this.imageServerOrFileType_16x16.Images.SetKeyName(5, "sdfblack16x16.png");
            this.imageServerOrFileType_16x16.Images.SetKeyName(6, "sdfblackx16x16.png");
            this.imageServerOrFileType_16x16.Images.SetKeyName(7, "webblue16x16.png");
            this.imageServerOrFileType_16x16.Images.SetKeyName(8, "webbluex16x16.png");
            // 
            // imageAuthentication_16x16
            // 
            this.imageAuthentication_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageAuthentication_16x16.ImageStream")));
            this.imageAuthentication_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageAuthentication_16x16.Images.SetKeyName(0, "warning16x16.png");
            this.imageAuthentication_16x16.Images.SetKeyName(1, "trusted16x16.png");
            this.imageAuthentication_16x16.Images.SetKeyName(2, "user_password16x16.png");
            // 
            // imageTYPE_CTRYTYPE_16x16
            // 
            this.imageTYPE_CTRYTYPE_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTYPE_CTRYTYPE_16x16.ImageStream")));
            this.imageTYPE_CTRYTYPE_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTYPE_CTRYTYPE_16x16.Images.SetKeyName(0, "UKN");
            this.imageTYPE_CTRYTYPE_16x16.Images.SetKeyName(1, "AUS");
            this.imageTYPE_CTRYTYPE_16x16.Images.SetKeyName(2, "A");
            this.imageTYPE_CTRYTYPE_16x16.Images.SetKeyName(3, "DK");
            this.imageTYPE_CTRYTYPE_16x16.Images.SetKeyName(4, "F");
            this.imageTYPE_CTRYTYPE_16x16.Images.SetKeyName(5, "D");
            this.imageTYPE_CTRYTYPE_16x16.Images.SetKeyName(6, "I");
            this.imageTYPE_CTRYTYPE_16x16.Images.SetKeyName(7, "NL");
            this.imageTYPE_CTRYTYPE_16x16.Images.SetKeyName(8, "CH");
            this.imageTYPE_CTRYTYPE_16x16.Images.SetKeyName(9, "UK");
            this.imageTYPE_CTRYTYPE_16x16.Images.SetKeyName(10, "USA");
            this.imageTYPE_CTRYTYPE_16x16.Images.SetKeyName(11, "E");
            // 
            // imageTYPE_LANGTYPE_16x16
            // 
            this.imageTYPE_LANGTYPE_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTYPE_LANGTYPE_16x16.ImageStream")));
            this.imageTYPE_LANGTYPE_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTYPE_LANGTYPE_16x16.Images.SetKeyName(0, "UKN");
            this.imageTYPE_LANGTYPE_16x16.Images.SetKeyName(1, "DAN");
            this.imageTYPE_LANGTYPE_16x16.Images.SetKeyName(2, "FRA");
            this.imageTYPE_LANGTYPE_16x16.Images.SetKeyName(3, "DEU");
            this.imageTYPE_LANGTYPE_16x16.Images.SetKeyName(4, "ITA");
            this.imageTYPE_LANGTYPE_16x16.Images.SetKeyName(5, "HOL");
            this.imageTYPE_LANGTYPE_16x16.Images.SetKeyName(6, "ENG");
            this.imageTYPE_LANGTYPE_16x16.Images.SetKeyName(7, "SPA");
            // 
            // imageUserGroups_16x16
            // 
            this.imageUserGroups_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageUserGroups_16x16.ImageStream")));
            this.imageUserGroups_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageUserGroups_16x16.Images.SetKeyName(0, "Warning");
            this.imageUserGroups_16x16.Images.SetKeyName(1, "Admins");
            this.imageUserGroups_16x16.Images.SetKeyName(2, "Users");
            this.imageUserGroups_16x16.Images.SetKeyName(3, "Guests");
            this.imageUserGroups_16x16.Images.SetKeyName(4, "Web Users");
            // 
            // imageTYPE_JOBTYPE_32x32
            // 
            this.imageTYPE_JOBTYPE_32x32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTYPE_JOBTYPE_32x32.ImageStream")));
            this.imageTYPE_JOBTYPE_32x32.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTYPE_JOBTYPE_32x32.Images.SetKeyName(0, "UKN");
            this.imageTYPE_JOBTYPE_32x32.Images.SetKeyName(1, "TVI");
            this.imageTYPE_JOBTYPE_32x32.Images.SetKeyName(2, "MAN");
            this.imageTYPE_JOBTYPE_32x32.Images.SetKeyName(3, "OTH");
            this.imageTYPE_JOBTYPE_32x32.Images.SetKeyName(4, "PIT");
            this.imageTYPE_JOBTYPE_32x32.Images.SetKeyName(5, "Flushing");
            this.imageTYPE_JOBTYPE_32x32.Images.SetKeyName(6, "Sucking");
            this.imageTYPE_JOBTYPE_32x32.Images.SetKeyName(7, "REH");
            this.imageTYPE_JOBTYPE_32x32.Images.SetKeyName(8, "RES");
            // 
            // imageToolStripIcons_16x16
            // 
            this.imageToolStripIcons_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageToolStripIcons_16x16.ImageStream")));
            this.imageToolStripIcons_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageToolStripIcons_16x16.Images.SetKeyName(0, "Warning");
            this.imageToolStripIcons_16x16.Images.SetKeyName(1, "Add");
            this.imageToolStripIcons_16x16.Images.SetKeyName(2, "Delete");
            this.imageToolStripIcons_16x16.Images.SetKeyName(3, "Calculator");
            // 
            // pictureValvaRiaDesktop_1024x768
            // 
            this.pictureValvaRiaDesktop_1024x768.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureValvaRiaDesktop_1024x768.InitialImage = null;
            this.pictureValvaRiaDesktop_1024x768.Location = new System.Drawing.Point(0, 0);
            this.pictureValvaRiaDesktop_1024x768.Name = "pictureValvaRiaDesktop_1024x768";
            this.pictureValvaRiaDesktop_1024x768.Size = new System.Drawing.Size(116, 94);
            this.pictureValvaRiaDesktop_1024x768.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureValvaRiaDesktop_1024x768.TabIndex = 0;
            this.pictureValvaRiaDesktop_1024x768.TabStop = false;
            // 
            // imageMultimedia_16x16
            // 
            this.imageMultimedia_16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageMultimedia_16x16.ImageStream")));
            this.imageMultimedia_16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageMultimedia_16x16.Images.SetKeyName(0, "PlaybackFWD");
            this.imageMultimedia_16x16.Images.SetKeyName(1, "PlaybackREV");
            this.imageMultimedia_16x16.Images.SetKeyName(2, "Stop");
            this.imageMultimedia_16x16.Images.SetKeyName(3, "Pause");
            this.imageMultimedia_16x16.Images.SetKeyName(4, "Record");
            this.imageMultimedia_16x16.Images.SetKeyName(5, "Next");
            this.imageMultimedia_16x16.Images.SetKeyName(6, "Previous");
            // 
            // ImageResourcesBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureValvaRiaDesktop_1024x768);
            this.Name = "ImageResourcesBox";
            this.Size = new System.Drawing.Size(116, 94);
            ((System.ComponentModel.ISupportInitialize)(this.pictureValvaRiaDesktop_1024x768)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
