/*
 * Holds the section-inspection report options: layout, which observation, picture and work-order
 * details to print, and colouring. InitProperties sets the defaults, and SetFromXML maps each
 * saved element onto a property. It parses ints, Guids and enums with TryParse and treats every
 * other flag as true only for the text 1. After the switch, every node also goes through
 * OptionBase.SetFromXML, whose reflection sets bool and string properties again by name and
 * ignores enum and Guid ones.
 */
using TORLATIX.Core;
using System;
using System.Xml;

namespace TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions
{
    public class OptionSectionInspection : OptionBase
    {
        public Int32 Scale { get; set; }
        public Boolean PipeStartAtNodeCenter { get; set; }
        public Boolean GraphicalLayout { get; set; }
        public Boolean ShowGrade { get; set; }
        public Boolean ShowObsCode { get; set; }
        public Boolean ShowObsRemarks { get; set; }
        public Boolean ShowWorkorders { get; set; }
        public Boolean ShowTimecode { get; set; }
        public Boolean PrintMPEG { get; set; }
        public Boolean ShowPicture { get; set; }
        public Boolean PrintPictureName { get; set; }

        /// <summary>
        /// How to format the picture numbers
        /// </summary>
        public PictureNumberFormat PrintPictureFormat { get; set; }
        public Boolean PrintSmallPicture { get; set; }
        public String SpecialFormat { get; set; }
        public Boolean Duplex { get; set; }
        public ObservationColors ObservationColors { get; set; }
        /// <summary>
        /// Guid.Empty is the default, and it is also kept when the saved text is not a valid Guid.
        /// </summary>
        public Guid ShowWOVariant { get; set; }
        public Boolean PrintTextHorizontally { get; set; }
        public Boolean ShowAbandoned { get; set; }
        public Boolean ShowCombinedObservations { get; set; }
        public Boolean ShowCombinedInspections { get; set; }
        public Boolean ShowContinuousDefects { get; set; }
        public Boolean ShowContinuousDefectsMerged { get; set; }
        public Boolean WorkorderPlannedMethods { get; set; }
        public Boolean WorkOrderProcesses { get; set; }
        public Boolean WorkorderHideCost { get; set; }
        public Boolean ShowInspectionsStatusInReportTitle { get; set; }

        public Boolean ProjectSummaryPerVariant { get; set; }
        
        /// <summary>
        /// Sets defaults only; the XML constructor below runs the same InitProperties before
        /// loading.
        /// </summary>
        public OptionSectionInspection()
            : base() { }

        /// <summary>
        /// Passes no licence check, so HasLicenseFor stays null for this option.
        /// </summary>
        public OptionSectionInspection(XmlDocument xmlDoc, string tagName)
            : base(xmlDoc, tagName)
        { }

        /// <summary>
        /// Picture, grade, code, remark, timecode and continuous-defect display start on, while
        /// work-order details, duplex and horizontal text start off. Scale starts at 0 and the
        /// colours at CategoryColors.
        /// </summary>
        protected override void InitProperties()
        {
            base.InitProperties();

            this.Scale = 0;
            this.PipeStartAtNodeCenter = true;
            this.GraphicalLayout = true;
            this.ShowGrade = true;
            this.ShowObsCode = true;
            this.ShowObsRemarks = true;
            this.ShowWorkorders = false;
            this.ShowWOVariant = Guid.Empty;
            this.ShowTimecode = true;
            this.PrintMPEG = true;
            this.ShowPicture = true;
            this.PrintPictureName = false;
            this.PrintSmallPicture = false;
            this.SpecialFormat = "";
            this.Duplex = false;
            this.ObservationColors = ObservationColors.CategoryColors;
            this.PrintTextHorizontally = false;
            this.ShowAbandoned = true;
            this.ShowCombinedObservations = true;
            this.ShowCombinedInspections = true;
            this.ShowContinuousDefects = true;
            this.ShowContinuousDefectsMerged = false;
            this.WorkorderPlannedMethods = false;
            this.WorkOrderProcesses = false;
            this.WorkorderHideCost = false;
            this.ShowInspectionsStatusInReportTitle = false;
            this.ProjectSummaryPerVariant = false;
            this.PrintPictureFormat = PictureNumberFormat.Sequence;
        }
        protected override void SetFromXML(XmlNode option)
        {
            // Computed once for all flag cases: only the exact text 1 gives true, so a node
            // holding the text true reads as false.
            bool value = (option.InnerText == "1");

            // Element names are matched case-sensitively, so the labels must match the saved names
            // exactly, including WorkOrderProcesses next to WorkorderPlannedMethods. An unknown
            // name sets nothing here.
            switch (option.Name)
            {
                case "Scale":
                    // Text that does not parse as an Int32 keeps the existing value.
                    Int32 scale;
                    if (Int32.TryParse(option.InnerText, out scale))
                        Scale = scale;
                    break;
                // Every bool case follows this pattern: a missing node keeps its default, and a
                // present node overwrites it with value.
                case "PipeStartAtNodeCenter": 
                    PipeStartAtNodeCenter = value; 
                    break;
                case "GraphicalLayout": 
                    GraphicalLayout = value;
                    break;
                case "ShowGrade": 
                    ShowGrade = value;
                    break;
                case "ShowObsCode": 
                    ShowObsCode = value;
                    break;
                case "ShowObsRemarks": 
                    ShowObsRemarks = value;
                    break;
                case "ShowWorkorders": 
                    ShowWorkorders = value;
                    break;
                case "ShowWOVariant":
                    Guid guid;
                    if (!Guid.TryParse(option.InnerText, out guid))
                        break;
                    ShowWOVariant = guid;
                    break;
                case "ShowTimecode": 
                    ShowTimecode = value;
                    break;
                case "PrintMPEG": 
                    PrintMPEG = value;
                    break;
                case "ShowPicture": 
                    ShowPicture = value;
                    break;
                case "PrintPictureName":
                    PrintPictureName = value;
                    break;
                case "PrintPictureFormat":
                    PictureNumberFormat numberFormat;
                    // Enum.TryParse accepts a member name or a number and is case-sensitive. On
                    // failure numberFormat holds default(PictureNumberFormat), the enum's zero
                    // value, and that value is still assigned.
                    Enum.TryParse<PictureNumberFormat>(option.InnerText, out numberFormat);
                    PrintPictureFormat = numberFormat;
                    break;
                case "PrintSmallPicture": 
                    PrintSmallPicture = value; 
                    break;
                case "SpecialFormat": 
                    // Taken verbatim, so an empty element gives an empty string.
                    SpecialFormat = option.InnerText; 
                    break;
                case "Duplex": 
                    Duplex = value; 
                    break;
                case "ObservationColors":
                    ObservationColors outcolor;
                    // Here a failed parse breaks before assigning, so the current colour scheme is
                    // kept. A numeric string such as 1 still parses, whether or not a member has
                    // that value.
                    if (!Enum.TryParse<ObservationColors>(option.InnerText, out outcolor))
                        break;
                    ObservationColors = outcolor;
                    break;
                case "PrintTextHorizontally": 
                    PrintTextHorizontally = value; 
                    break;
                case "ShowAbandoned": 
                    ShowAbandoned = value; 
                    break;
                case "ShowCombinedObservations": 
                    ShowCombinedObservations = value; 
                    break;
                case "ShowCombinedInspections": 
                    ShowCombinedInspections = value; 
                    break;
                case "ShowContinuousDefects": 
                    ShowContinuousDefects = value; 
                    break;
                case "ShowContinuousDefectsMerged": 
                    ShowContinuousDefectsMerged = value; 
                    break;
                case "WorkOrderProcesses": 
                    WorkOrderProcesses = value;
                    break;
                case "WorkorderPlannedMethods": 
                    WorkorderPlannedMethods = value; 
                    break;
                case "WorkorderHideCost": 
                    WorkorderHideCost = value; 
                    break;
                case "ShowInspectionsStatusInReportTitle":
                    ShowInspectionsStatusInReportTitle = value;
                    break;
                case "ProjectSummaryPerVariant":
                    ProjectSummaryPerVariant = value;
                    break;
            }

            // The base repeats the work by reflection. Bool and string properties are set again to
            // the same values, Scale is assigned InnerText.ToInteger() because it holds an int,
            // and enum and Guid properties are left alone.
            base.SetFromXML(option);
        }

    }
}
