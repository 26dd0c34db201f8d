/*
 * Declares three value-type records nested in the report class: print switches, a rehabilitation
 * entry and the range of one report page. Each has public fields only, with no constructors or
 * methods. Because they are structs, assigning one copies every field, so changing the copy leaves
 * the original as it was.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Common.Settings;
using TORLATIX.ValvaRia.Common.Summary;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards.Model;
using TORLATIX.ValvaRia.Standards.Model.ObservationWrapper;
using TORLATIX.ValvaRia.Standards.Model.ProjectWrapper.Reporting;
using TORLATIX.ValvaRia.Standards.Model.ReportingStyle;
using TORLATIX.ValvaRia.Standards.Types;
using Decl = combit.ListLabel18;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionInspectionReport
    {
        /// <summary>
        /// A default instance has every flag false, printScale 0 and specialFormat null.
        /// </summary>
        protected struct PrintOptions
        {
            public bool printA4;
            public int printScale;
            public bool printPipeStartAtNodeCentre;
            public bool printGraphicalLayout;
            public bool printGrade;
            public bool printOpcode;
            public bool printObsremarks;
            public bool printTimecode;
            public bool printTimecodeMPEG;
            public bool printPicture;
            public bool printPictureName;
            public bool printSmallPictures;
            public bool printGroutFormat;
            public bool printWRCColour;
            public string specialFormat;
            public bool duplex;
        }
        /// <summary>
        /// Pairs the started and ended flags with the decimal startAt and endAt positions. Both
        /// flags are false until set, so a default entry reads as neither started nor ended.
        /// </summary>
        protected struct RehabType
        {
            public int code;
            public string colour;
            public string description;
            public int type;
            public bool started;
            public bool ended;
            public decimal startAt;
            public decimal endAt;
        }
        /// <summary>
        /// Keeps each page's from/to bounds three ways, as indexes, counters and decimal distances,
        /// next to the per-page and cumulative observation counts. Editing an element read from a
        /// list changes only a copy, so the updated struct must be stored back.
        /// </summary>
        protected struct ReportPage
        {
            public int pageNo;
            public int noOfObsOnPage;
            public int noOfObsCumulative;
            public int printFromIndex;
            public int printToIndex;
            public int printFromCounter;
            public int printToCounter;
            public decimal printFromDistance;
            public decimal printToDistance;
            public decimal printPipeStart;
            public decimal printPipeEnd;
        }
    }
}
