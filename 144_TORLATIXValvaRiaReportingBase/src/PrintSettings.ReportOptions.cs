/*
 * Defines the option classes nested in PrintSettings that hold settings for individual report
 * sections and read them from XML elements. Each class assigns its defaults in an InitProperties
 * override. Its SetFromXML override matches the element name, converts the inner text into the
 * matching property and then hands the same node to its base class. A flag is on only when the
 * text is exactly "1". Numeric, enum and Guid texts are parsed, and several of them keep the
 * previous value when parsing fails. OptionGraph adds a grid flag that the inclination,
 * temperature and z-profile options inherit. OptionPictures adds a page count that
 * OptionSecLatNodPictures inherits.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TORLATIX.Core;

using TORLATIX.ValvaRia.Base;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conversion;

using System.Globalization;
using ValvaRia.Core.Models.Conditions;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions;
using TORLATIX.ValvaRia.Reporting.Base.Models;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    partial class PrintSettings
    {
        //----------------------------------------
        //  Helper classes for specific types of settings
        //----------------------------------------

        public partial class OptionProfileReport : OptionBase
        {
            public OptionProfileReport(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName)
            {
            }

            protected override void InitProperties()
            {
                base.InitProperties();
                // Only ShowAbandoned gets a default here; IncludeNotInspected is not assigned, so
                // it keeps its prior value (false for a new object) until an IncludeNotInspected
                // element sets it.
                ShowAbandoned = false;
            }

            protected override void SetFromXML(XmlNode option)
            {
                // Only the exact text "1" turns a flag on; "true", "yes", " 1" with spaces, or an
                // empty element all turn it off.
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case "ShowAbandoned":
                        ShowAbandoned = on;
                        break;
                    case "IncludeNotInspected":
                        IncludeNotInspected = on;
                        break;
                }
                // The node goes to OptionBase whether or not a case above matched, so names this
                // switch ignores can still be handled there.
                base.SetFromXML(option);
            }
        }

        /// <summary>
        /// Three section switches for the scoring summary, all on by default; an element with the
        /// same name turns one off when its text is anything other than "1".
        /// </summary>
        public class OptionScoringSummary : OptionBase
        {
            [ReportAny]
            public bool StructuralDefects { get; set; }
            [ReportAny]
            public bool ServiceDefects { get; set; }
            [ReportAny]
            public bool AbandonedSurveys { get; set; }

            public OptionScoringSummary() : base() { }
            public OptionScoringSummary(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName)
            {

            }

            protected override void InitProperties()
            {
                base.InitProperties();
                StructuralDefects = true;
                ServiceDefects = true;
                AbandonedSurveys = true;
            }
            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case "StructuralDefects":
                        StructuralDefects = on;
                        break;
                    case "ServiceDefects":
                        ServiceDefects = on;
                        break;
                    case "AbandonedSurveys":
                        AbandonedSurveys = on;
                        break;
                }
                base.SetFromXML(option);
            }
        }
        public class OptionProjectSummary : OptionBase
        {
            [ReportAny]
            public bool SectionSummary { get; set; }
            [ReportAny]
            public bool SectionLevels { get; set; }
            [ReportAny]
            public bool SectionSummaryByProfile { get; set; }
            [ReportAny]
            public bool InspectionSummary { get; set; }
            [ReportAny]
            public bool InspectionSummaryIncludeNotInspected { get; set; }
            [ReportAny]
            public bool InspectionSummaryByProfile { get; set; }
            [ReportAny]
            public bool DefectSummary { get; set; }

            public OptionProjectSummary() : base() { }
            public OptionProjectSummary(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName)
            {

            }

            /// <summary>
            /// Every section switch starts on except InspectionSummaryIncludeNotInspected, which is
            /// not assigned here and so stays false on a new object until XML turns it on.
            /// </summary>
            protected override void InitProperties()
            {
                base.InitProperties();
                SectionSummary = true;
                SectionLevels = true;
                SectionSummaryByProfile = true;
                InspectionSummary = true;
                InspectionSummaryByProfile = true;
                DefectSummary = true;
            }
            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case "SectionSummary":
                        SectionSummary = on;
                        break;
                    case "SectionLevels":
                        SectionLevels = on;
                        break;
                    case "SectionSummaryByProfile":
                        SectionSummaryByProfile = on;
                        break;
                    case "InspectionSummary":
                        InspectionSummary = on;
                        break;
                    case "InspectionSummaryIncludeNotInspected":
                        InspectionSummaryIncludeNotInspected = on;
                        break;
                    // nameof yields the literal "InspectionSummaryByProfile", so this case matches
                    // the same element name a string literal would.
                    case nameof(InspectionSummaryByProfile):
                        InspectionSummaryByProfile = on;
                        break;
                    case "DefectSummary":
                        DefectSummary = on;
                        break;
                }
                base.SetFromXML(option);
            }
        }

        /// <summary>
        /// The reporting setting for NODE inspection
        /// </summary>
        public class OptionNodeInspection : OptionBase
        {
            /// <summary>
            /// Defaults to true, so the layout is portrait unless a PortraitLayout element carries
            /// text other than "1".
            /// </summary>
            public bool PortraitLayout { get; set; }    // Portrait or Landscape
            public bool ProjectSummaryPerVariant { get; set; }    // Projekt zusammenfassung per Variante?
            public ObservationColors PrintObservationColors { get; set; }

            public OptionNodeInspection() : base() { }
            public OptionNodeInspection(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName)
            {

            }

            protected override void InitProperties()
            {
                base.InitProperties();
                PortraitLayout = true;
                ProjectSummaryPerVariant = false;
                // Category colours are the default; an absent or unparseable colour element leaves
                // this value unchanged.
                PrintObservationColors = ObservationColors.CategoryColors;

            }
            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case nameof(PortraitLayout):
                        PortraitLayout = on;
                        break;
                    case nameof(ProjectSummaryPerVariant):
                        ProjectSummaryPerVariant = on;
                        break;
                    // Two element names feed the same property, so either spelling in stored
                    // settings is read. Enum.TryParse also accepts the numeric value of a member,
                    // and when it fails the property is left as it was.
                    case "PrintObservationColors":
                    case "ObservationColors":
                        ObservationColors oc;
                        if (Enum.TryParse(option.InnerText, out oc)) PrintObservationColors = oc;
                        break;
                }
                base.SetFromXML(option);
            }

        }

        /// <summary>
        /// Base class for picture reporting options
        /// </summary>
        public class OptionPictures : OptionBase
        {
            /// <summary>
            /// Page count shared by derived picture options; it starts at 2.
            /// </summary>
            public int PicturesPerPage { get; set; }

            public OptionPictures() : base() { }
            /// <summary>
            /// The optional licence callback is passed on to OptionBase, and
            /// OptionSecLatNodPictures later queries it through HasLicenseFor.
            /// </summary>
            public OptionPictures(XmlDocument xmlDoc, string tagName,
                Func<int, bool> hasLicenseFor = null) : base(xmlDoc, tagName, hasLicenseFor)
            {

            }
            protected override void InitProperties()
            {
                base.InitProperties();
                PicturesPerPage = 2;
            }

            protected override void SetFromXML(XmlNode option)
            {
                switch (option.Name)
                {
                    case nameof(PicturesPerPage):
                        // Convert.ToInt16 throws for text that is not a whole number or lies
                        // outside -32768..32767, instead of keeping the old value; the short
                        // result widens to int.
                        PicturesPerPage = Convert.ToInt16(option.InnerText);
                        break;
                }
                base.SetFromXML(option);
            }


        }
        public class OptionSecLatNodPictures : OptionPictures
        {
            /// <summary>
            /// Backing field for NorthUp, needed because the setter filters the requested value
            /// before storing it.
            /// </summary>
            bool _northUp;
            public bool PrintPictureName { get; set; }
            public PictureNumberFormat PrintPictureFormat { get; set; }
            public bool ShowObsRemarks { get; set; }
            public bool NorthUp
            {
                get { return _northUp; }
                // Stores true only when a licence callback exists, it returns true for 1514, and
                // the requested value is true; with no callback the ?? yields false. Because &
                // does not short-circuit, the callback runs even when value is false.
                set { _northUp = ((HasLicenseFor?.Invoke(1514) ?? false) & value); }
            }

            public OptionSecLatNodPictures() : base() { }
            public OptionSecLatNodPictures(XmlDocument xmlDoc, string tagName, Func<int, bool> hasLicenseFor = null)
                : base(xmlDoc, tagName, hasLicenseFor)
            {

            }

            protected override void InitProperties()
            {
                base.InitProperties();
                PicturesPerPage = 2;
                PrintPictureName = true;
                ShowObsRemarks = false;
                // Because this goes through the filtering setter, NorthUp can only become true
                // later if the licence check passes at that time.
                NorthUp = false;
                PrintPictureFormat = PictureNumberFormat.Sequence;
            }
            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case nameof(PrintPictureName):
                        PrintPictureName = on;
                        break;
                    case nameof(ShowObsRemarks):
                        ShowObsRemarks = on;
                        break;
                    case nameof(PrintPictureFormat):
                        PictureNumberFormat pnf;
                        Enum.TryParse(option.InnerText, out pnf);
                        PrintPictureFormat = pnf;
                        break;
                    // A "1" here still leaves NorthUp false when the licence callback is missing
                    // or returns false.
                    case nameof(NorthUp):
                        NorthUp = on;
                        break;
                }
                base.SetFromXML(option);
            }


        }

        /// <summary>
        /// Shared rehab settings
        /// </summary>
        public class OptionSecLatRehab : OptionBase
        {
            public bool HideCost { get; set; }
            public bool PlannedMethods { get; set; }
            /// <summary>
            /// Starts as Guid.Empty; only text that Guid.TryParse accepts replaces it.
            /// </summary>
            public Guid ShowWOVariant { get; set; }
            public bool PrintVariantsSummary { get; set; }
            public bool RecentInspection { get; set; }

            public OptionSecLatRehab() : base() { }
            public OptionSecLatRehab(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName)
            {

            }

            protected override void InitProperties()
            {
                base.InitProperties();
                HideCost = false;
                PlannedMethods = false;
                ShowWOVariant = Guid.Empty;
                // Variant summary and RecentInspection start on, while HideCost and PlannedMethods
                // start off.
                PrintVariantsSummary = true;
                RecentInspection = true;
            }
            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case nameof(HideCost):
                        HideCost = on;
                        break;
                    case nameof(PlannedMethods):
                        PlannedMethods = on;
                        break;
                    case nameof(ShowWOVariant):
                        Guid g;
                        // Breaking out early keeps the earlier Guid, so a malformed or empty value
                        // does not wipe a value read before; the base handler is still called
                        // after the switch.
                        if (!Guid.TryParse(option.InnerText, out g)) break;
                        ShowWOVariant = g;
                        break;
                    case nameof(PrintVariantsSummary):
                        PrintVariantsSummary = on;
                        break;
                    case nameof(RecentInspection):
                        RecentInspection = on;
                        break;
                }
                base.SetFromXML(option);
            }


        }

        /// <summary>
        /// Declares its own PicturesPerPage instead of deriving from OptionPictures, with the same
        /// default of 2 and the same Int16 conversion that throws on non-numeric text.
        /// </summary>
        public class OptionSecSonarPictures : OptionBase
        {
            public int PicturesPerPage { get; set; }
            public bool ShowSonarChart { get; set; }

            public OptionSecSonarPictures() : base() { }
            public OptionSecSonarPictures(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName)
            {

            }
            protected override void InitProperties()
            {
                base.InitProperties();
                PicturesPerPage = 2;
                ShowSonarChart = true;
            }
            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case nameof(PicturesPerPage):
                        PicturesPerPage = Convert.ToInt16(option.InnerText);
                        break;
                    case nameof(ShowSonarChart):
                        ShowSonarChart = on;
                        break;
                }
                base.SetFromXML(option);
            }

        }
        /// <summary>
        /// Five document switches, all off by default, so each stays off until its element carries
        /// "1".
        /// </summary>
        public class OptionDocuments : OptionBase
        {
            public bool MainObjDocuments { get; set; }
            public bool InspectionDocuments { get; set; }
            public bool ObservationsDocuments { get; set; }
            public bool JobDocuments { get; set; }
            public bool JobPosDocuments { get; set; }

            public OptionDocuments() : base() { }
            public OptionDocuments(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName)
            {

            }
            protected override void InitProperties()
            {
                base.InitProperties();
                MainObjDocuments = false;
                InspectionDocuments = false;
                ObservationsDocuments = false;
                JobDocuments = false;
                JobPosDocuments = false;
            }
            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case nameof(MainObjDocuments):
                        MainObjDocuments = on;
                        break;
                    case nameof(InspectionDocuments):
                        InspectionDocuments = on;
                        break;
                    case nameof(ObservationsDocuments):
                        ObservationsDocuments = on;
                        break;
                    case nameof(JobDocuments):
                        JobDocuments = on;
                        break;
                    case nameof(JobPosDocuments):
                        JobPosDocuments = on;
                        break;
                }
                base.SetFromXML(option);
            }

        }
        public class OptionNode2DSketch : OptionBase
        {
            public bool ForceSketchDraw { get; set; }

            public OptionNode2DSketch() : base() { }
            public OptionNode2DSketch(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName)
            {

            }
            protected override void InitProperties()
            {
                base.InitProperties();
                // The only flag of this class, off by default.
                ForceSketchDraw = false;
            }
            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case "ForceSketchDraw":
                        ForceSketchDraw = on;
                        break;
                }
                base.SetFromXML(option);
            }

        }
        /// <summary>
        /// Base for the chart options below. It adds ShowGrid, which is read like the other flags.
        /// There is no InitProperties override, so ShowGrid is false on a new object.
        /// </summary>
        public class OptionGraph : OptionBase
        {
            public bool ShowGrid { get; set; }

            public OptionGraph() : base() { }
            public OptionGraph(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName) { }
            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case nameof(ShowGrid):
                        ShowGrid = on;
                        break;
                }
                base.SetFromXML(option);
            }
        }

        public class OptionInclination : OptionGraph
        {
            /// <summary>
            /// Semicolon-separated default scale list; PrepareScalesList turns it into "Auto"
            /// followed by these six entries.
            /// </summary>
            private const string AltitudeDefaultScales = "0.5;1;2;5;10;20";
            public bool ModeVAV { get; set; }
            public bool ModeFixedClasses { get; set; }
            public bool ShowInclination { get; set; }
            public bool SmoothInclination { get; set; }
            public bool UseNodeAltitude { get; set; }
            /// <summary>
            /// Null when no FixedAltitudeScale element has been read or its text did not parse.
            /// </summary>
            public double? FixedAltitudeScale { get; set; }
            /// <summary>
            /// As built by PrepareScalesList, this holds display strings with "Auto" first and the
            /// numeric scales after it.
            /// </summary>
            public List<string> AvailableAltitudeScales { get; set; }
            public bool FitToTestLength { get; set; }
            public double ClassATolerance { get; set; }
            public double ClassBTolerance { get; set; }
            public double ClassCTolerance { get; set; }



            public OptionInclination() : base() { }
            public OptionInclination(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName) { }

            protected override void InitProperties()
            {
                base.InitProperties();
                // The default list is built only while the property is still null, so a list that
                // already exists is not replaced here.
                if (AvailableAltitudeScales == null)
                    PrepareScalesList(AltitudeDefaultScales);

                // These defaults are what the ?? fallbacks in SetFromXML keep when a tolerance
                // text fails to parse.
                ClassATolerance = 0.025;
                ClassBTolerance = 0.05;
                ClassCTolerance = 0.075;
            }


            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case nameof(ModeVAV):
                        ModeVAV = on;
                        break;
                    case nameof(ShowInclination):
                        ShowInclination = on;
                        break;
                    case nameof(SmoothInclination):
                        SmoothInclination = on;
                        break;
                    case nameof(UseNodeAltitude):
                        UseNodeAltitude = on;
                        break;
                    case nameof(FixedAltitudeScale):
                        // Unlike the tolerances, text that fails to parse sets the scale back to
                        // null rather than keeping the previous value.
                        FixedAltitudeScale = XmlParseDoubleCultureInvariant(option.InnerText);
                        break;
                    // The element name AltitudeScales differs from the property name; its text
                    // replaces the whole list, e.g. "Auto;1;2,5" gives "Auto", then 1 and 2.5
                    // formatted in the current culture.
                    case "AltitudeScales":
                        PrepareScalesList(option.InnerText);
                        break;
                    case nameof(FitToTestLength):
                        FitToTestLength = on;
                        break;
                    case nameof(ModeFixedClasses):
                        ModeFixedClasses = on;
                        break;
                    case nameof(ClassATolerance):
                        // On unparseable text the ?? keeps the current tolerance: "0,03" becomes
                        // 0.03, while "abc" leaves 0.025 in place.
                        ClassATolerance = XmlParseDoubleCultureInvariant(option.InnerText) ?? ClassATolerance;
                        break;
                    case nameof(ClassBTolerance):
                        ClassBTolerance = XmlParseDoubleCultureInvariant(option.InnerText) ?? ClassBTolerance;
                        break;
                    case nameof(ClassCTolerance):
                        ClassCTolerance = XmlParseDoubleCultureInvariant(option.InnerText) ?? ClassCTolerance;
                        break;
                }
                base.SetFromXML(option);
            }

            /// <summary>
            /// Replaces every comma with a dot and parses with the invariant culture, so "0,025"
            /// and "0.025" both give 0.025. Text that uses a comma as a thousands separator, such
            /// as "1,000.5", becomes "1.000.5" and fails. Null or empty text also returns null.
            /// </summary>
            static double? XmlParseDoubleCultureInvariant(string xmlValue)
            {
                double v;
                if (!string.IsNullOrEmpty(xmlValue) &&
                   double.TryParse(xmlValue.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out v))
                    return v;

                return null;
            }

            public void PrepareScalesList(string innerText)
            {
                // Splits on ";" and drops empty entries. Any "Auto" entry is removed
                // case-insensitively. Each remaining entry is parsed and turned back into text,
                // and an entry that does not parse becomes "0" through GetValueOrDefault. ToString
                // uses the current culture, so 0.5 can come out as "0,5".
                var l = innerText.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(t => !t.Equals("Auto", StringComparison.OrdinalIgnoreCase))
                    .Select(t => XmlParseDoubleCultureInvariant(t).GetValueOrDefault().ToString());

                // A new list is created on every call, so the result has exactly one "Auto", at
                // the front, whatever the input held.
                AvailableAltitudeScales = new List<string> { "Auto" };
                AvailableAltitudeScales.AddRange(l);
            }


        }

        public class OptionTemperature : OptionGraph
        {
            public bool FixedYAxis { get; set; }
            /// <summary>
            /// The limits are kept as raw text and are only converted to numbers in getYAxis.
            /// </summary>
            public string FixedYMinimum { get; set; }
            public string FixedYMaximum { get; set; }

            public bool DisplayFahrenheit { get; set; }
            public OptionTemperature() : base() { }
            public OptionTemperature(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName)
            {
            }
            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case nameof(FixedYAxis):
                        FixedYAxis = on;
                        break;
                    case nameof(FixedYMinimum):
                        FixedYMinimum = option.InnerText;
                        break;
                    case nameof(FixedYMaximum):
                        FixedYMaximum = option.InnerText;
                        break;
                    case nameof(DisplayFahrenheit):
                        DisplayFahrenheit = on;
                        break;
                }
                base.SetFromXML(option);
            }
            /// <summary>
            /// fixedAxis is true only when FixedYAxis is on, both limits parse with the current
            /// culture, and the minimum is below the maximum. For example, "5" and "40" give true
            /// with 5..40, while "40" and "5" give false but still return 40 and 5. With FixedYAxis
            /// off, the outputs stay 0 and 30.
            /// </summary>
            public void getYAxis(out bool fixedAxis, out double fixedMin, out double fixedMax)
            {
                fixedMin = 0;
                fixedMax = 30;

                fixedAxis = (this.FixedYAxis && double.TryParse(this.FixedYMinimum, out fixedMin) && double.TryParse(this.FixedYMaximum, out fixedMax) && (fixedMin < fixedMax));
            }

        }

        /// <summary>
        /// Adds nothing beyond OptionGraph; every node goes straight on to the base handler.
        /// </summary>
        public class OptionZProfile : OptionGraph
        {
            public OptionZProfile() : base() { }
            public OptionZProfile(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName) { }

            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                base.SetFromXML(option);
            }
        }
        public class OptionStatistics : OptionBase
        {
            /// <summary>
            /// Holds the raw inner text of a FieldValue element without conversion; nothing in this
            /// class assigns a default.
            /// </summary>
            public string FieldValue { get; set; }

            public OptionStatistics() : base() { }
            public OptionStatistics(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName)
            {

            }
            protected override void SetFromXML(XmlNode option)
            {
                switch (option.Name)
                {
                    case nameof(FieldValue):
                        FieldValue = option.InnerText;
                        break;

                }
                base.SetFromXML(option);
            }

        }

        public class OptionScanEx : OptionBase
        {
            public bool ShowGrid { get; set; }
            public bool ShowRuler { get; set; }
            public bool ShowLegend { get; set; }
            public decimal GridSize { get; set; }
            public decimal GridOpacity { get; set; }
            public int RulerHeight { get; set; }

            public OptionScanEx() : base() { }
            public OptionScanEx(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName)
            {

            }
            /// <summary>
            /// Assigns its own defaults before base.InitProperties runs, the reverse of the order
            /// used by the other option classes here.
            /// </summary>
            protected override void InitProperties()
            {
                ShowGrid = false;
                // Decimal(lo, mid, hi, negative, scale) with scale 1 divides the integer by 10, so
                // 5000 gives 500.0 and the next line's 10 gives 1.0.
                GridSize = new Decimal(5000, 0, 0, false, (byte)1);
                GridOpacity = new Decimal(10, 0, 0, false, (byte)1);
                ShowRuler = true;
                RulerHeight = 60;
                ShowLegend = true;

                base.InitProperties();
            }


            protected override void SetFromXML(XmlNode option)
            {
                bool on = (option.InnerText == "1");
                switch (option.Name)
                {
                    case nameof(ShowGrid):
                        ShowGrid = on;
                        break;
                    case nameof(ShowRuler):
                        ShowRuler = on;
                        break;
                    case nameof(ShowLegend):
                        ShowLegend = on;
                        break;
                    case nameof(GridSize):
                        // Text that NumLib.IsNumeric accepts is converted with NumLib; anything it
                        // rejects keeps the current value, such as the default 500.0.
                        GridSize = (NumLib.IsNumeric(option.InnerText) ? NumLib.ToDec(option.InnerText) : GridSize);
                        break;
                    case nameof(GridOpacity):
                        GridOpacity = (NumLib.IsNumeric(option.InnerText) ? NumLib.ToDec(option.InnerText) : GridOpacity);
                        break;
                    case nameof(RulerHeight):
                        // Uses NumLib.ToInt because RulerHeight is an int; rejected text leaves
                        // the default 60 or any earlier value.
                        RulerHeight = (NumLib.IsNumeric(option.InnerText) ? NumLib.ToInt(option.InnerText) : RulerHeight);
                        break;
                }
                base.SetFromXML(option);
            }


        }

        /// <summary>
        /// Delegate signature taking a value, a ref string and a value list and returning a bool;
        /// because sReturn is passed by ref, a handler can read the incoming text and replace it
        /// for the caller.
        /// </summary>
        public delegate bool GetFromTemplate(string value, ref string sReturn, IEnumerable<ValueListItem> valueList);

    }
}
