/*
 * Prepares the data behind a section inspection report drawn with List & Label: it works out how
 * much of the section to print, groups observations into pipe and joint rows, pads parallel row
 * lists so they line up, expands them to one row per observation and cuts the rows into pages.
 * GetPipeLengthToPrint reads m_tblObservationsM and, besides its result, sets m_endObsIndex and
 * m_abandonedIndex. FillPipeCollection buckets observations by distance, while FillJointCollection
 * groups them by observation code and loads each observation's non-video pictures from the user
 * database. CalculateTotalPipe works in place on the already filled m_pipeListM, m_pipeListL and
 * m_pipeListJ, and FillPageCollection reads m_splitPipeListM and may raise m_noOfObsOnPage1.
 * PrintReconstructedObservation stands apart and draws a string as a row of text boxes on a List &
 * Label layer.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;


using System.Linq;


using TORLATIX.Common;
using TORLATIX.ValvaRia.Root;

using combit.ListLabel18;
using combit.ListLabel18.Dom;
using combit.ListLabel18.Preview.Picture;
using combit.ListLabel18.DataProviders.DataTableHelper;
using combit.ListLabel18.DataProviders.DescriptionProvider;
using combit.ListLabel18.DataProviders.DescriptionProvider.XmlProvider;

using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.Database;
using TORLATIX.ValvaRia.Data.EF;

using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Strings;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.ThirdParty;

using TORLATIX.ValvaRia.Drawing;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Constants;
using System.Data;


namespace TORLATIX.ValvaRia.Reporting
{
    public partial class JAPSectionInspection : SectionInspectionReport
    {
        /// <summary>
        /// Draws obsText, with every occurrence of Constant.ConstantStrings.TEXT removed, as
        /// side-by-side ObjectText boxes of up to six characters each, every character being its
        /// own centred paragraph in Lucida Sans Unicode size 20. The boxes share the width iWidth
        /// less 1000, start 500 units right of posL and 500 below posT, and each takes the full
        /// iHeight. If nothing remains after the removal there are zero cells and nothing is drawn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PrintReconstructedObservation(ProjectList projList, Layer oLayer, int posL, int posT, int iWidth,
           int iHeight, string obsText, string sColour = "LL.Color.Black")
        {
            CollectionObjectBases obs = projList.Objects;

            ObjectText objText;
            // Characters per box; both the cell count and the length of the last box derive from
            // it.
            int noOfColumn = 6;

            string text = obsText.Replace(Constant.ConstantStrings.TEXT, "");
            int strlen = text.Length;
            int range = noOfColumn;
            // Rounds up so a partial last chunk still gets a box, e.g. 14 characters give
            // Ceiling(14 / 6) = 3 cells.
            int noOfCells = (int)Math.Ceiling((decimal)strlen / (decimal)noOfColumn);
            for (int i = 0; i < noOfCells; i++)
            {
                // Only the last cell can be shorter: with 14 characters it takes 14 % 6 = 2, while
                // a length that is an exact multiple of 6 leaves range at 6, so Substring stays in
                // bounds either way.
                if (i == noOfCells - 1)
                {
                    if (strlen % noOfColumn > 0)
                    {
                        range = strlen % noOfColumn;
                    }
                }
                string substr = text.Substring(i * noOfColumn, range);
                // All cells get the same width by integer division, so with iWidth 7000 and 3
                // cells each box is (7000 - 1000) / 3 = 2000 wide and box i starts at posL + 500 +
                // i * 2000.
                int cellWidth = (iWidth - 1000) / noOfCells;
                int cellHeight = iHeight;
                objText = new ObjectText(obs);
                objText.Position.Set(posL + 500 + i * cellWidth, posT + 500, cellWidth, cellHeight);

                //to appear one beside one
                for (int j = 0; j < range; j++)
                {
                    // Each character is split out and added as a separate paragraph, so one box
                    // holds up to six one-character paragraphs.
                    string line = substr.Substring(j, 1);

                    Paragraph objPara = new Paragraph(objText.Paragraphs);
                    // List & Label DOM properties take formula text, so literal strings go through
                    // DblQt.StrFmt before assignment; sColour is assigned as given, which is why
                    // its default is the formula LL.Color.Black.
                    objPara.Contents = string.Format(DblQt.StrFmt, line != null ? line : "");
                    objPara.Font.FaceName = string.Format(DblQt.StrFmt, "Lucida Sans Unicode");
                    objPara.Font.Size = "20";
                    objPara.Alignment = LL.Alignment.Center;
                    objPara.Font.Color = sColour;
                    // The layer id belongs to the box, not the paragraph; setting it again for
                    // each character leaves the same value.
                    objText.LayerId = System.Convert.ToInt32(oLayer.LayerId);
                }
            }

        }

        #region Methods
        /// <summary>
        /// Returns the length to print and, as side results, leaves m_endObsIndex on the last row
        /// considered and m_abandonedIndex on the first abandon row or -1. With no rows in
        /// m_tblObservationsM the result is OBJ_Length. Otherwise an observation distance can
        /// replace OBJ_Length: the distance at a later abandon row, the first 3AM row when the
        /// first distance is negative, or the last distance when it runs past OBJ_Length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override decimal GetPipeLengthToPrint()
        {
            decimal iLength;
            int observations = 0;
            // Reset on each call so values from an earlier call never carry over; -1 means no
            // abandon row was found.
            m_endObsIndex = 0;
            m_abandonedIndex = -1;

            iLength = (decimal)m_section.Data.OBJ_Length;

            //jika observasi wujud
            if (m_tblObservationsM.Rows.Count > 0)
            {
                int noOfM = m_tblObservationsM.Rows.Count;
                decimal firstDistance = System.Convert.ToDecimal(m_tblObservationsM.Rows[0]["OBS_DistanceFrom"]);
                decimal lastDistance = System.Convert.ToDecimal(m_tblObservationsM.Rows[noOfM - 1]["OBS_DistanceFrom"]);

                //check abandon
                //tetapkan bilangan observasi sehingga abandon sahaja
                //sebab apa perlu kira kepanjangan paip selepas paip
                int i;
                // Scans rows in table order and stops at the first row whose OBS_MPEGCounter is
                // odd, taken as the abandon row; without one the loop ends with m_endObsIndex on
                // the last row.
                for (i = 0; i < noOfM; i++)
                {
                    int value =
                        System.Convert.ToInt32(m_tblObservationsM.Rows[i][Data.EF.SectionInspectionFields.OBS_MPEGCounter]);
                    // Only the lowest bit is tested, so counters 3 and 5 both mark an abandon
                    // while 4 does not.
                    if ((value & 0x0001) == 1)
                    {
                        m_endObsIndex = i;
                        m_abandonedIndex = i;
                        break;
                    }
                    m_endObsIndex = i;
                }
                // observations counts the rows before the abandon row (equal to its index), or all
                // rows when none was found; e.g. an abandon at row 3 gives 3.
                observations = i;

                // A negative first distance selects the branch that looks for a 3AM row instead of
                // comparing against OBJ_Length.
                if (firstDistance < 0)
                {
                    // An abandon at row 0 leaves m_abandonedIndex at 0, which this test skips, so
                    // only abandons after the first row cut the length.
                    if (m_abandonedIndex > 0)
                    {
                        iLength = System.Convert.ToDecimal(m_tblObservationsM.Rows[m_endObsIndex]["OBS_DistanceFrom"]);
                    }
                    /////////////////////////////////////////////AUTO-MAN CHANGE
                    if (observations > 1)
                    {
                        // With no abandon, the first row whose OBS_Opcode is 3AM in any letter
                        // case gives the length; if there is none, OBJ_Length set at the start
                        // stays. With an abandon, the distance set just above stays.
                        if (m_abandonedIndex < 0)
                        {
                            for (int row = 0; row < noOfM; row++)
                            {
                                if (m_tblObservationsM.Rows[row]["OBS_Opcode"].ToString().Equals("3AM",
                                    StringComparison.InvariantCultureIgnoreCase))
                                {
                                    iLength = System.Convert.ToDecimal(m_tblObservationsM.Rows[row]["OBS_DistanceFrom"]);
                                    break;
                                }
                            }
                        }
                    }
                        //////////////////////////////////////////AUTO-MAN CHANGE
                    else
                    {
                        // Reached when observations is at most 1, i.e. a one-row table or an
                        // abandon at row 0 or 1; both the end index and the length are reset, so
                        // an abandon at row 1 ends here with OBJ_Length even though the branch
                        // above had taken the row 1 distance.
                        m_endObsIndex = 0;
                        iLength = (decimal)m_section.Data.OBJ_Length;
                    }
                }
                else
                {
                    // With a non-negative first distance an abandon after row 0 gives that row's
                    // distance as the length.
                    if (m_abandonedIndex > 0)
                    {
                        iLength = System.Convert.ToDecimal(m_tblObservationsM.Rows[m_endObsIndex]["OBS_DistanceFrom"]);
                    }
                    else
                    {
                        //kalau jarak lebih daripada panjang paip ditetapkan, lg yg digunakan jarak observasi
                        if (System.Convert.ToDecimal(m_tblObservationsM.Rows[m_endObsIndex]["OBS_DistanceFrom"]) >
                            (decimal)m_section.Data.OBJ_Length)
                        {
                            // With no abandon m_endObsIndex is the last row, so e.g. a last
                            // distance of 30.2 against an OBJ_Length of 28 returns 30.2, while
                            // 25.0 would keep 28.
                            iLength = System.Convert.ToDecimal(m_tblObservationsM.Rows[m_endObsIndex]["OBS_DistanceFrom"]);
                        }
                        else
                        {
                            iLength = (decimal)m_section.Data.OBJ_Length;
                        }
                    }
                }
            }
            return iLength;
        }

        /// <summary>
        /// Replaces pipeList with one PipeStructure per code group built from obsList. When obsType
        /// equals ResourcesOld.TYPE_JOINTMEASUREMENT it builds joint entries numbered 0 to
        /// m_noOfJoints plus one trailing empty entry, m_noOfJoints + 2 in all; otherwise it builds
        /// m_noOfJoints + 1 pipe entries numbered from 1. Every matched observation is wrapped in a
        /// ReportObservation whose PictureList holds its non-video multimedia rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FillJointCollection(Data.EF.SECOBS[] obsList, ref List<PipeStructure> pipeList, string obsType = "M")
        {
            #region Configure PipeList
            // The ref list is replaced, not appended to, so entries the caller passed in are
            // dropped.
            pipeList = new List<PipeStructure>();
            PipeStructure structure = new PipeStructure();

            if (obsType.Equals(ResourcesOld.TYPE_JOINTMEASUREMENT))
            {
                // Entry i is numbered i and keyed by the joint type code with i appended; its code
                // match is ordinal and case-sensitive, unlike the case-insensitive matches in the
                // pipe branch.
                for (int i = 0; i < m_noOfJoints + 1; i++)
                {
                    #region Equation
                    var nextStep = new
                    {
                        Q3Value = string.Concat(ResourcesOld.TYPE_JOINTMEASUREMENT, i)
                    };
                    #endregion
                    structure = new PipeStructure();
                    structure.PipeNumber = i;
                    structure.Q3Value = nextStep.Q3Value;
                    Data.EF.SECOBS[] tempJointList = obsList.Where(x => x.OBS_Code.Equals(nextStep.Q3Value)).ToArray();
                    // This takes every observation whose code matches this joint code and
                    // whose OBS_IS_MPEG_LOCATION is "0".
                    Data.EF.SECOBS[] observList =
                        obsList.Where(x => x.OBS_Code.Equals(nextStep.Q3Value) && x.OBS_IS_MPEG_LOCATION.Equals("0")).ToArray();
                    if (observList != null)
                    {
                        if (observList.Length > 0)
                        {
                            //enough observation per pipe then generate ReportObservation
                            structure.NoOfObsPerPipe = observList.Length;
                            for (int j = 0; j < observList.Length; j++)
                            {
                                ReportObservation observ = new ReportObservation(observList[j]);
                                List<ReportPicture> pictList = new List<ReportPicture>();

                                #region
                                // One database query per observation fetches its multimedia rows
                                // by foreign key, leaving out those whose OMM_FileType is VIDEO.
                                SECOBSMM[] arrPictures = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_FK = " + observ.ID + " AND OMM_FileType <> 'VIDEO'",
                                            "", 0, 0);

                                foreach (SECOBSMM picture in arrPictures)
                                {
                                    SecObsMM pict = GeneralPrintSettings.CommonUserDatabase.Cast(picture);

                                    ReportPicture pField = new ReportPicture();
                                    pField.ID = pict.Data.OMM_PK;
                                    pField.FilePath = pict.Data.OMM_FilePath;
                                    pField.FileName = pict.Data.OMM_FileName;
                                    pField.FileType = pict.Data.OMM_FileType;
                              
                                    // Each picture copies the observation's distance, text and
                                    // MPEG counter, so it can be printed without going back to the
                                    // observation.
                                    pField.ObsDistance = System.Convert.ToDecimal(observ.Distance);
                                    pField.ObsText = observ.ObsText;
                                    pField.ObsTimecode = observ.MPEGCounter;
                                    pictList.Add(pField);
                                }
                                #endregion
                               
                                
                                observ.PictureList = pictList;

                                structure.ObservationList.Add(observ);
                            }
                        }
                    }
                    pipeList.Add(structure);
                }

                // A trailing empty entry numbered m_noOfJoints + 1 is appended, so a list built
                // here can be read at index m_noOfJoints + 1, as CalculateTotalPipe does with
                // m_pipeListJ.
                structure = new PipeStructure();
                structure.PipeNumber = m_noOfJoints + 1;
                structure.Q3Value = ResourcesOld.TYPE_JOINTMEASUREMENT + (m_noOfJoints + 1);
                structure.NoOfObsPerPipe = 0;
                pipeList.Add(structure);

            }
            else
            {
                // Pipe entry i is numbered i + 1 and keyed by joining the joint type code, i,
                // ResourcesOld.PIPE_C and i + 1; e.g. for i = 2 the key ends in 2, PIPE_C and 3.
                for (int i = 0; i < m_noOfJoints + 1; i++)
                {

                    #region MyRegion

                    var nextStep = new
                    {
                        Q3ValueJoint = string.Concat(ResourcesOld.TYPE_JOINTMEASUREMENT, i),
                        Q3ValuePipe = string.Concat(ResourcesOld.TYPE_JOINTMEASUREMENT, i, ResourcesOld.PIPE_C, i + 1),
                        newQ3ValuePipe = string.Concat(ResourcesOld.TYPE_JOINTMEASUREMENT, i, ResourcesOld.PIPE_C, i + 1)
                    };

                    #endregion

                    structure = new PipeStructure();
                    structure.PipeNumber = i + 1;
                    structure.Q3Value = nextStep.Q3ValuePipe;

                    Data.EF.SECOBS[] tempJointList =
                        obsList.Where(x => x.OBS_IS_MPEG_LOCATION.Equals("1") && x.OBS_Code.Equals(nextStep.Q3ValueJoint, StringComparison.InvariantCultureIgnoreCase)).ToArray();
                    // Pipe observations must match the pipe key and not the bare joint key, both
                    // compared ignoring case.
                    Data.EF.SECOBS[] observList =
                        obsList.Where(
                            x => !x.OBS_Code.Equals(nextStep.Q3ValueJoint, StringComparison.InvariantCultureIgnoreCase) && x.OBS_Code.Equals(nextStep.Q3ValuePipe, StringComparison.InvariantCultureIgnoreCase)).
                            ToArray();

                    if (observList != null)
                    {
                        if (observList.Length > 0)
                        {
                            //enough observation per pipe then generate ReportObservation
                            structure.NoOfObsPerPipe = structure.NoOfObsPerPipe + observList.Length;
                            for (int j = 0; j < observList.Length; j++)
                            {
                                ReportObservation observ = new ReportObservation(observList[j]);
                                List<ReportPicture> pictList = new List<ReportPicture>();

                                #region
                                SECOBSMM[] arrPictures = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_FK = " + observ.ID + " AND OMM_FileType <> 'VIDEO'",
                                            "", 0, 0);

                                foreach (SECOBSMM picture in arrPictures)
                                {
                                    SecObsMM pict = GeneralPrintSettings.CommonUserDatabase.Cast(picture);

                                    ReportPicture pField = new ReportPicture();
                                    pField.ID = pict.Data.OMM_PK;
                                    pField.FilePath = pict.Data.OMM_FilePath;
                                    pField.FileName = pict.Data.OMM_FileName;
                                    pField.FileType = pict.Data.OMM_FileType;

                                    pField.ObsDistance = System.Convert.ToDecimal(observ.Distance);
                                    pField.ObsText = observ.ObsText;
                                    pField.ObsTimecode = observ.MPEGCounter;
                                    pictList.Add(pField);

                                }
                                #endregion
                                
                               
                                observ.PictureList = pictList;

                                structure.ObservationList.Add(observ);
                            }
                        }

                    }
                    #region
                    //option 2 : copy if middle of the pipe

                    tempJointList =
                        obsList.Where(x => x.OBS_IS_MPEG_LOCATION.Equals("1") && x.OBS_Code.Equals("AJ" + i)).ToArray();
                    #endregion

                    // The same entry also takes observations with OBS_IS_MPEG_LOCATION 1 whose
                    // code is AJ followed by i + 1, matched case-sensitively; NoOfObsPerPipe adds
                    // both counts, e.g. 2 pipe observations and 1 AJ observation give 3.
                    observList =
                        obsList.Where(x => x.OBS_IS_MPEG_LOCATION.Equals("1") && x.OBS_Code.Equals("AJ" + (i + 1))).ToArray();
                    if (observList != null)
                    {
                        if (observList.Length > 0)
                        {
                            //enough observation per grp then generate ReportObservation
                            structure.NoOfObsPerPipe = structure.NoOfObsPerPipe + observList.Length;
                            for (int j = 0; j < observList.Length; j++)
                            {
                                ReportObservation observ = new ReportObservation(observList[j]);
                                List<ReportPicture> pictList = new List<ReportPicture>();

                            


                                #region
                                SECOBSMM[] arrPictures = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_FK = " + observ.ID + " AND OMM_FileType <> 'VIDEO'",
                                            "", 0, 0);

                                foreach (SECOBSMM picture in arrPictures)
                                {
                                    SecObsMM pict = GeneralPrintSettings.CommonUserDatabase.Cast(picture);

                                    ReportPicture pField = new ReportPicture();
                                    pField.ID = pict.Data.OMM_PK;
                                    pField.FilePath = pict.Data.OMM_FilePath;
                                    pField.FileName = pict.Data.OMM_FileName;
                                    pField.FileType = pict.Data.OMM_FileType;

                                    pField.ObsDistance = System.Convert.ToDecimal(observ.Distance);
                                    pField.ObsText = observ.ObsText;
                                    pField.ObsTimecode = observ.MPEGCounter;
                                    pictList.Add(pField);

                                }
                                #endregion

                          
                                observ.PictureList = pictList;


                                structure.ObservationList.Add(observ);
                            }
                        }

                    }
                    // Unlike the joint branch, no trailing entry is added after this loop.
                    pipeList.Add(structure);
                }
            }
            #endregion
        }

        /// <summary>
        /// Replaces pipeList with noOfJoints buckets of observations from m_observationList grouped
        /// by Distance. Each bucket's scan resumes at the observation that overflowed the previous
        /// one, so the list must be sorted by ascending Distance; an observation out of order or
        /// past the last bucket is not placed anywhere. noOfJoints here is a local count, separate
        /// from m_noOfJoints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FillPipeCollection(List<ReportObservation> m_observationList, ref List<PipeStructure> pipeList,
           string obsType = "M")
        {
            // A null OBJ_PipeLength counts as 0, which switches to deriving the pipe length from
            // OBJ_AltNode1.
            decimal pipeLength = ((m_section.Data.OBJ_PipeLength == null) ? 0 : (decimal)m_section.Data.OBJ_PipeLength);

            //covert to int for calculation
            int noOfJoints;
            if (pipeLength != 0)
            {
                // Example: OBJ_Length 10 with pipe length 3 gives Ceiling(3.33) + 1 = 5 buckets.
                noOfJoints = (int)Math.Ceiling((decimal)m_section.Data.OBJ_Length / pipeLength) + 1;
            }
            else
            {
                // Here OBJ_AltNode1 supplies the count and each pipe is an equal share, e.g.
                // length 10 over 4 gives 2.5; a count of 0 leaves pipe length 0 and builds no
                // buckets.
                noOfJoints = System.Convert.ToInt32(m_section.Data.OBJ_AltNode1);
                pipeLength = noOfJoints != 0 ? (decimal)m_section.Data.OBJ_Length / (decimal)noOfJoints : 0;
            }

            #region Configure PipeList
            pipeList = new List<PipeStructure>();
            decimal startPipeEqn = 0;
            int start = 0;

            // Half a pipe length, used only to shift the bucket edges in joint mode.
            decimal offsetEqnPipe = pipeLength / 2;
            PipeStructure structure = new PipeStructure();

            if (obsType.Equals(ResourcesOld.TYPE_JOINTMEASUREMENT))
            {
                // Joint buckets are shifted by half a pipe: with pipe length 3 bucket 1 covers
                // [1.5, 4.5), bucket 2 [4.5, 7.5), and any observation below 1.5 lands in no
                // bucket.
                startPipeEqn = offsetEqnPipe;
                for (int i = 0; i < noOfJoints; i++)
                {
                    structure = new PipeStructure();
                    structure.PipeNumber = i + 1;

                    // If no observation overflows, start stays where it was and the next bucket
                    // rescans these rows, passing over them by the lower-edge test.
                    for (int j = start; j < m_observationList.Count; j++)
                    {
                        // Observations below the lower edge are passed over without ending the
                        // scan; only the first one at or past the upper edge stops it.
                        if (m_observationList[j].Distance >= startPipeEqn &&
                            m_observationList[j].Distance < (i + 1) * pipeLength + offsetEqnPipe)
                        {
                            structure.NoOfObsPerPipe = structure.NoOfObsPerPipe + 1;
                            structure.ObservationList.Add(m_observationList[j]);
                        }
                        else if (m_observationList[j].Distance >= (i + 1) * pipeLength + offsetEqnPipe)
                        {
                            // The first observation past the range ends this pipe's scan and
                            // becomes the starting point for the next pipe.
                            start = j;
                            break;
                        }
                    }
                    // The next bucket starts exactly where this one ended, so the half-open ranges
                    // neither overlap nor leave gaps.
                    startPipeEqn = (i + 1) * pipeLength + offsetEqnPipe;

                    pipeList.Add(structure);
                }


            }
            else
            {
                // Plain buckets run from 0 in whole pipe lengths: with length 3 they are [0, 3),
                // [3, 6) and so on, numbered from 1.
                for (int i = 0; i < noOfJoints; i++)
                {
                    structure = new PipeStructure();
                    structure.PipeNumber = i + 1;

                    for (int j = start; j < m_observationList.Count; j++)
                    {
                        if (m_observationList[j].Distance >= startPipeEqn &&
                            m_observationList[j].Distance < (i + 1) * pipeLength)
                        {
                            structure.NoOfObsPerPipe = structure.NoOfObsPerPipe + 1;
                            structure.ObservationList.Add(m_observationList[j]);
                        }
                        else if (m_observationList[j].Distance >= (i + 1) * pipeLength)
                        {
                            start = j;
                            break;
                        }
                    }
                    startPipeEqn = (i + 1) * pipeLength;
                    pipeList.Add(structure);

                }
            }
            #endregion
        }

        /// <summary>
        /// Replaces splitPipeList with one PipeStructure per printed row: a pipe whose
        /// NoOfObsPerPipe exceeds 1 becomes one row per entry of its ObservationList, and any other
        /// pipe becomes a single row carrying its first observation if it has one. Each row keeps
        /// the pipe's number and Q3Value and gets a defect symbol from GetSymbolByOpcode, an
        /// O1Value with null turned into an empty string, and a TypeSymbol when the opcode starts
        /// with ResourcesOld.CxCOMPANY or ResourcesOld.CxSECTION.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SplitPipeCollection(List<PipeStructure> pipeList, ref List<PipeStructure> splitPipeList,
           string obsType = "M")
        {
            int noOfPipe = pipeList.Count;

            splitPipeList = new List<PipeStructure>();

            for (int pCount = 0; pCount < noOfPipe; pCount++)
            {
                // The test reads NoOfObsPerPipe but the loop runs over ObservationList.Count, so
                // if the list was padded by CalculateTotalPipe, its blank observations become rows
                // too and the copied NoOfObsPerPipe decides this branch.
                if (pipeList[pCount].NoOfObsPerPipe > 1)
                {
                    for (int oCount = 0; oCount < pipeList[pCount].ObservationList.Count; oCount++)
                    {
                        PipeStructure structure = new PipeStructure();
                        structure.PipeNumber = pipeList[pCount].PipeNumber;
                        structure.Q3Value = pipeList[pCount].Q3Value;
                        structure.NoOfObsPerPipe = 1;
                        structure.ObservationList.Add(pipeList[pCount].ObservationList[oCount]);

                        // Every row of a split pipe except the last turns off the division line
                        // and pipe number, so e.g. of a pipe's 3 rows only the third keeps the
                        // PipeStructure defaults for both.
                        if (oCount < pipeList[pCount].ObservationList.Count - 1)
                        {
                            structure.WithDivisionLine = false;
                            structure.WithPipeNumber = false;
                        }

                        structure.DefectSymbol = GetSymbolByOpcode(pipeList[pCount].ObservationList[oCount]);
                        structure.O1Value = pipeList[pCount].ObservationList[oCount].O1Value != null
                                      ? pipeList[pCount].ObservationList[oCount].O1Value
                                      : "";
                        // A non-empty opcode needs at least two characters, since its first two
                        // are taken with Substring(0, 2); an opcode matching neither prefix leaves
                        // TypeSymbol unset.
                        if (!(pipeList[pCount].ObservationList[oCount].Opcode ?? "").Equals(string.Empty))
                        {
                            if ((pipeList[pCount].ObservationList[oCount].Opcode ?? "").Substring(0, 2).Equals(ResourcesOld.CxCOMPANY))
                            {
                                structure.TypeSymbol = ResourcesOld.CxCOMPANY;
                            }
                            else if ((pipeList[pCount].ObservationList[oCount].Opcode ?? "").Substring(0, 2).Equals(ResourcesOld.CxSECTION))
                            {
                                structure.TypeSymbol = ResourcesOld.CxSECTION;
                            }
                        }

                        splitPipeList.Add(structure);
                    }
                }
                else
                {
                    PipeStructure structure = new PipeStructure();
                    structure.PipeNumber = pipeList[pCount].PipeNumber;
                    structure.Q3Value = pipeList[pCount].Q3Value;
                    // NoOfObsPerPipe is copied as is, so a pipe with no observations yields a row
                    // with count 0, no observation and no symbols.
                    structure.NoOfObsPerPipe = pipeList[pCount].NoOfObsPerPipe;
                    if (pipeList[pCount].ObservationList.Count > 0)
                    {
                        structure.ObservationList.Add(pipeList[pCount].ObservationList[0]);
                        structure.DefectSymbol = GetSymbolByOpcode(pipeList[pCount].ObservationList[0]);
                        structure.O1Value = pipeList[pCount].ObservationList[0].O1Value != null
                                      ? pipeList[pCount].ObservationList[0].O1Value
                                      : "";

                        if (!(pipeList[pCount].ObservationList[0].Opcode ?? "").Equals(string.Empty))
                        {
                            if ((pipeList[pCount].ObservationList[0].Opcode ?? "").Substring(0, 2).Equals(ResourcesOld.CxCOMPANY))
                            {
                                structure.TypeSymbol = ResourcesOld.CxCOMPANY;
                            }
                            else if ((pipeList[pCount].ObservationList[0].Opcode ?? "").Substring(0, 2).Equals(ResourcesOld.CxSECTION))
                            {
                                structure.TypeSymbol = ResourcesOld.CxSECTION;
                            }
                        }
                    }
                    splitPipeList.Add(structure);


                }
            }
        }

        /// <summary>
        /// Pads m_pipeListM, m_pipeListL and m_pipeListJ with blank ReportObservation entries so
        /// that, at each pipe index, they hold the same number of rows and the same NoOfObsPerPipe.
        /// Indices 0 to m_noOfJoints are visited, so M and L need m_noOfJoints + 1 entries and J,
        /// read at pCount + 1, needs m_noOfJoints + 2. The lists are changed in place, so they must
        /// be filled before this runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CalculateTotalPipe()
        {
            int iterJoint = m_noOfJoints + 1;
            for (int pCount = 0; pCount < iterJoint; pCount++)
            {
                // Only indices where either list has more than one observation are evened out;
                // e.g. M with 3 and L with 1 get two blanks appended to L, and L takes M's
                // NoOfObsPerPipe.
                if (m_pipeListM[pCount].ObservationList.Count > 1 || m_pipeListL[pCount].ObservationList.Count > 1)
                {
                    if (m_pipeListM[pCount].ObservationList.Count > m_pipeListL[pCount].ObservationList.Count)
                    {
                        ReportObservation observ = new ReportObservation();
                        int tempIterbp = m_pipeListM[pCount].ObservationList.Count -
                                         m_pipeListL[pCount].ObservationList.Count;
                        for (int obsCount = 0;obsCount < tempIterbp;obsCount++)
                        {
                            m_pipeListL[pCount].ObservationList.Add(new ReportObservation());
                        }

                        m_pipeListL[pCount].NoOfObsPerPipe = m_pipeListM[pCount].NoOfObsPerPipe;
                    }
                    else if (m_pipeListL[pCount].ObservationList.Count > m_pipeListM[pCount].ObservationList.Count)
                    {
                        ReportObservation observ = new ReportObservation();
                        int tempIterbp = m_pipeListL[pCount].ObservationList.Count -
                                         m_pipeListM[pCount].ObservationList.Count;
                        for (int obsCount = 0;obsCount < tempIterbp;obsCount++)
                        {
                            m_pipeListM[pCount].ObservationList.Add(new ReportObservation());
                        }

                        m_pipeListM[pCount].NoOfObsPerPipe = m_pipeListL[pCount].NoOfObsPerPipe;
                    }
                }
            }

            for (int pCount = 0; pCount < iterJoint; pCount++)
            {
                // The second pass pairs M at pCount with J at pCount + 1 and runs after the first,
                // so M already carries any padding from L.
                if (m_pipeListM[pCount].ObservationList.Count > 1 || m_pipeListJ[pCount + 1].ObservationList.Count > 1)
                {
                    if (m_pipeListM[pCount].ObservationList.Count > m_pipeListJ[pCount + 1].ObservationList.Count)
                    {
                        ReportObservation observ = new ReportObservation();
                        int tempIterbp = m_pipeListM[pCount].ObservationList.Count -
                                         m_pipeListJ[pCount + 1].ObservationList.Count;
                        List<ReportObservation> observList = new List<ReportObservation>();
                        if (tempIterbp > 0)
                        {
                            //letak dlm list temp
                            observList = new List<ReportObservation>(m_pipeListJ[pCount + 1].ObservationList);
                            //delete dari senarai asal
                            m_pipeListJ[pCount + 1].ObservationList.Clear();
                        }

                        // Blanks go in front of J's own observations, which are added back after
                        // them; e.g. J holding [a] against 3 rows in M becomes [blank, blank, a].
                        for (int obsCount = 0;obsCount < tempIterbp;obsCount++)
                        {
                            m_pipeListJ[pCount + 1].ObservationList.Add(new ReportObservation());
                        }
                        //letak sekali balik
                        m_pipeListJ[pCount + 1].ObservationList.AddRange(observList);

                        m_pipeListJ[pCount + 1].NoOfObsPerPipe = m_pipeListM[pCount].NoOfObsPerPipe;
                    }
                    else if (m_pipeListJ[pCount + 1].ObservationList.Count > m_pipeListM[pCount].ObservationList.Count)
                    {
                        ReportObservation observ = new ReportObservation();
                        int tempIterbp = m_pipeListJ[pCount + 1].ObservationList.Count -
                                         m_pipeListM[pCount].ObservationList.Count;
                        for (int obsCount = 0;obsCount < tempIterbp;obsCount++)
                        {
                            m_pipeListM[pCount].ObservationList.Add(new ReportObservation());
                        }

                        // When J is longer, L is brought up to J's count as well, measured from
                        // L's own count, so M and L both end with at least J's count.
                        tempIterbp = m_pipeListJ[pCount + 1].ObservationList.Count -
                                     m_pipeListL[pCount].ObservationList.Count;
                        for (int obsCount = 0;obsCount < tempIterbp;obsCount++)
                        {
                            m_pipeListL[pCount].ObservationList.Add(new ReportObservation());
                        }

                        // Counts are copied from J rather than recounted from the padded lists.
                        m_pipeListM[pCount].NoOfObsPerPipe = m_pipeListJ[pCount + 1].NoOfObsPerPipe;
                        m_pipeListL[pCount].NoOfObsPerPipe = m_pipeListJ[pCount + 1].NoOfObsPerPipe;
                    }
                }
            }
        }

        /// <summary>
        /// Splits the m_splitPipeListM rows into pages and returns each page's row count in order.
        /// When the rows fit in m_noOfObsOnPage1 a single page holding all rows is returned;
        /// otherwise m_noOfObsOnPage1 is first raised by one, and since it is a field each such
        /// call raises it again, and every page but the last holds that many rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private List<int> FillPageCollection()
        {
            int noOfPage = 0;
            if (m_splitPipeListM.Count > m_noOfObsOnPage1)
            {
                m_noOfObsOnPage1++;
                // After the increase the row count is at least the new capacity, so two or more
                // pages follow; an exact multiple adds one page beyond the quotient, e.g. capacity
                // 5 becomes 6 and 12 rows give 12 / 6 + 1 = 3 pages, listed as [6, 6, 0].
                if (m_splitPipeListM.Count % m_noOfObsOnPage1 == 0)
                {
                    noOfPage = m_splitPipeListM.Count / m_noOfObsOnPage1 + 1;
                }
                else
                {
                    // Otherwise pages round up, e.g. 13 rows at 6 per page give 3 pages, listed as
                    // [6, 6, 1].
                    noOfPage = (int)Math.Ceiling((decimal)m_splitPipeListM.Count / (decimal)m_noOfObsOnPage1);
                }
            }
            else
            {
                noOfPage = 1;
            }

            List<int> splitPageList = new List<int>();
            int tempCountdown = m_splitPipeListM.Count;

            if (noOfPage == 1)
            {
                splitPageList.Add(m_splitPipeListM.Count);
            }
            else
            {
                for (int i = 0; i < noOfPage; i++)
                {
                    // The last page takes whatever remains after the full pages, which is 0 when
                    // an extra page was added for an exact multiple.
                    if (i == noOfPage - 1)
                    {
                        splitPageList.Add(tempCountdown);
                        tempCountdown = 0;
                    }
                    else
                    {
                        splitPageList.Add(m_noOfObsOnPage1);
                        // The remainder is recomputed from the number of pages listed so far
                        // rather than decremented.
                        tempCountdown = m_splitPipeListM.Count - splitPageList.Count * m_noOfObsOnPage1;
                    }
                }
            }
            return splitPageList;
        }

        #endregion
    }
}
