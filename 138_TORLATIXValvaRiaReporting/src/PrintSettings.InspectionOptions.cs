using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DrawGraph;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class PrintSettings
    {
        /// <summary>
        /// Option Section Inspection
        /// </summary>
        public partial class OptionSectionInspection
        {
            /// <summary>
            /// Show grade of observation
            /// </summary>
            public bool ShowGrade
            {
                get { return m_showGrade; }
                set { m_showGrade = value; }
            }

            /// <summary>
            /// Show observation code
            /// </summary>
            public bool ShowObsCode
            {
                get { return m_showObsCode; }
                set { m_showObsCode = value; }
            }

            /// <summary>
            /// Show observation remarks
            /// </summary>
            public bool ShowObsremarks
            {
                get { return m_showObsremarks; }
                set { m_showObsremarks = value; }
            }

            /// <summary>
            /// Show timecode
            /// </summary>
            public bool ShowTimecode
            {
                get { return m_showTimecode; }
                set { m_showTimecode = value; }
            }

            /// <summary>
            /// Timecode format MPEG
            /// </summary>
            public bool TimecodeMPEG
            {
                get { return m_timecodeMPEG; }
                set { m_timecodeMPEG = value; }
            }

            /// <summary>
            /// Show picture
            /// </summary>
            public bool ShowPicture
            {
                get { return m_showPicture; }
                set { m_showPicture = value; }
            }

            /// <summary>
            /// Show picture name
            /// </summary>
            public bool PictureName
            {
                get { return m_pictureName; }
                set { m_pictureName = value; }
            }

            /// <summary>
            /// Print small picture
            /// </summary>
            public bool PrintSmallPic
            {
                get { return m_printSmallPic; }
                set { m_printSmallPic = value; }
            }

            /// <summary>
            /// Special format for CM observations
            /// </summary>
            public string SpecialFormat
            {
                // The value is passed through unchanged. No format or content check is made on
                // set.
                get { return m_specialFormat; }
                set { m_specialFormat = value; }
            }

            /// <summary>
            /// Print with WRC-Colours (WHD)
            /// </summary>
            public bool PrintWRCColour
            {
                get { return m_printWRCColour; }
                set { m_printWRCColour = value; }
            }

            /// <summary>
            /// Print with Duplex
            /// </summary>
            public bool Duplex
            {
                get { return m_duplex; }
                set { m_duplex = value; }
            }

            /// <summary>
            /// Print only once
            /// </summary>
            public bool PrintOnce
            {
                get { return m_printOnce; }
                set { m_printOnce = value; }
            }


            /// <summary>
            /// Constructor
            /// </summary>
            public OptionSectionInspection()
            {
                // All defaults live in InitializeOptions, so the constructor must call it. Without
                // the call, every flag stays false, and the flags meant to start true would print
                // nothing.
                InitializeOptions();
            }

            /// <summary>
            /// Initialize document options
            /// </summary>
            private void InitializeOptions()
            {
                //options for pipe stations
                m_selected = false;
                // A scale of 0 is the starting value and is stored as a plain int. No range is
                // checked here.
                m_scale = 0;

                // Pipe stationing starts at the node center by default. The graphical layout is
                // also on from the start.
                m_pipeStatAtNodeCenter = true;
                m_graphicalLayout = true;

                //Sektionsinspektion
                m_showGrade = true;
                // A new section inspection document shows grade, code, remarks, timecode, picture
                // and picture name. Only the small picture, WRC colours and duplex start off.
                m_showObsCode = true;
                m_showObsremarks = true;
                m_showTimecode = true;
                // The MPEG timecode format is on by default. It only matters for output while
                // ShowTimecode is also true.
                m_timecodeMPEG = true;
                m_showPicture = true;
                m_pictureName = true;
                m_printSmallPic = false;
                // SpecialFormat starts as an empty string, not null. The setter stores any string,
                // including null, so readers cannot rely on it being non-null after a set.
                m_specialFormat = "";
                m_printWRCColour = false;
                m_duplex = false;
                // PrintOnce starts true here, as it does in every option class that has it.
                m_printOnce = true;
            }
        }

        /// <summary>
        /// Option Section-Inspection with Pictures
        /// </summary>
        public class OptionSectionInspectionPictures
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public OptionSectionInspectionPictures()
            {
                // Defaults are set only by InitializeOptions. A field added to this class needs a
                // line there, or it keeps the language default.
                InitializeOptions();
            }

            private bool m_selected;
            private int m_picturesPerPage;
            private bool m_pictureName;
            private bool m_showObsremarks;
            private bool m_printOnce;

            /// <summary>
            /// printed in this document
            /// </summary>
            public bool Selected
            {
                get { return m_selected; }
                set { m_selected = value; }
            }

            /// <summary>
            /// Number of Pictures per Page
            /// </summary>
            public int PicturesPerPage
            {
                // No range is enforced here. Whatever was set is returned as is.
                get { return m_picturesPerPage; }
                set { m_picturesPerPage = value; }
            }

            /// <summary>
            /// Show picture name
            /// </summary>
            public bool PictureName
            {
                get { return m_pictureName; }
                set { m_pictureName = value; }
            }

            /// <summary>
            /// Show observation remarks
            /// </summary>
            public bool ShowObsremarks
            {
                get { return m_showObsremarks; }
                set { m_showObsremarks = value; }
            }

            /// <summary>
            /// Print only once
            /// </summary>
            public bool PrintOnce
            {
                get { return m_printOnce; }
                set { m_printOnce = value; }
            }


            /// <summary>
            /// Initialize document options
            /// </summary>
            private void InitializeOptions()
            {
                // The section picture document starts unselected.
                m_selected = false;
                // Two pictures per page is the default. The setter stores any int unchanged,
                // including zero or a negative value.
                m_picturesPerPage = 2;
                m_pictureName = true;
                // Remarks are off by default in the picture document, while the section inspection
                // document starts with them on. The two flags are separate and set separately.
                m_showObsremarks = false;
                // This class has no PrintSeparate option, unlike the node and lateral picture
                // classes.
                m_printOnce = true;
            }
        }

        /// <summary>
        /// Option Node Inspection
        /// </summary>
        public class OptionNodeInspection
        {
            private bool m_selected;
            private bool m_portrait;
            private bool m_printSeparate;
            private bool m_printOnce;

            /// <summary>
            /// printed in this document
            /// </summary>
            public bool Selected
            {
                get { return m_selected; }
                set { m_selected = value; }
            }

            /// <summary>
            /// print in portrait mode
            /// </summary>
            public bool Portrait
            {
                get { return m_portrait; }
                set { m_portrait = value; }
            }

            /// <summary>
            /// print only once
            /// </summary>
            public bool PrintOnce
            {
                get { return m_printOnce; }
                set { m_printOnce = value; }
            }

            /// <summary>
            /// print in separate document
            /// </summary>
            public bool PrintSeparate
            {
                get { return m_printSeparate; }
                set { m_printSeparate = value; }
            }


            /// <summary>
            /// Constructor
            /// </summary>
            public OptionNodeInspection()
            {
                // The constructor sets every default through InitializeOptions. The property order
                // does not affect the starting values.
                InitializeOptions();
            }

            /// <summary>
            /// Initialize document options
            /// </summary>
            private void InitializeOptions()
            {
                // The node inspection document is not printed until Selected is set.
                m_selected = false;
                // Node inspection documents start in portrait mode.
                m_portrait = true;
                m_printOnce = true;
                // Node documents are printed together with the rest unless PrintSeparate is set.
                m_printSeparate = false;
            }
        }

        /// <summary>
        /// Option Node-Inspection with Pictures
        /// </summary>
        public class OptionNodeInspectionPictures
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public OptionNodeInspectionPictures()
            {
                // All five fields are set in InitializeOptions. Without the call, the picture
                // count would be 0 and the picture name and print-once flags would be false.
                InitializeOptions();
            }

            private bool m_selected;
            private int m_picturesPerPage;
            private bool m_pictureName;
            private bool m_printOnce;
            private bool m_printSeparate;

            /// <summary>
            /// printed in this document
            /// </summary>
            public bool Selected
            {
                get { return m_selected; }
                set { m_selected = value; }
            }

            /// <summary>
            /// Number of Pictures per Page
            /// </summary>
            public int PicturesPerPage
            {
                get { return m_picturesPerPage; }
                set { m_picturesPerPage = value; }
            }

            /// <summary>
            /// Show picture name
            /// </summary>
            public bool PictureName
            {
                get { return m_pictureName; }
                set { m_pictureName = value; }
            }

            /// <summary>
            /// print only once
            /// </summary>
            public bool PrintOnce
            {
                get { return m_printOnce; }
                set { m_printOnce = value; }
            }

            /// <summary>
            /// print in separate document
            /// </summary>
            public bool PrintSeparate
            {
                get { return m_printSeparate; }
                set { m_printSeparate = value; }
            }

            /// <summary>
            /// Initialize document options
            /// </summary>
            private void InitializeOptions()
            {
                // The node picture document starts unselected, like every other document option.
                m_selected = false;
                // The same default of two pictures per page as the section and lateral picture
                // documents. Any int is stored unchanged.
                m_picturesPerPage = 2;
                m_pictureName = true;
                m_printOnce = true;
                // Node pictures go into the shared document by default.
                m_printSeparate = false;
            }
        }

        /// <summary>
        /// Option Satellite Inspection
        /// </summary>
        public class OptionSatelliteInspection
        {
            /// <summary>
            /// This class holds its own fields and starts from the same defaults as the section
            /// inspection options. Changing one class does not change the other.
            /// </summary>
            private bool m_selected;
            private int m_scale;
            private bool m_pipeStatAtNodeCenter;
            private bool m_graphicalLayout;

            private bool m_showGrade;
            private bool m_showObsCode;
            private bool m_showObsremarks;
            private bool m_showTimecode;
            private bool m_timecodeMPEG;
            private bool m_showPicture;
            private bool m_pictureName;
            private bool m_printSmallPic;
            private string m_specialFormat;
            private bool m_printWRCColour;
            private bool m_duplex;
            private bool m_printOnce;
            private bool m_printSeparate;

            /// <summary>
            /// printed in this document
            /// </summary>
            public bool Selected
            {
                get { return m_selected; }
                set { m_selected = value; }
            }

            /// <summary>
            /// scale
            /// </summary>
            public int Scale
            {
                get { return m_scale; }
                set { m_scale = value; }
            }

            /// <summary>
            /// start pipe stationing at node center
            /// </summary>
            public bool PipeStatAtNodeCenter
            {
                get { return m_pipeStatAtNodeCenter; }
                set { m_pipeStatAtNodeCenter = value; }
            }

            /// <summary>
            /// use graphical layout
            /// </summary>
            public bool GraphicalLayout
            {
                get { return m_graphicalLayout; }
                set { m_graphicalLayout = value; }
            }
            
            /// <summary>
            /// Show grade of observation
            /// </summary>
            public bool ShowGrade
            {
                get { return m_showGrade; }
                set { m_showGrade = value; }
            }

            /// <summary>
            /// Show Code of observation
            /// </summary>
            public bool ShowObsCode
            {
                get { return m_showObsCode; }
                set { m_showObsCode = value; }
            }

            /// <summary>
            /// Show Observationremarks
            /// </summary>
            public bool ShowObsremarks
            {
                get { return m_showObsremarks; }
                set { m_showObsremarks = value; }
            }

            /// <summary>
            /// Show timecode
            /// </summary>
            public bool ShowTimecode
            {
                get { return m_showTimecode; }
                set { m_showTimecode = value; }
            }

            /// <summary>
            /// Timecode mpeg format
            /// </summary>
            public bool TimecodeMPEG
            {
                get { return m_timecodeMPEG; }
                set { m_timecodeMPEG = value; }
            }

            /// <summary>
            /// Show picture
            /// </summary>
            public bool ShowPicture
            {
                get { return m_showPicture; }
                set { m_showPicture = value; }
            }

            /// <summary>
            /// Show picture name
            /// </summary>
            public bool PictureName
            {
                get { return m_pictureName; }
                set { m_pictureName = value; }
            }

            /// <summary>
            /// Print small picture
            /// </summary>
            public bool PrintSmallPic
            {
                get { return m_printSmallPic; }
                set { m_printSmallPic = value; }
            }

            /// <summary>
            /// Camera special format CM
            /// </summary>
            public string SpecialFormat
            {
                // The string is stored and returned without a check.
                get { return m_specialFormat; }
                set { m_specialFormat = value; }
            }

            /// <summary>
            /// Print WRC Colour
            /// </summary>
            public bool PrintWRCColour
            {
                get { return m_printWRCColour; }
                set { m_printWRCColour = value; }
            }

            /// <summary>
            /// Duplex print
            /// </summary>
            public bool Duplex
            {
                get { return m_duplex; }
                set { m_duplex = value; }
            }

            /// <summary>
            /// Print only once
            /// </summary>
            public bool PrintOnce
            {
                get { return m_printOnce; }
                set { m_printOnce = value; }
            }

            /// <summary>
            /// Print in separate document
            /// </summary>
            public bool PrintSeparate
            {
                get { return m_printSeparate; }
                set { m_printSeparate = value; }
            }


            /// <summary>
            /// Constructor
            /// </summary>
            public OptionSatelliteInspection()
            {
                // The lateral inspection defaults come only from InitializeOptions. The
                // constructor must keep calling it.
                InitializeOptions();
            }

            /// <summary>
            /// Initialize document options
            /// </summary>
            private void InitializeOptions()
            {
                //options for pipe stations
                m_selected = false;
                // Scale starts at 0, matching the section inspection default.
                m_scale = 0;

                // Like the section defaults, stationing starts at the node center and the
                // graphical layout is on.
                m_pipeStatAtNodeCenter = true;
                m_graphicalLayout = true;

                //Sektionsinspektion
                m_showGrade = true;
                // The grade, code, remarks, timecode, picture and picture name flags start true,
                // the same as for sections.
                m_showObsCode = true;
                m_showObsremarks = true;
                m_showTimecode = true;
                m_timecodeMPEG = true;
                m_showPicture = true;
                m_pictureName = true;
                m_printSmallPic = false;
                // An empty string is the default, so a new instance never returns null here until
                // null is set explicitly.
                m_specialFormat = "";
                m_printWRCColour = false;
                m_duplex = false;
                m_printOnce = true;
                // This is the one default the section inspection options lack. Lateral inspections
                // print in the shared document unless it is set.
                m_printSeparate = false;
            }
        }

        /// <summary>
        /// Option Satellite-Inspection with Pictures
        /// </summary>
        public class OptionSatelliteInspectionPictures
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public OptionSatelliteInspectionPictures()
            {
                // Defaults are applied in InitializeOptions below. Without it, PicturesPerPage
                // would be 0.
                InitializeOptions();
            }

            private bool m_selected;
            private int m_picturesPerPage;
            private bool m_pictureName;
            private bool m_showObsremarks;
            private bool m_printOnce;
            private bool m_printSeparate;

            /// <summary>
            /// printed in this document
            /// </summary>
            public bool Selected
            {
                get { return m_selected; }
                set { m_selected = value; }
            }

            /// <summary>
            /// Number of Pictures per Page
            /// </summary>
            public int PicturesPerPage
            {
                get { return m_picturesPerPage; }
                set { m_picturesPerPage = value; }
            }

            /// <summary>
            /// Show picture name
            /// </summary>
            public bool PictureName
            {
                get { return m_pictureName; }
                set { m_pictureName = value; }
            }

            /// <summary>
            /// Show observation remarks
            /// </summary>
            public bool ShowObsremarks
            {
                get { return m_showObsremarks; }
                set { m_showObsremarks = value; }
            }

            /// <summary>
            /// print only once
            /// </summary>
            public bool PrintOnce
            {
                get { return m_printOnce; }
                set { m_printOnce = value; }
            }

            /// <summary>
            /// print in separate document
            /// </summary>
            public bool PrintSeparate
            {
                get { return m_printSeparate; }
                set { m_printSeparate = value; }
            }

            /// <summary>
            /// Initialize document options
            /// </summary>
            private void InitializeOptions()
            {
                // The lateral picture document starts unselected.
                m_selected = false;
                // The default is two pictures per page, and any int set later is kept unchanged.
                m_picturesPerPage = 2;
                m_pictureName = true;
                // Remarks are off by default on lateral picture pages, matching the section
                // picture default and not the lateral inspection default.
                m_showObsremarks = false;
                m_printOnce = true;
                // Lateral pictures go into the shared document unless PrintSeparate is set.
                m_printSeparate = false;
            }
        }

        /// <summary>
        /// Option Inclination
        /// </summary>
        public class OptionInclination
        {
            private bool m_selected;
            private bool m_modeVAV;
            private bool m_showInc;
            private bool m_smoothInc;

            /// <summary>
            /// printed in this document
            /// </summary>
            public bool Selected
            {
                get { return m_selected; }
                set { m_selected = value; }
            }

            /// <summary>
            /// Show VAV Arrows
            /// </summary>
            public bool ModeVAV
            {
                get { return m_modeVAV; }
                set { m_modeVAV = value; }
            }

            /// <summary>
            /// Show inclination 
            /// </summary>
            public bool ShowInc
            {
                get { return m_showInc; }
                set { m_showInc = value; }
            }

            /// <summary>
            /// Smooth inclination graph
            /// </summary>
            public bool SmoothInc
            {
                get { return m_smoothInc; }
                set { m_smoothInc = value; }
            }

            /// <summary>
            /// Constructor
            /// </summary>
            public OptionInclination()
            {
                // The constructor depends on InitializeOptions for all four flags.
                InitializeOptions();
            }

            /// <summary>
            /// Initialize document options
            /// </summary>
            private void InitializeOptions()
            {
                // Every inclination option starts off: the document is unselected, and VAV arrows,
                // the inclination curve and smoothing are disabled.
                m_selected = false;
                m_modeVAV = false;
                m_showInc = false;
                // Smoothing is a separate flag. It can be true while ShowInc is false, since
                // nothing here ties the two together.
                m_smoothInc = false;
            }
        }

        /// <summary>
        /// Option Statistics
        /// </summary>
        public class OptionStatistics
        {
            private bool m_selected;
            private bool m_groupALL;
            private bool m_groupSEC;
            private bool m_groupNOD;
            private bool m_groupLAT;

            /// <summary>
            /// printed in this document
            /// </summary>
            public bool Selected
            {
                get { return m_selected; }
                set { m_selected = value; }
            }

            /// <summary>
            /// statistics incl. lateral
            /// </summary>
            public bool GroupALL
            {
                get { return m_groupALL; }
                set { m_groupALL = value; }
            }

            /// <summary>
            /// statistics grouped by sections
            /// </summary>
            public bool GroupSEC
            {
                get { return m_groupSEC; }
                set { m_groupSEC = value; }
            }

            /// <summary>
            /// statistics grouped by nodes
            /// </summary>
            public bool GroupNOD
            {
                get { return m_groupNOD; }
                set { m_groupNOD = value; }
            }

            /// <summary>
            /// statistics grouped by laterals
            /// </summary>
            public bool GroupLAT
            {
                get { return m_groupLAT; }
                set { m_groupLAT = value; }
            }

            /// <summary>
            /// Constructor
            /// </summary>
            public OptionStatistics()
            {
                // All statistic groupings are set in InitializeOptions.
                InitializeOptions();
            }

            /// <summary>
            /// Initialize document options
            /// </summary>
            private void InitializeOptions()
            {
                // Statistics are not printed until Selected is set.
                m_selected = false;
                // All four groupings start true, so a selected statistics document includes the
                // overall group and the section, node and lateral groups by default.
                m_groupALL = true;
                m_groupSEC = true;
                m_groupNOD = true;
                // The flags are independent. Nothing here prevents all four from being false at
                // once.
                m_groupLAT = true;
            }
        }

    }
}
