/*
 * Builds a Japanese-style section inspection report that draws joints, main pipe and laterals as
 * three parallel strips of observation columns, using report DOM objects. PrepareDataSet loads the
 * observations, splits them by OBS_Char1 into joint, main and lateral tables, links them in a
 * DataSet, counts joints, defected pipes and laterals, and orders the end nodes by inspection
 * direction. DrawDynamicItems groups the observations per pipe, pads the three groups of each pipe
 * to the same length, splits them into one column per observation, pages the columns and draws
 * them. The three split lists must stay index-aligned, because printing reads main and lateral by
 * column index and joint by column index plus one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using ZedGraph;
using CoreLib = TORLATIX.Core.CoreLib;

namespace TORLATIX.ValvaRia.Reporting
{
    public class JAPSectionInspection : SectionInspectionReport
    {
        #region members / properties
        /// <summary>
        /// Joint observations, those with OBS_Char1 "J"; bound through the SECTIONHEADER2SECOBSJ
        /// relation and later grouped per joint.
        /// </summary>
        DataTable m_tblObservationsJoint;
        DataTable m_tblObservationsMain;                    // observations for main pipe
        DataTable m_tblObservationsLateral;                 // observations for lateral
        /// <summary>
        /// All observations without a filter; the combined-inspection path groups from this table
        /// instead of the three split tables.
        /// </summary>
        DataTable m_tblObservationsALL;

        /// <summary>
        /// Section length in metres taken from the header row; used as the fallback printed pipe
        /// length.
        /// </summary>
        decimal m_sectionLength;

        /// <summary>
        /// Observation lists built from the three tables at the start of DrawDynamicItems and
        /// handed to PrintObservation_Japan for each strip.
        /// </summary>
        List<SectionInspectionReport.ReportObservation> m_observationListJoint;
        List<SectionInspectionReport.ReportObservation> m_observationListMain;
        List<SectionInspectionReport.ReportObservation> m_observationListLateral;

        protected int m_noOfJoints;                         // number of joints = pipes -1
        /// <summary>
        /// Filled from the count of distinct Q3 values among observations tagged "M".
        /// </summary>
        int m_noOfDefectedPipes;                            // number of defected pipes
        int m_noOfLaterals;                                 // number of laterals

        /// <summary>
        /// Per-pipe groups before splitting. Main and lateral hold m_noOfJoints + 1 entries, and
        /// joint holds one more, so joint index pipe + 1 is always valid in CalculateTotalPipe.
        /// </summary>
        List<PipeStructure> m_pipeListJoint;
        List<PipeStructure> m_pipeListMain;
        List<PipeStructure> m_pipeListLateral;
        /// <summary>
        /// One entry per printed column: one per observation, or a single empty entry for a pipe
        /// without observations. Main and lateral are read at column i and joint at column i + 1.
        /// </summary>
        List<PipeStructure> m_splitPipeListJoint;
        List<PipeStructure> m_splitPipeListMain;
        List<PipeStructure> m_splitPipeListLateral;

        /// <summary>
        /// Width of one observation column in report units. SetPrintingVariables sets it together
        /// with the number of columns per page.
        /// </summary>
        protected int m_obsColumnWidth;
        /// <summary>
        /// Drawing geometry of the pipe strip in report units; the pipe and node boxes are
        /// vertically centred inside the area that starts at m_pipeAreaStartY.
        /// </summary>
        int m_pipeHeight;
        int m_nodeWidth;
        int m_nodeHeight;
        int m_pipeAreaStartY;
        int m_pipeAreaHeight;

        /// <summary>
        /// Column count for each page. Every entry except the last equals m_noOfObsOnPage1, and the
        /// list holds at least one entry.
        /// </summary>
        List<int> m_pageList;
        #endregion

        #region constructor
        /// <summary>
        /// This is constructor JAPSectionInspection
        /// </summary>
        /// <param name="reportFile">report file path</param>
        /// <param name="objectAndInspection">
        /// </param>
        public JAPSectionInspection(string reportFile, ReportObjectAndInspection objectAndInspection)
            : base(reportFile, objectAndInspection)
        {
            // Clears an inherited flag for C observations of combined inspections before any data
            // is prepared.
            m_insertCombinedInspection_C_Observations = false;
        }
        #endregion

        #region data preparation
        /// <summary>
        /// Filling dataset for report (data tables, data table relations)
        /// </summary>
        protected override void PrepareDataSet()
        {
            // The header query must return at least one row, because Rows[0] is read right after
            // it.
            m_tblSectionInspection = GetSectionInspectionTable(m_LLDataBindingDataMember, MainObjectType.Section, m_objectAndInspection);

            // pipe length from section header (m)
            m_sectionLength = CoreLib.DataField(m_tblSectionInspection.Rows[0]["OBJ_Length"] as decimal?);

            // The array is passed by ref to each GetObservationsAndPictures call and read after
            // them for lateral ids and counts, so those calls are expected to fill it.
            SECOBS[] secObsListAll = null;
            var inspId = m_objectAndInspection.SectionInspectionID;
            m_tblObservationsALL = GetObservationsAndPictures("ObservationsALL", m_tblSectionInspection, inspId, ref secObsListAll, null);

            m_tblObservationsJoint = GetObservationsAndPictures("ObservationsJ", m_tblSectionInspection, inspId, ref secObsListAll, obs => obs.OBS_Char1 == "J");
            // An observation with a null OBS_Char1 counts as main, so untagged observations land
            // on the main strip.
            m_tblObservationsMain = GetObservationsAndPictures("ObservationsM", m_tblSectionInspection, inspId, ref secObsListAll, obs => obs.OBS_Char1 == "M" || obs.OBS_Char1 == null);
            m_tblObservationsLateral = GetObservationsAndPictures("ObservationsL", m_tblSectionInspection, inspId, ref secObsListAll, obs => obs.OBS_Char1 == "L");

            // right laterals
            var rightLatIds = secObsListAll.Where(x => (x.OBS_OpCode != null) && x.OBS_OpCode.StartsWith("LR") && (x.OBS_LateralSection_REF != null)).Select(x => x.OBS_LateralSection_REF);
            // Loads the referenced SECTION rows into a table named "RightLaterals", which becomes
            // the child side of SECOBS2RIGHTLAT.
            DataTable tblRightLaterals = m_printSettings.ProjectDatabase.Entity.SECTION.Where(x => rightLatIds.Contains(x.OBJ_PK)).CopyEntityObjectToDataTable("RightLaterals");

            // left laterals
            var leftLatIds = secObsListAll.Where(x => (x.OBS_OpCode != null) && x.OBS_OpCode.StartsWith("LL") && (x.OBS_LateralSection_REF != null)).Select(x => x.OBS_LateralSection_REF);
            DataTable tblLeftLaterals = m_printSettings.ProjectDatabase.Entity.SECTION.Where(x => leftLatIds.Contains(x.OBJ_PK)).CopyEntityObjectToDataTable("LeftLaterals");

            // database relations
            m_dataset = new DataSet();
            // DataRelationCollection.Add requires both tables to belong to the DataSet, so every
            // table is added before any relation.
            m_dataset.Tables.Add(m_tblSectionInspection);
            m_dataset.Tables.Add(m_tblObservationsJoint);
            m_dataset.Tables.Add(m_tblObservationsMain);
            m_dataset.Tables.Add(m_tblObservationsLateral);
            m_dataset.Tables.Add(m_tblObservationsALL);
            m_dataset.Tables.Add(tblRightLaterals);
            m_dataset.Tables.Add(tblLeftLaterals);

            // Passing false creates no constraints, so duplicate or unmatched key values in the
            // observation tables do not throw while the relations are added.
            m_dataset.Relations.Add(new DataRelation("SECTIONHEADER2SECOBSJ", m_tblSectionInspection.Columns["INS_PK"], m_tblObservationsJoint.Columns["OBS_Inspection_FK"], false));
            m_dataset.Relations.Add(new DataRelation("SECTIONHEADER2SECOBSM", m_tblSectionInspection.Columns["INS_PK"], m_tblObservationsMain.Columns["OBS_Inspection_FK"], false));
            m_dataset.Relations.Add(new DataRelation("SECTIONHEADER2SECOBSL", m_tblSectionInspection.Columns["INS_PK"], m_tblObservationsLateral.Columns["OBS_Inspection_FK"], false));
            m_dataset.Relations.Add(new DataRelation("SECTIONHEADER2SECOBSALL", m_tblSectionInspection.Columns["INS_PK"], m_tblObservationsALL.Columns["OBS_Inspection_FK"], false));

            // Left and right relations start from the same lateral observation column; a row finds
            // children only in whichever table holds its referenced section.
            m_dataset.Relations.Add(new DataRelation("SECOBS2RIGHTLAT", m_tblObservationsLateral.Columns["OBS_LateralSection_REF"], tblRightLaterals.Columns["OBJ_PK"], false));
            m_dataset.Relations.Add(new DataRelation("SECOBS2LEFTLAT", m_tblObservationsLateral.Columns["OBS_LateralSection_REF"], tblLeftLaterals.Columns["OBJ_PK"], false));

            m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.SectionInspectionTemplatePK);

            // The counts come from the full observation array. m_noOfJoints must be set here,
            // because FillJointCollection and CalculateTotalPipe size their loops from it later.
            m_noOfJoints = GetNumberOfJoints(secObsListAll);
            m_noOfDefectedPipes = GetNumberOfDefectedPipes(secObsListAll);
            m_noOfLaterals = GetNumberOfLaterals(secObsListAll);

            m_section = GetSection();
            // Guid.Empty marks a missing node, so no lookup is made and the node stays null.
            NODE nodeFrom = m_section.FromNodeREF == Guid.Empty ? null : PrintingQueriesHelper.GetNodeByPK(m_section.FromNodeREF, m_printSettings);
            NODE nodeTo = m_section.ToNodeREF == Guid.Empty ? null : PrintingQueriesHelper.GetNodeByPK(m_section.ToNodeREF, m_printSettings);
            int flowDir = m_section.FlowDir;
            int? inspectionDir = m_objectAndInspection.m_sectionInspection.INS_InspectionDir;
            // flowDir is an int and inspectionDir an int?, so a null inspection direction compares
            // unequal and also swaps the nodes. Example: flowDir 1 and inspectionDir null gives
            // from = the section's to-node.
            if (flowDir != inspectionDir)
            {
                // inspection direction differs from flow direction: nodes are swapped
                m_objectAndInspection.m_nodeFrom = nodeTo;
                m_objectAndInspection.m_nodeTo = nodeFrom;
            }
            else
            {
                m_objectAndInspection.m_nodeFrom = nodeFrom;
                m_objectAndInspection.m_nodeTo = nodeTo;
            }
        }
        #endregion

        #region printing settings
        protected override void SetPrintingVariables()
        {
            // Horizontal text needs wide columns: 8 × 24500 = 196000 units, compared with 20 ×
            // 10000 = 200000 in vertical mode. From startX 32500 plus node width 14000, either
            // layout stays inside the 262500 width used by PrintPipeGraphic.
            if (m_printSettings.OptSectionInspection.PrintTextHorizontally)
            {
                m_noOfObsOnPage1 = 8;
                m_obsColumnWidth = 24500;
            }
            else
            {
                m_noOfObsOnPage1 = 20;
                m_obsColumnWidth = 10000;
            }
            // Worked geometry: pipe top = 29000 + (42000 − 10000) / 2 = 45000 and node top = 29000
            // + (42000 − 14000) / 2 = 43000, so the node overhangs the pipe by 2000 above and
            // below.
            m_pipeHeight = 10000;
            m_nodeWidth = 14000;
            m_nodeHeight = 14000;
            m_pipeAreaStartY = 29000;
            m_pipeAreaHeight = 42000;
        }
        #endregion

        #region print methods
        /// <summary>
        /// Places one observation's text inside its column box with a 500-unit margin on each side,
        /// either as one horizontal paragraph or as vertical columns of six characters.
        /// </summary>
        private void PrintReconstructedObservation(combit.Reporting.Dom.ProjectList projList, int layerId, int posLeft, int posTop, int iWidth, int iHeight, string obsText, string sColor = "LL.Color.Black")
        {
            combit.Reporting.Dom.CollectionObjectBases oObjects = projList.Objects;
            // Spaces are removed before counting. lineCount is the ceiling of length / 6 and at
            // least 1. Example: 10 characters in a 10000-wide column give 2 lines, each (10000 −
            // 1000) / 2 = 4500 wide.
            obsText = obsText.Replace(" ", "");
            int cWidth = 6;
            int lineCount = obsText.Length / cWidth + (obsText.Length % cWidth != 0 ? 1 : 0);
            if (lineCount == 0)
                lineCount = 1;
            // Only the vertical layout uses linesWidth; the horizontal layout gets the full inner
            // width iWidth − 1000 instead.
            int linesWidth = (iWidth - 1000) / lineCount;
            posLeft += 500;
            posTop += 500;
            int linesHeight = iHeight;

            if (m_printSettings.OptSectionInspection.PrintTextHorizontally)
            {
                PrintObservationTextHorizontally(layerId, posLeft, posTop, obsText, sColor, oObjects, iWidth - 1000, linesHeight);
            }
            else
            {
                PrintObservationTextVertically(layerId, posLeft, posTop, obsText, sColor, lineCount, cWidth, oObjects, linesWidth, linesHeight);
            }
        }

        /// <summary>
        /// Each "line" is a narrow text box placed left to right, and each character becomes its
        /// own paragraph, so the characters stack top to bottom. The text is consumed six
        /// characters at a time, so the last box takes the remainder. Example: 10 characters give
        /// boxes of 6 and 4.
        /// </summary>
        private void PrintObservationTextVertically(int layerId, int posLeft, int posTop, string obsText, string sColor, int noOfLines, int noOfCharacterPerLine, combit.Reporting.Dom.CollectionObjectBases oObjects, int lineWidth, int lineHeight)
        {
            for (int lineCount = 0; lineCount < noOfLines; lineCount++)
            {
                int count = Math.Min(obsText.Length, noOfCharacterPerLine);
                var oRec = new combit.Reporting.Dom.ObjectText(oObjects);
                oRec.Position.Set(posLeft + lineCount * lineWidth, posTop, lineWidth, lineHeight);
                oRec.LayerId = layerId;
                for (int i = 0; i < count; i++)
                {
                    PlacedParagraph(obsText.Substring(i, 1), oRec, sColor);
                }
                obsText = obsText.Substring(count);
            }
        }

        /// <summary>
        /// The whole string goes into a single paragraph of a single box and wraps there.
        /// </summary>
        private void PrintObservationTextHorizontally(int layerId, int posLeft, int posTop, string obsText, string sColor, combit.Reporting.Dom.CollectionObjectBases oObjects, int lineWidth, int lineHeight)
        {
            var oRec = new combit.Reporting.Dom.ObjectText(oObjects);
            oRec.Position.Set(posLeft, posTop, lineWidth, lineHeight);
            oRec.LayerId = layerId;
            PlacedParagraph(obsText, oRec, sColor);
        }

        /// <summary>
        /// Returns the end of pipe (usually last observation node from M table, or M pipe length when there is no MPE/MPB codes)
        /// </summary>
        /// <returns></returns>
        protected override decimal GetPipeLengthToPrint()
        {
            // Sets the inherited end and abandoned indexes as a side effect. The loop stops at the
            // first main row whose flags contain AbandonedType. m_endObsIndex ends on that row, or
            // on the last row if there is none, and terminateIndex is that row's index or
            // rowCount.
            m_endObsIndex = 0;
            m_abandonedIndex = -1;  // will be set in case of MPF/MPA/MPC ("abandoned" inspections)
            decimal pipeLength = m_sectionLength;

            // Without main observations, the section length is returned and both indexes keep
            // their reset values.
            if (m_tblObservationsMain.Rows.Count == 0)
                return pipeLength;

            int rowCount = m_tblObservationsMain.Rows.Count;
            decimal dFirstPos = Convert.ToDecimal(m_tblObservationsMain.Rows[0]["OBS_Distance"]);

            int i = 0;
            for (; i < rowCount; i++)
            {
                if ((Convert.ToInt64(m_tblObservationsMain.Rows[i]["OBS_CodeTypeFlags"]) & (long)TORLATIX.ValvaRia.Standards.CodeTypeFlag.AbandonedType) == (long)TORLATIX.ValvaRia.Standards.CodeTypeFlag.AbandonedType)
                {
                    m_endObsIndex = i;
                    m_abandonedIndex = i;
                    break;
                }
                m_endObsIndex = i;
            }
            int terminateIndex = i;

            // A negative first distance switches to the branch below. There, an abandoned row past
            // index 0 gives its distance. With more than one row before any termination and no
            // abandonment, the first "PE" opcode (case-insensitive) gives the length; if none
            // exists, the section length stays.
            if (dFirstPos < 0)
            {
                if (m_abandonedIndex > 0)
                    pipeLength = Convert.ToDecimal(m_tblObservationsMain.Rows[m_endObsIndex]["OBS_Distance"]);
                if (terminateIndex > 1)
                {
                    if (m_abandonedIndex < 0)
                    {
                        for (int j = 0; j < rowCount; j++)
                        {
                            if (m_tblObservationsMain.Rows[j]["OBS_OpCode"].ToString().Equals("PE", StringComparison.InvariantCultureIgnoreCase))
                            {
                                pipeLength = Convert.ToDecimal(m_tblObservationsMain.Rows[j]["OBS_Distance"]);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Reached when terminateIndex is 0 or 1, which covers abandonment at row 0 or
                    // 1 and a table of one row. Example: abandonment at row 1 first sets its
                    // distance above, and this line then restores the section length.
                    m_endObsIndex = 0;
                    pipeLength = m_sectionLength;
                }
            }
            else
            {
                // Example: section 30.0, no abandonment, last distance 28.5 gives 30.0.
                // Abandonment at row 3 with distance 12.4 gives max(12.4, 0) = 12.4. Abandonment
                // at row 0 keeps the section length in the max, because only an index above 0
                // counts.
                pipeLength = Math.Max(Convert.ToDecimal(m_tblObservationsMain.Rows[m_endObsIndex]["OBS_Distance"]), m_abandonedIndex > 0 ? 0 : m_sectionLength);
            }
            return pipeLength;
        }

        /// <summary>
        /// Appends each matching observation to the pipe and increments its count, after copying
        /// its PI1 media records into the observation's PictureList. The observation objects are
        /// shared with the caller's list, so an observation should match only one call, or its
        /// pictures are added again.
        /// </summary>
        protected void UpdatePipeStructureObservationList(PipeStructure pipe, List<SectionInspectionReport.ReportObservation> obsList, Func<SectionInspectionReport.ReportObservation, bool> wherePredicate)
        {
            var predObs = obsList.Where(wherePredicate);
            foreach (var obs in predObs)
            {
                var pictures = PrintingQueriesHelper.GetMediaFilesForObservation(obs.ID, m_printSettings).Where(p => p.OMM_Type == "PI1");
                foreach (var pic in pictures)
                {
                    SectionInspectionReport.ReportPicture picture = new SectionInspectionReport.ReportPicture();
                    picture.FileName = pic.OMM_FileName;
                    picture.ObsDistance = obs.Distance;
                    picture.ObsText = obs.ObsText;
                    picture.ObsTimecode = obs.MPEGCounter;
                    picture.FileNo = pic.OMM_Key;
                    obs.PictureList.Add(picture);
                }
                pipe.ObservationList.Add(obs);
                pipe.NoOfObsPerPipe += 1;
            }
        }

        /// <summary>
        /// Sorting by distance first keeps each pipe's observations in distance order, since the
        /// per-pipe predicates preserve order.
        /// </summary>
        protected virtual List<PipeStructure> FillJointCollection(DataTable obsTable, string obsType = "M")
        {
            var allObsForDataTable = obsTable.AsEnumerable().Select(r => new SectionInspectionReport.ReportObservation(r)).OrderBy(d => d.Distance).ToList();

            List<PipeStructure> pipeList = new List<PipeStructure>();
            PipeStructure newPipe;

            bool isJoint = obsType.Equals("J");

            for (int pipeCnt = 0; pipeCnt < (m_noOfJoints + 1); pipeCnt++)
            {
                // For pipe index n the joint key is "J{n}" and the pipe key is "J{n}-{n+1}".
                // Example: n = 2 gives "J2" and "J2-3".
                var Q3ValueJoint = $"J{pipeCnt}";
                var Q3ValuePipe = $"{Q3ValueJoint}-{pipeCnt + 1}";
                newPipe = new PipeStructure();

                // Joint entries are numbered from 0 and pipe entries from 1, so joint n sits at
                // the start of pipe n + 1.
                newPipe.PipeNumber = isJoint ? pipeCnt : (pipeCnt + 1);
                newPipe.Q3Value = isJoint ? Q3ValueJoint : Q3ValuePipe;

                // Main and lateral groups also take observations keyed to the starting joint,
                // placed before the pipe-keyed ones. The joint group takes only the joint key.
                UpdatePipeStructureObservationList(newPipe, allObsForDataTable, (r_obs => r_obs.Q3Value == Q3ValueJoint));
                if (!isJoint)
                {
                    UpdatePipeStructureObservationList(newPipe, allObsForDataTable, (r_obs => r_obs.Q3Value == Q3ValuePipe));
                }

                pipeList.Add(newPipe);
            }

            // Adds an empty closing joint after the last pipe. The joint list then has
            // m_noOfJoints + 2 entries; example: 2 joints give J0..J3.
            if (isJoint)
            {
                newPipe = new PipeStructure();
                newPipe.PipeNumber = m_noOfJoints + 1;
                newPipe.Q3Value = $"J{m_noOfJoints + 1}";
                pipeList.Add(newPipe);
            }

            return pipeList;
        }

        /// <summary>
        /// Turns each pipe group into one entry per observation. A pipe without observations gets
        /// one empty entry. The last entry created for a pipe carries the division-line and
        /// pipe-number flags that mark the pipe boundary when printing.
        /// </summary>
        private List<PipeStructure> SplitPipeCollection(List<PipeStructure> pipeList, string obsType = "M")
        {
            List<PipeStructure> printPipeList = new List<PipeStructure>();

            foreach (PipeStructure pipe in pipeList)
            {
                PipeStructure newPipe = null;
                if (pipe.ObservationList.Count == 0)
                {
                    newPipe = new PipeStructure();
                    newPipe.PipeNumber = pipe.PipeNumber;
                    newPipe.Q3Value = pipe.Q3Value;
                    printPipeList.Add(newPipe);
                }
                foreach (var obs in pipe.ObservationList)
                {
                    newPipe = new PipeStructure();
                    newPipe.PipeNumber = pipe.PipeNumber;
                    newPipe.Q3Value = pipe.Q3Value;

                    newPipe.NoOfObsPerPipe = 1;
                    newPipe.ObservationList.Add(obs);

                    newPipe.DefectSymbol = GetSymbolByOpcode(obs);
                    newPipe.O1Value = obs.O1Value;
                    string opCode = obs.OpCode;
                    // Only opcodes starting "LL" or "LR" set the lateral side; anything else
                    // leaves TypeSymbol empty, which PrintObservationSymbol draws above the pipe.
                    if (opCode.Length >= 2)
                    {
                        if (opCode.StartsWith("LL"))
                            newPipe.TypeSymbol = "LL";
                        else if (opCode.StartsWith("LR"))
                            newPipe.TypeSymbol = "LR";
                    }

                    // A lateral reference pulls the lateral's key and ground distance from its
                    // section. The distance uses two decimals with the invariant culture. The
                    // section type is written back onto the shared observation.
                    if (obs.LateralSectionRef != Guid.Empty)
                    {
                        var lSection = m_printSettings.ProjectDatabase.FindSectionByPK(obs.LateralSectionRef);
                        newPipe.PipeName = lSection.Data.OBJ_Key;
                        newPipe.GroundPosition = string.Format(CultureInfo.InvariantCulture, "{0:F2}", lSection.Data.OBJ_GroundDistance);
                        obs.SectionType = lSection.Data.OBJ_SectionType;
                    }
                    printPipeList.Add(newPipe);
                }
                // newPipe is the last entry just added for this pipe, whether it is the empty
                // placeholder or the final observation.
                newPipe.WithDivisionLine = true;
                newPipe.WithPipeNumber = true;
            }

            return printPipeList;
        }

        /// <summary>
        /// Pads, for every pipe, the main group, the lateral group and the joint at the pipe's far
        /// end (joint index + 1) to the largest of their three counts. After splitting, all three
        /// strips then yield the same number of columns and stay aligned.
        /// </summary>
        private void CalculateTotalPipe()
        {
            int noOfPipes = m_noOfJoints + 1;
            var fillerObs = new SectionInspectionReport.ReportObservation();
            var FillPipeFillerObs = new Action<PipeStructure, int, /*is at end of list*/ bool>(
                (pipe, obsCount, atEnd) =>
                {
                    var obsList = pipe.ObservationList;
                    // Main and lateral fillers go after the real observations, and joint fillers
                    // go before them, so joint observations end in the pipe's right-hand columns
                    // next to the closing joint. Example: counts 3, 1, 2 give 2 fillers after the
                    // lateral and 1 before the joint.
                    obsList.InsertRange(atEnd ? obsList.Count : 0, Enumerable.Repeat(fillerObs, obsCount - obsList.Count));
                    pipe.NoOfObsPerPipe = obsCount;
                });
            for (int pipeCnt = 0; pipeCnt < noOfPipes; pipeCnt++)
            {
                PipeStructure pipeM = m_pipeListMain[pipeCnt];
                PipeStructure pipeLat = m_pipeListLateral[pipeCnt];
                PipeStructure pipeJ = m_pipeListJoint[pipeCnt + 1];

                int maxCount = Math.Max(pipeM.ObservationList.Count, pipeLat.ObservationList.Count);
                maxCount = Math.Max(maxCount, pipeJ.ObservationList.Count);

                // Pipes empty in all three groups are left alone, because SplitPipeCollection
                // already gives each of them one placeholder column in every strip.
                if (maxCount != 0)
                {
                    FillPipeFillerObs(pipeM, maxCount, true);
                    FillPipeFillerObs(pipeLat, maxCount, true);
                    FillPipeFillerObs(pipeJ, maxCount, false);
                }
            }
        }

        /// <summary>
        /// Chunks the main column count into pages of m_noOfObsOnPage1. Example: 45 columns at 20
        /// per page give [20, 20, 5]. The do-while yields [0] for no columns, so one page is still
        /// produced.
        /// </summary>
        private List<int> FillPageCollection()
        {
            List<int> pageList = new List<int>();

            int remeain_obs = m_splitPipeListMain.Count;

            do
            {
                int currentNoOfObjOnCurrentPage = Math.Min(remeain_obs, m_noOfObsOnPage1);

                pageList.Add(currentNoOfObjOnCurrentPage);
                remeain_obs -= currentNoOfObjOnCurrentPage;
            } while (remeain_obs > 0);

            return pageList;
        }

        /// <summary>
        /// Draws one column of one strip. It shows the pipe number or the lateral material row at
        /// the top, then picture numbers, observation text, type letter and distance. The ref
        /// arguments carry state between calls, so one pipe number can be centred across all
        /// columns of its pipe.
        /// </summary>
        protected virtual void PrintObservation_Japan(string obsType, combit.Reporting.Dom.ProjectList projList, int startX, int startY, int layerId, int pageIdx, int obsOnPageIdx, List<SectionInspectionReport.ReportObservation> observationList, List<PipeStructure> splitPipeList, ref int pipeWidthInBlocks, ref int pipeNumberStartPos)
        {
            combit.Reporting.Dom.CollectionObjectBases oObjects = projList.Objects;

            bool isJoint = (obsType == "J");
            bool isMain = (obsType == "M");
            bool isLateral = (obsType == "L");

            // Page 0's layer gets the left border line of the strip once; every column then adds
            // its own right-hand line.
            if ((pageIdx == 0) && (obsOnPageIdx == 0))
            {
                // only once (for FIRST observation). rest of observations will use same lines
                DivisionLine(startX, startY, layerId, oObjects);
            }

            // Converts the page and column position into an index into the split list. Example:
            // page index 1, column 3, 20 per page gives 23 for main and lateral and 24 for joint.
            // The joint offset assumes joint entry 0 splits to exactly one column.
            int objIndex = obsOnPageIdx + pageIdx * m_noOfObsOnPage1 + (isJoint ? 1 : 0);
            if (isJoint && (objIndex >= splitPipeList.Count))
                return;

            // An empty placeholder shows just its number (joint and main strips) and a right-hand
            // line. The closing joint entry at the end of the list gets neither.
            if (splitPipeList[objIndex].ObservationList.Count == 0)
            {
                if (!isJoint || objIndex < (splitPipeList.Count - 1))
                {
                    if (isJoint || isMain)
                        PlacedText(splitPipeList[objIndex].PipeNumber.ToString(), startX + obsOnPageIdx * m_obsColumnWidth, startY, m_obsColumnWidth, 3000, layerId, oObjects, null, null);
                    DivisionLine(startX + (obsOnPageIdx + 1) * m_obsColumnWidth, startY, layerId, oObjects);
                }
                return;
            }

            var firstObs = splitPipeList[objIndex].ObservationList[0];
            if (isLateral)
            {
                Lateral_MaterialDiameter(firstObs.LateralSectionRef, startX + obsOnPageIdx * m_obsColumnWidth, startY, m_obsColumnWidth, 3000, layerId, oObjects);
            }
            else if (splitPipeList[objIndex].WithPipeNumber)
            {
                // Columns without WithPipeNumber record the start x of the pipe and count the
                // columns. The pipe's last column prints the number across all of them and resets
                // the state. Example: three columns give text width 3 × m_obsColumnWidth starting
                // at the first column's x.
                if (!isJoint || objIndex < (splitPipeList.Count - 1))
                { 
                    // Zero marks that no span is open; no real column can start at x 0, since
                    // startX is positive.
                    int startPosForPipeNumbers = (pipeNumberStartPos == 0 ? (startX + obsOnPageIdx * m_obsColumnWidth) : pipeNumberStartPos);
                    int noOfBlocksForPipeDistance = (pipeNumberStartPos == 0 ? 1 : (pipeWidthInBlocks + 1));
                    PlacedText(splitPipeList[objIndex].PipeNumber.ToString(), startPosForPipeNumbers, startY, noOfBlocksForPipeDistance * m_obsColumnWidth, 3000, layerId, oObjects, null, null);
                    pipeNumberStartPos = 0;
                    pipeWidthInBlocks = 0;
                }
            }
            else
            {
                if (pipeNumberStartPos == 0)
                    pipeNumberStartPos = startX + obsOnPageIdx * m_obsColumnWidth;
                pipeWidthInBlocks++;
            }

            // Only observations with a nonzero Counter print text; the top row and the division
            // line are still handled.
            if (firstObs.Counter != 0)
            {
                string sColor = "LL.Color.Black";
                string opCode = firstObs.OpCode;
                string sOpCodeType = "";
                // The fourth opcode character picks the colour: A red, B blue, C green, anything
                // else black. Opcodes shorter than four characters stay black with an empty type
                // letter.
                if (opCode.Length >= 4)
                {
                    sOpCodeType = opCode.Substring(3, 1);
                    switch (sOpCodeType.ToUpperInvariant())
                    {
                        case "A":
                            sColor = "LL.Color.Red";
                            break;
                        case "B":
                            sColor = "LL.Color.Blue";
                            break;
                        case "C":
                            sColor = "LL.Color.Green";
                            break;
                    }
                }

                // Worked heights: pipe-number row 3000 + pictures 3000 + text 17000 + type 3000 +
                // distance 5000 = 31000. This equals the division-line height and the strip offset
                // used in PrintObservationBlock.
                var objPosY = startY + 3000;

                var pictures = firstObs.PictureList.Select(p => p.FileNo);
                PlacedText(string.Join(", ", pictures), startX + obsOnPageIdx * m_obsColumnWidth, objPosY, m_obsColumnWidth, 3000, layerId, oObjects);
                objPosY += 3000;

                PrintReconstructedObservation(projList, layerId, startX + obsOnPageIdx * m_obsColumnWidth, objPosY, m_obsColumnWidth, 17000, firstObs.ObsText, sColor);
                objPosY += 17000;

                PlacedText(sOpCodeType, startX + obsOnPageIdx * m_obsColumnWidth, objPosY, m_obsColumnWidth, 3000, layerId, oObjects, sColor);
                objPosY += 3000;

                // The distance uses two decimals with group separators in the report's culture.
                string sDistance = firstObs.Distance.ToString("N2", m_cultureInfo);
                PlacedText(sDistance, startX + obsOnPageIdx * m_obsColumnWidth, objPosY, m_obsColumnWidth, 5000, layerId, oObjects);
            }
            if (splitPipeList[objIndex].WithDivisionLine)
                DivisionLine(startX + (obsOnPageIdx + 1) * m_obsColumnWidth, startY, layerId, oObjects);
        }

        /// <summary>
        /// Prints the lateral section's material followed by its first size with no decimals.
        /// Example: size 150.4 gives "150" appended to the material. Nothing is printed for an
        /// empty reference or a section that fails IsValid.
        /// </summary>
        protected void Lateral_MaterialDiameter(Guid lateralSectionRef, int x, int y, int w, int h, int layerId, combit.Reporting.Dom.CollectionObjectBases oObjects)
        {
            if (lateralSectionRef == Guid.Empty)
                return;
            var lateralSection = m_printSettings.ProjectDatabase.FindSectionByPK(lateralSectionRef);
            if (!lateralSection.IsValid())
                return;
            string lateralMaterial = CoreLib.DataField(lateralSection.Data.OBJ_Material);
            decimal? lateralSize1DataField = lateralSection.Data.OBJ_Size1;
            string lateralSize1 = lateralSize1DataField == null ? "" : ((decimal)lateralSize1DataField).ToString("F0", m_cultureInfo);
            PlacedText(lateralMaterial + lateralSize1, x, y, w, h, layerId, oObjects, null, "2");
        }

        /// <summary>
        /// A zero-width vertical line as tall as one strip (31000).
        /// </summary>
        protected void DivisionLine(int startX, int startY, int layerId, combit.Reporting.Dom.CollectionObjectBases oObjects)
        {
            var oLine = new combit.Reporting.Dom.ObjectLine(oObjects);
            oLine.Position.Set(startX, startY, 0, 31000);
            oLine.Width = "0.2";
            oLine.LayerId = layerId;
        }

        /// <summary>
        /// Creates a text box at the given rectangle on the given layer and gives it a single
        /// paragraph.
        /// </summary>
        protected void PlacedText(string text, int startX, int startY, int width, int height, int layerId, combit.Reporting.Dom.CollectionObjectBases oObjects, string sColor = null, string sWrappingLine = null)
        {
            var oText = new combit.Reporting.Dom.ObjectText(oObjects);
            oText.Position.Set(startX, startY, width, height);
            oText.LayerId = layerId;
            PlacedParagraph(text, oText, sColor, sWrappingLine);
        }

        protected void PlacedParagraph(string text, combit.Reporting.Dom.ObjectText oText, string sColor = null, string sWrappingLine = null, string fontSize = "8")
        {
            var oPara = new combit.Reporting.Dom.Paragraph(oText.Paragraphs);
            // The text is wrapped in double quotes, so the paragraph contents are read as a string
            // literal.
            oPara.Contents = "\"" + text + "\"";
            oPara.Font.FaceName = "\"MS Mincho\"";
            oPara.Font.Size = fontSize;
            oPara.Alignment = "1";
            if (sColor != null)
                oPara.Font.Color = sColor;
            if (sWrappingLine != null)
                oPara.Wrapping.Line = sWrappingLine;
        }

        /// <summary>
        /// Creates one layer per page and fills it with the three strips, the pipe graphic and the
        /// symbols. Each strip keeps its own pipe-number span state across all pages.
        /// </summary>
        private void PrintObservationBlock(combit.Reporting.Dom.ProjectList projList, int startX, int startYAreaM)
        {
            int pipeWidthInBlocksMain = 0;
            int pipeWidthInBlocksLateral = 0;
            int pipeWidthInBlocksJoint = 0;
            // 31000 is one strip height, so the joint strip sits directly above the main strip and
            // the lateral strip directly below it.
            int j_ObsOffset = 31000;
            int pipeNumberStartPosMain = 0;
            int pipeNumberStartPosLateral = 0;
            int pipeNumberStartPosJoint = 0;

            // Forces the report to produce at least as many pages as the column pages computed
            // here.
            projList.ProjectParameters["LL.MinPageCount"].Contents = "\"" + m_pageList.Count + "\"";

            int startObsPosX = startX + m_nodeWidth;
            // Joint columns are shifted half a column right, so each joint column sits over the
            // boundary between two main columns.
            int startObsJointPosX = startObsPosX + m_obsColumnWidth / 2;

            for (int pageCounter = 0; pageCounter < m_pageList.Count; pageCounter++)
            {
                var oLay = new combit.Reporting.Dom.Layer(projList.Layers);
                oLay.Name = "Layer" + (pageCounter + 1);
                // The layer condition ties everything drawn on this layer to one page number.
                oLay.Condition = "Page() = " + (pageCounter + 1);
                var layerId = Convert.ToInt32(oLay.LayerId);

                for (int obsOnPageCounter = 0; obsOnPageCounter < m_pageList[pageCounter]; obsOnPageCounter++)
                {
                    // The three strips are drawn column by column in the same order, so every page
                    // shows matching joint, main and lateral columns.
                    PrintObservation_Japan("J", projList, startObsJointPosX, startYAreaM - j_ObsOffset, layerId, pageCounter, obsOnPageCounter, m_observationListJoint, m_splitPipeListJoint, ref pipeWidthInBlocksJoint, ref pipeNumberStartPosJoint);
                    PrintObservation_Japan("M", projList, startObsPosX, startYAreaM, layerId, pageCounter, obsOnPageCounter, m_observationListMain, m_splitPipeListMain, ref pipeWidthInBlocksMain, ref pipeNumberStartPosMain);
                    PrintObservation_Japan("L", projList, startObsPosX, startYAreaM + j_ObsOffset, layerId, pageCounter, obsOnPageCounter, m_observationListLateral, m_splitPipeListLateral, ref pipeWidthInBlocksLateral, ref pipeNumberStartPosLateral);
                }
                PrintPipeGraphic(projList, oLay, pageCounter, startObsPosX, startYAreaM - j_ObsOffset);
                PrintObservationSymbol(projList, oLay, pageCounter, startObsPosX);
            }
        }

        /// <summary>
        /// Draws the pipe outline for one page, with the inner division lines. The first page also
        /// gets the start node and its labels, and the last page the end node, a termination cross
        /// or the IEI variant.
        /// </summary>
        private void PrintPipeGraphic(combit.Reporting.Dom.ProjectList projList, combit.Reporting.Dom.Layer oLayer, int currentPageIndex, int startX, int textStartY)
        {
            // Set before the LL_ drawing calls below, which receive no object collection or layer
            // arguments.
            m_LL_Objects = projList.Objects;
            m_LL_layerID = Convert.ToInt32(oLayer.LayerId);
            bool startAtNodeCenter = m_printSettings.OptSectionInspection.PipeStartAtNodeCenter;

            bool isFirstPage = (currentPageIndex == 0);
            bool isLastPage = (currentPageIndex == (m_pageList.Count - 1));

            int y_Node_center = m_pipeAreaStartY + (m_pipeAreaHeight - m_nodeHeight) / 2;
            int y_Pipe_center = m_pipeAreaStartY + (m_pipeAreaHeight - m_pipeHeight) / 2;

            // Pages before the last stretch the pipe to this right edge, so it visibly continues
            // onto the next page. Example: first page with node-centre start gives X = 46500 −
            // 7000 = 39500 and width 262500 − 39500 = 223000.
            int maxWidth = 262500;

            var oRecPipe = new Rectangle(startX, y_Pipe_center, m_pageList[currentPageIndex] * m_obsColumnWidth, m_pipeHeight);
            if (isFirstPage && startAtNodeCenter)
            {
                // pipe is expanded on the left side for node half width
                oRecPipe.X -= m_nodeWidth / 2;
                oRecPipe.Width += m_nodeWidth / 2;
            }
            if (isLastPage && startAtNodeCenter)
            {
                // pipe is expanded on the right side for node half width
                oRecPipe.Width += m_nodeWidth / 2;
            }
            if (!isLastPage)
            {
                oRecPipe.Width = maxWidth - oRecPipe.X;
            }

            // print pipe’s uppper and bottom line
            LL_Line(oRecPipe.X, oRecPipe.Y, oRecPipe.Width, 0);
            LL_Line(oRecPipe.X, oRecPipe.Bottom, oRecPipe.Width, 0);

            int obsIndexOnPage = currentPageIndex * m_noOfObsOnPage1;
            for (int i = 0; i < m_pageList[currentPageIndex]; i++)
            {
                // Division lines inside the pipe follow the main strip's pipe boundaries only.
                var obs = m_splitPipeListMain[i + obsIndexOnPage];
                if (obs.WithDivisionLine)
                    LL_Line(startX + (i + 1) * m_obsColumnWidth, y_Pipe_center, 0, m_pipeHeight);
            }

            if (isFirstPage)
            {
                // first page – prints start node
                LL_Ellipse(startX - m_nodeWidth, y_Node_center, m_nodeWidth, m_nodeHeight, m_white);
                // Moves the template's text object "txtPipeStart", when it exists, above the start
                // node and onto this page's layer.
                var oText = (combit.Reporting.Dom.ObjectText)m_LL_Objects["txtPipeStart"];
                if (oText != null)
                {
                    oText.Position.Set(startX - m_nodeWidth, textStartY, m_nodeWidth, 4500);
                    oText.LayerId = m_LL_layerID;
                }

                // The label box sits m_nodeWidth below the node's top; width and height are both
                // 14000, so it starts just under the node.
                var objNodeFrom = LL_Text(startX - m_nodeWidth, y_Node_center + m_nodeWidth, m_nodeWidth, 10000);

                var oPara = objNodeFrom.Paragraphs.AddNew();
                objNodeFrom.Filling.Style = "0";
                oPara.Contents = $"\"{m_objectAndInspection.NodeFromKey}\""; // from node text
                oPara.Font.Size = "6";
                oPara.Alignment = "1";
            }

            if (isLastPage)
            {
                // last page – prints end node
                var rightX = oRecPipe.Right - (startAtNodeCenter ? m_nodeWidth : 0);
                // Termination is judged from the last entry of the inspection's observation list,
                // not from the main table.
                var obs = m_objectAndInspection.m_sectionObservationList.LastOrDefault();
                var obsOpCode = (obs != null) ? CoreLib.DataField(obs.OBS_OpCode).ToUpperInvariant() : "";
                bool isTerminated = (obs != null) && CoreLib.BitMaskTest(CoreLib.DataField(obs.OBS_CodeTypeFlags), (long)TORLATIX.ValvaRia.Standards.CodeTypeFlag.AbandonedType);
                if (isTerminated)
                {
                    // pipe is terminated: print horizontal cross after pipe end
                    LL_Line(oRecPipe.X + oRecPipe.Width, y_Node_center, 5000, m_nodeHeight - 500, m_red, "1500", "1");
                    LL_Line(oRecPipe.X + oRecPipe.Width + 2500, y_Node_center, 5000, m_nodeHeight - 500, m_red, "1500", "1");
                }
                else if (obsOpCode == "IEI")
                {
                    // print ellipse
                    LL_Ellipse(rightX, y_Node_center, m_nodeWidth, m_nodeHeight, m_white);

                    // print "arrow"
                    LL_Ellipse(rightX - 3500, y_Node_center + 5250, 3500, 3500, m_white, null, "500");
                }
                else
                {
                    LL_Ellipse(rightX, y_Node_center, m_nodeWidth, m_nodeHeight, m_white);
                }

                var oText = (combit.Reporting.Dom.ObjectText)m_LL_Objects["txtPipeEnd"];
                if (oText != null)
                {
                    oText.Position.Set(rightX, textStartY, m_nodeWidth, 4500);
                    oText.LayerId = m_LL_layerID;
                }

                var objNodeTo = LL_Text(rightX, y_Node_center + m_nodeWidth, m_nodeWidth, 10000);

                var oPara = objNodeTo.Paragraphs.AddNew();
                objNodeTo.Filling.Style = "0";
                oPara.Contents = $"\"{m_objectAndInspection.NodeToKey}\""; // to node text
                oPara.Font.Size = "6";
                oPara.Alignment = "1";
            }
        }

        /// <summary>
        /// Draws joint defect symbols over the pipe, main defect symbols or the abandonment block,
        /// and lateral symbols. For each lateral observation it also draws a branch line, node-type
        /// image, distance, lateral name and ground position.
        /// </summary>
        private void PrintObservationSymbol(combit.Reporting.Dom.ProjectList projList, combit.Reporting.Dom.Layer oLayer, int currentPageIndex, int startX)
        {
            int y_Pipe_center = m_pipeAreaStartY + (m_pipeAreaHeight - m_pipeHeight) / 2;

            int symbolWidth = 5000;
            int symbolHeight = 5000;

            m_LL_Objects = projList.Objects;
            m_LL_layerID = Convert.ToInt32(oLayer.LayerId);

            int obsIndexOnPage = currentPageIndex * m_noOfObsOnPage1;

            int currentPosX;

            for (int i = obsIndexOnPage; i < (m_pageList[currentPageIndex] + obsIndexOnPage); i++)
            {
                // Joint split entries are read at column + 1, matching the offset used when the
                // joint strip was printed.
                var sJointDefectSymbol = m_splitPipeListJoint[i + 1].DefectSymbol;
                if (!string.IsNullOrEmpty(sJointDefectSymbol))
                {
                    currentPosX = startX + m_obsColumnWidth / 2 + (i - obsIndexOnPage) * m_obsColumnWidth;
                    // A symbol in a column that is not the last of its joint group is moved to the
                    // column just before the next group boundary found further on. Every symbol of
                    // one group then lands in the same place.
                    if (!m_splitPipeListJoint[i + 1].WithDivisionLine)
                    {
                        for (int j = i + 2; j < m_splitPipeListJoint.Count; j++)
                        {
                            if (m_splitPipeListJoint[j].WithDivisionLine)
                            {
                                currentPosX = startX + m_obsColumnWidth / 2 + (j - 1 - obsIndexOnPage) * m_obsColumnWidth;
                                break;
                            }
                        }
                    }
                    LL_Drawing_Symbol(currentPosX + (m_obsColumnWidth - symbolWidth) / 2, y_Pipe_center + (m_pipeHeight - symbolHeight) / 2, symbolWidth, symbolHeight, sJointDefectSymbol, true);
                }
            }

            for (int i = obsIndexOnPage; i < (m_pageList[currentPageIndex] + obsIndexOnPage); i++)
            {
                var sMainDefectSymbol = m_splitPipeListMain[i].DefectSymbol;
                if (!string.IsNullOrEmpty(sMainDefectSymbol))
                {
                    currentPosX = startX + (i - obsIndexOnPage) * m_obsColumnWidth;
                    // "13" is the value GetSymbolByOpcode returns for abandoned observations that
                    // match no symbol code. It is drawn as a shape instead of an image.
                    if (sMainDefectSymbol.Equals("13"))
                    {
                        bool startAtNodeCenter = m_printSettings.OptSectionInspection.PipeStartAtNodeCenter;
                        if (m_combinedInspection)
                        {
                            // In a combined inspection, the pipe in this column is blanked with a
                            // white rectangle 100 taller than the pipe and crossed by two red
                            // strokes. Otherwise a grey inset box is drawn, unless the inspection
                            // is aborted.
                            LL_Rectangle(currentPosX, y_Pipe_center, m_obsColumnWidth, m_pipeHeight + 100, m_white, true, m_white);
                            LL_Line(currentPosX + m_obsColumnWidth / 4, y_Pipe_center, m_obsColumnWidth / 4, m_pipeHeight, m_red, "1100", "1");
                            LL_Line(currentPosX + 2 * m_obsColumnWidth / 4, y_Pipe_center, m_obsColumnWidth / 4, m_pipeHeight, m_red, "1100", "1");
                        }
                        else if (!m_abortInspection)
                            LL_Rectangle(startX + (i - obsIndexOnPage) * m_obsColumnWidth + (startAtNodeCenter ? 2000 : 3000), y_Pipe_center, m_obsColumnWidth - (startAtNodeCenter ? 4000 : 6000), m_pipeHeight, m_darkGrey, true, m_white, "400");
                    }
                    else
                        LL_Drawing_Symbol(currentPosX + (m_obsColumnWidth - symbolWidth) / 2, y_Pipe_center + (m_pipeHeight - symbolHeight) / 2, symbolWidth, symbolHeight, sMainDefectSymbol, true);
                }
            }

            int iLateralDistanceWidth = 6000;
            int iLateralLineHeight = 4000;
            int iLateralDistanceWidth2 = 4000;                    // 1st is for main pipe penetration, 2nd for start at end of lateral pipe
            int iLateralDistanceWidth3 = 4000;

            for (int i = obsIndexOnPage; i < (m_pageList[currentPageIndex] + obsIndexOnPage); i++)
            {
                var sLatDefectSymbol = m_splitPipeListLateral[i].DefectSymbol;
                if (sLatDefectSymbol != "")
                {
                    currentPosX = startX + (i - obsIndexOnPage) * m_obsColumnWidth;
                    // Inspection-position symbols ("IP." prefix) are drawn at 3000 instead of 5000
                    // and centred the same way.
                    int defectSymbolWidth = sLatDefectSymbol.ToUpperInvariant().StartsWith("IP.") ? 3000 : symbolWidth;
                    LL_Drawing_Symbol(currentPosX + (m_obsColumnWidth - defectSymbolWidth) / 2, y_Pipe_center + (m_pipeHeight - defectSymbolWidth) / 2, defectSymbolWidth, defectSymbolWidth, sLatDefectSymbol, true);
                }

                // The branch drawing needs a real first observation with a positive Counter;
                // padding and empty placeholders are skipped.
                if ((m_splitPipeListLateral[i].ObservationList.Count == 0) || (m_splitPipeListLateral[i].ObservationList[0].Counter <= 0))
                    continue;
                currentPosX = startX + m_obsColumnWidth / 2 + (i - obsIndexOnPage) * m_obsColumnWidth;

                // Worked positions with pipe top 45000: a left lateral's line runs from 39000 to
                // 45000 with its node image at 35000. A right lateral ("LR") runs from the pipe
                // bottom 55000 to 61000 with its image at 61000.
                var selectedY = y_Pipe_center - iLateralDistanceWidth - iLateralLineHeight;      // on above
                var ySplit1 = y_Pipe_center - iLateralDistanceWidth;
                var ySplit2 = y_Pipe_center - iLateralDistanceWidth2 + 1000;
                var selectedY2 = y_Pipe_center - iLateralDistanceWidth3 - 11000;
                var selectedY3 = y_Pipe_center - iLateralDistanceWidth3 - 8500;

                if (m_splitPipeListLateral[i].TypeSymbol.Equals("LR"))
                {                           // on below
                    ySplit1 = y_Pipe_center + m_pipeHeight;
                    ySplit2 = y_Pipe_center + m_pipeHeight + 1000;
                    selectedY2 = y_Pipe_center + m_pipeHeight + 12000;
                    selectedY3 = y_Pipe_center + m_pipeHeight + 9800;

                    selectedY = y_Pipe_center + m_pipeHeight + iLateralDistanceWidth;
                }

                // lines and symbols (left and right)
                LL_Line(currentPosX, ySplit1, 0, iLateralDistanceWidth);
                // The node-type image name is built from the lateral observation's O1Value.
                LL_Drawing_Symbol(currentPosX - iLateralDistanceWidth2 / 2, selectedY, iLateralDistanceWidth2, iLateralDistanceWidth2, string.Format("JSWA_NodeType_{0}.png", m_splitPipeListLateral[i].O1Value), true);

                // distance from start (left)
                var objLateralDistance = LL_Text(currentPosX + 1000, ySplit2, m_obsColumnWidth, iLateralDistanceWidth2);

                var oPara12 = objLateralDistance.Paragraphs.AddNew();
                objLateralDistance.Filling.Style = "0";
                oPara12.Contents = $"\"{m_splitPipeListLateral[i].ObservationList[0].Distance.ToString("F2", m_cultureInfo)}\"";
                oPara12.Font.Size = "6";
                oPara12.Alignment = "0";

                // customer pipe name (right)
                var objLateralPipeName = LL_Text(currentPosX - 3000, selectedY2, m_obsColumnWidth, iLateralDistanceWidth2);

                var oPara13 = objLateralPipeName.Paragraphs.AddNew();
                objLateralPipeName.Filling.Style = "0";
                oPara13.Contents = $"\"{m_splitPipeListLateral[i].PipeName}\"";
                oPara13.Font.Size = "6";
                oPara13.Alignment = "0";
                oPara13.Wrapping.Line = "3";

                // distance to ist printed text (right)
                var objLateralGroundPos = LL_Text(currentPosX - 3000, selectedY3, m_obsColumnWidth, iLateralDistanceWidth2);

                var oPara14 = objLateralGroundPos.Paragraphs.AddNew();
                objLateralGroundPos.Filling.Style = "0";
                oPara14.Contents = $"\"{m_splitPipeListLateral[i].GroundPosition}\"";
                oPara14.Font.Size = "6";
                oPara14.Alignment = "0";
                oPara14.Wrapping.Line = "3";
            }
        }

        /// <summary>
        /// Maps the first three opcode characters to a symbol image name. Opcodes shorter than
        /// three characters give "". Unmapped opcodes give "13" when they carry the AbandonedType
        /// flag, and "" otherwise.
        /// </summary>
        private string GetSymbolByOpcode(SectionInspectionReport.ReportObservation obs)
        {
            if (obs.OpCode.Length < 3)
                return "";
            else switch (obs.OpCode.Substring(0, 3))
                {
                    case "BRO":                     // Broken
                        return "BR.png";
                    case "CRA":                     // Crack
                        return "CC.png";
                    case "GAP":                     // Gap
                        return "DG.png";
                    case "INF":                     // Infiltration
                        return "IN.png";
                    case "GRE":                     // Grease/Fat/Oil
                        return "GR.png";
                    case "ROO":                     // Root
                        return "RO.png";
                    case "CON":                     // Concreation
                        return "CO.png";
                    case "COR":                     // Corrosion
                        return "CS.png";
                    case "BEN":
                    case "SLS":
                    case "SLM":
                    case "SLL":                     // Deformation symbol
                        return "SL.png";
                    case "LLP":
                    case "LRP":                     // Inspection Position
                        return "IP.png";
                    default:
                        if (CoreLib.BitMaskTest(obs.CodeTypeFlag, (long)TORLATIX.ValvaRia.Standards.CodeTypeFlag.AbandonedType))
                            return "13";
                        return "";
                }
        }

        /// <summary>
        /// Returns the highest joint number found in the Q3 values. The first character is dropped
        /// and the part before '-' is parsed, so "J3-4" gives 3 and "J5" gives 5. Observations with
        /// a blank opcode or Q3 are skipped; a non-numeric remainder throws FormatException.
        /// </summary>
        private int GetNumberOfJoints(SECOBS[] secObsListAll)
        {
            int iResult = 0;
            foreach (var secobs in secObsListAll)
            {
                var opcode = secobs.OBS_OpCode;
                if (String.IsNullOrWhiteSpace(opcode))
                    continue;
                var irPSGA = secobs.OBS_Q3_Value;
                if (String.IsNullOrWhiteSpace(irPSGA))
                    continue;
                int curNo = Convert.ToInt32(irPSGA.Trim().Substring(1).Split('-')[0]);
                iResult = Math.Max(iResult, curNo);
                // Runs one database query per counted observation to check whether that
                // observation's inspection is combined.
                bool insp_is_combined = m_printSettings.ProjectDatabase.ExecuteFunc(ctx => ctx.SECINSP.FirstOrDefault(x => x.INS_PK == secobs.OBS_Inspection_FK))?.V_INS_Combined ?? false;

                // In a combined inspection, counting stops at the first FIN, ABA or ABC opcode in
                // array order. That observation's own number is still included, because the
                // maximum is taken first.
                if (insp_is_combined && (
                    opcode.StartsWith("FIN") ||
                    opcode.StartsWith("ABA") ||
                    opcode.StartsWith("ABC")))
                    break;
            }
            return iResult;
        }

        private int GetNumberOfDefectedPipes(SECOBS[] secObsListAll)
        {
            // Counts distinct Q3 values among observations tagged "M". A null Q3 counts as one
            // value, and observations with a null OBS_Char1 are not counted here.
            var cnt = secObsListAll.Where(obs => obs.OBS_Char1 == "M").Select(obs => new { q3 = obs.OBS_Q3_Value }).Distinct().Count();
            return cnt;
        }

        private int GetNumberOfLaterals(SECOBS[] secObsListAll)
        {
            // Counts lateral observations, not distinct lateral sections: two LL or LR
            // observations on the same lateral count twice.
            var cnt = secObsListAll.Where(obs => (obs.OBS_OpCode != null) && (obs.OBS_OpCode.StartsWith("LL") || obs.OBS_OpCode.StartsWith("LR")))
                .Count();
            return cnt;
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            // Returns null for every type and table name, so this report supplies no participants
            // table.
            return null;
        }
        #endregion

        #region report files and dataset
        protected override void AddVariablesReport()
        {
            // The pipe count is derived as joints + 1 from m_noOfJoints at the time this runs.
            m_LL.Variables.Add("ReportContent.NumberOfPipes", (m_noOfJoints + 1));
            m_LL.Variables.Add("ReportContent.NumberOfDefectedPipes", m_noOfDefectedPipes);
            m_LL.Variables.Add("ReportContent.NumberOfLaterals", m_noOfLaterals);

            string strChecked = "";
            string checklist = "";
            var fieldsToCheck = GetFieldsToCheckFromPlugin();
            if (fieldsToCheck.Length > 0)
            {
                // OBJ_Spare1 holds one 0/1 flag per checklist field. The regex inserts a line
                // break after each character except the last, so "101" becomes "1\r\n0\r\n1" and
                // then "✓\r\n\r\n✓". Each mark then lines up with its field in the checklist.
                strChecked = Convert.ToString(m_tblSectionInspection.Rows[0]["OBJ_Spare1"]);
                // Each character in a line must have a line break below it.
                strChecked = Regex.Replace(strChecked, @"(?<=.)(?!$)", "\r\n");
                strChecked = strChecked.Replace("0", "");
                strChecked = strChecked.Replace("1", "✓");
                checklist = string.Join("\r\n", fieldsToCheck);
            }

            m_LL.Variables.Add("ReportContent.CheckList",  checklist);
            m_LL.Variables.Add("ReportContent.CheckedMarks", strChecked);
        }

        /// <summary>
        /// Runs the ReportsAdded plugins over a fresh Japan report model and returns the fields
        /// they set. A null list gives an empty array, so both checklist variables stay empty.
        /// </summary>
        private string[] GetFieldsToCheckFromPlugin()
        {
            var pluginModel = new PluginModelJapanReport();
            var pluginContext = new PluginContext(pluginModel, PluginExecutionType.ReportsAdded);
            PluginRunner.RunPlugins(pluginContext, null, null);
            return pluginModel.FieldsToCheck == null ? new string[] { } : pluginModel.FieldsToCheck.ToArray();
        }

        /// <summary>
        /// The order matters: the groups must exist before CalculateTotalPipe pads them, splitting
        /// must follow the padding so the strips align, and the page list is taken from the split
        /// main list before anything is drawn.
        /// </summary>
        protected override void DrawDynamicItems(combit.Reporting.Dom.ProjectList projList)
        {
            // filling list for observation structure

            m_observationListJoint = GetObservations(m_tblObservationsJoint);
            m_observationListMain = GetObservations(m_tblObservationsMain);
            m_observationListLateral = GetObservations(m_tblObservationsLateral);

            if (m_combinedInspection)
            {
                // A combined inspection groups pipes from the unfiltered table by consecutive Q3
                // values instead of by joint number, and replaces m_noOfJoints.
                BuildCombinedPipeStructure(m_tblObservationsALL);
            }
            else
            {
                m_pipeListJoint = FillJointCollection(m_tblObservationsJoint, "J");
                m_pipeListMain = FillJointCollection(m_tblObservationsMain, "M");
                m_pipeListLateral = FillJointCollection(m_tblObservationsLateral, "L");
            }

            CalculateTotalPipe();

            // different way of observations splitting by tipe of pipe
            m_splitPipeListMain = SplitPipeCollection(m_pipeListMain);
            m_splitPipeListLateral = SplitPipeCollection(m_pipeListLateral, "L");
            m_splitPipeListJoint = SplitPipeCollection(m_pipeListJoint, "J");

            m_pageList = FillPageCollection();

            //                              startX  startYAreaM
            PrintObservationBlock(projList, 32500, 102000);
        }

        /// <summary>
        /// Walks all observations in distance order and starts a new group whenever Q3 differs from
        /// the previous one. The group goes into the list matching its OBS_Char1, and the other two
        /// lists get an empty entry. Example: Q3 J0(J), J0-1(M), J0-1(M), J1(J) gives three groups
        /// and m_noOfJoints 2.
        /// </summary>
        private void BuildCombinedPipeStructure(DataTable mTblObservationsAll)
        {
            var allObsForDataTable = mTblObservationsAll.AsEnumerable().Select(r => new SectionInspectionReport.ReportObservation(r)).OrderBy(d => d.Distance).ToList();

            m_pipeListJoint = new List<PipeStructure>();
            m_pipeListMain = new List<PipeStructure>();
            m_pipeListLateral = new List<PipeStructure>();
            string lastQ3ValuePipe = "";
            int pipeCnt = 0;
            PipeStructure newPipe = new PipeStructure();

            foreach (var obs in allObsForDataTable)
            {
                bool isJoint = (obs.OBS_Char1 == "J");
                bool isMain = ((obs.OBS_Char1 == "M") || (obs.OBS_Char1 == null));
                bool isLateral = (obs.OBS_Char1 == "L");

                if (obs.Q3Value != lastQ3ValuePipe)
                {
                    lastQ3ValuePipe = obs.Q3Value;
                    ++pipeCnt;
                    newPipe = new PipeStructure { PipeNumber = pipeCnt, Q3Value = obs.Q3Value };
                    // All three lists grow together, so they keep equal length, as
                    // CalculateTotalPipe expects.
                    m_pipeListJoint.Add(isJoint ? newPipe : new PipeStructure { PipeNumber = pipeCnt - 1 });
                    m_pipeListMain.Add(isMain ? newPipe : new PipeStructure { PipeNumber = pipeCnt });
                    m_pipeListLateral.Add(isLateral ? newPipe : new PipeStructure { PipeNumber = pipeCnt });
                }

                var observation = obs;
                // Every observation joins the current group, even when its OBS_Char1 differs from
                // the observation that opened the group.
                UpdatePipeStructureObservationList(newPipe, allObsForDataTable, (rObs => rObs.ID == observation.ID));
            }

            // The closing joint makes the joint list one longer than the others, as in
            // FillJointCollection. Setting m_noOfJoints to pipeCnt − 1 makes joints + 1 equal the
            // number of groups.
            newPipe = new PipeStructure() { PipeNumber = pipeCnt + 1, Q3Value = $"J{m_noOfJoints + 1}" };
            m_pipeListJoint.Add(newPipe);
            m_noOfJoints = pipeCnt - 1;
        }
        #endregion

        protected override string GetPreviewFileStart()
        {
            return "PreviewJAPSectionInspection";
        }

        /// <summary>
        /// Binds the dataset built in PrepareDataSet, with the inherited data member naming the
        /// header table as the root.
        /// </summary>
        protected override void SetDataBinding()
        {
            m_LL.SetDataBinding(m_dataset, m_LLDataBindingDataMember);
        }

        /// <summary>
        /// Printing unit used both for a whole pipe group and for one split column.
        /// </summary>
        protected class PipeStructure
        {
            public int PipeNumber;
            /// <summary>
            /// In a group it counts the added observations, including padding. In a split column it
            /// is 1.
            /// </summary>
            public int NoOfObsPerPipe;
            /// <summary>
            /// Set on the last split column of each pipe, where the boundary line and the pipe
            /// number are drawn.
            /// </summary>
            public bool WithDivisionLine;
            public bool WithPipeNumber;
            public string PipeName = "";
            public string GroundPosition = "";
            /// <summary>
            /// Grouping key: "J{n}" for a joint or "J{n}-{n+1}" for a pipe, or the observation's
            /// own Q3 value in the combined layout.
            /// </summary>
            public string Q3Value = "";
            public List<SectionInspectionReport.ReportObservation> ObservationList = new List<SectionInspectionReport.ReportObservation>();
            public List<SECOBS> SECOBSList = new List<SECOBS>();

            public string TypeSymbol = "";      // "LL" or "LR" for left or right lateral
            public string DefectSymbol = "";    // symbol name
            public string OpCode = "";
            /// <summary>
            /// Copied from the observation in split columns; it names the lateral node-type image.
            /// </summary>
            public string O1Value = "";
        }
    }
}
