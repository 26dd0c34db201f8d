/*
 * Lays out the observation area of a section inspection report in the List & Label DOM, page by
 * page, as three rows of equal-width columns: the J list row above startYAreaM, the M list row
 * starting at it, and the L list row below it. For each page it creates one conditional layer,
 * walks that page's column count from m_pageList, and for every column adds text objects and
 * vertical separator lines, with millimetre positions scaled by 1000. The J pass runs first, then
 * a combined M and L pass, both sharing the page layer, the column x origin and the same
 * per-column text block layout. The pipe-number grouping counters are declared outside the page
 * loop, so they carry from one page to the next. After both passes, PrintPipeGraphic and
 * PrintObservationSymbol are called for the page with the same layer and page index.
 */
namespace TORLATIX.ValvaRia.Reporting
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using TORLATIX.ValvaRia;
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.DrawGraph;
    using combit.ListLabel18.Dom;

    /// <summary>
    /// Japanese layout
    /// </summary>
    public class JAPSectionInspection : SectionInspectionReport
    {
        /// <summary>
        /// Draws the observation rows for all pages into projList. startX is the left edge of the
        /// node box and startYAreaM the top of the M row, both in millimetres. Each row is
        /// obsWidthMM high and is split vertically into pipe number or section name (3), pictures
        /// (3), observation text (17), order code (3) and distance (5), which add up to 31. The J
        /// row sits one row height above startYAreaM, and the L row one row height below it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void PrintObservationBlock(ProjectList projList, double startX, double startYAreaM)
        {
            // objText, para and line are reused: a fresh object is built against objList or
            // objText.Paragraphs for every box or line, and its LayerId is set to the current page
            // layer.
            ObjectText objText;
            Layer objLayer;
            Paragraph para;
            ObjectLine line;
            string strTmp = "";
            string strTmp1 = "";
            string strColor = "";
            string strPictures = "";
            decimal fTmp = 0;

            // Scaled x of the first M column in a run of columns without a pipe number; 0 means no
            // run is open.
            int pipeX = 0;
            // Same as pipeX, but for the J row, and reset separately from it.
            int pipeObsStartX = 0;

            // Number of M columns in the open run, so the pipe number text can span the run plus
            // the column that carries the number.
            int pipeObs = 0;
            // Number of J columns in the open run; used together with pipeObsStartX.
            int noColOb = 0;

            // Index into the split pipe lists for the current column. It is recomputed for each
            // pass because the J list is offset by one and the M and L lists are not.
            int splitListIndex = 0;

            // Also the length of every vertical separator line, which is set as 31000 in scaled
            // units.
            int obsWidthMM = 31; // height of the observation blocks

            // Middle of the node box to the left of the columns.
            double nodeCentreX = 0;

            // Left x of the first J column. It is assigned only at the first column of the first
            // page and then reused for every page.
            double objectLineX = 0;
            //With Margins
            double objOriginXObs = 0;

            // All text boxes and lines below are added to this collection.
            CollectionObjectBases objList = projList.Objects;

            //Setting for Header
            projList.ProjectParameters["mm"].Contents = String.Format("{0}", m_pageList.Count);

            if (m_printOptions.printPipeStartAtNodeCentre)
            {
                // Worked example: startX 10 and m_nodeWidth 20 give nodeCentreX 20 and
                // objOriginXObs 30.
                nodeCentreX = startX + m_nodeWidth / 2d;
                objOriginXObs = startX + m_nodeWidth;
            }
            else
            {
                nodeCentreX = startX + m_nodeWidth / 2d;
                objOriginXObs = startX + m_nodeWidth;
            }
            // Loop for multiple pages
            for (int i = 0; i <= m_pageList.Count - 1; i++)
            {
                // Layer to apply header conditions
                objLayer = new Layer(projList.Layers);
                // One layer per page, numbered from 1. Every object created while handling page i
                // is assigned to this layer.
                objLayer.Name = "headerLayerPage" + (i + 1);
                // The layer condition compares the "mm" project parameter, set above to the page
                // count, with this page's 1-based number.
                objLayer.Condition = "mm == " + (i + 1);

                // m_pageList[i] holds the number of columns on page i, and j counts from 0 on
                // every page, so column x positions restart at the left edge on each page.
                for (int j = 0; j < m_pageList[i]; j++)
                {
                    // Top separator
                    if (i == 0 && j == 0)
                    {
                        // When the pipe starts at the node centre, an extra full-height line is
                        // placed at the node centre above the J row.
                        if (m_printOptions.printPipeStartAtNodeCentre)
                        {
                            line = new ObjectLine(objList);
                            line.Position.Set((int)(nodeCentreX * 1000), (int)((startYAreaM - obsWidthMM) * 1000), 0, 31000);
                            line.Width = "24480";
                            line.LayerId = Convert.ToInt32(objLayer.LayerId);
                        }
                        line = new ObjectLine(objList);
                        // Left edge of the J row, half a column to the right of objOriginXObs.
                        // Example: nodeCentreX 20, m_nodeWidth 20 and m_obsColumnWidth 16 give 20
                        // + 10 + 8 = 38, while objOriginXObs is 30.
                        line.Position.Set((int)((nodeCentreX + m_nodeWidth / 2d + m_obsColumnWidth / 2) * 1000), (int)((startYAreaM - obsWidthMM) * 1000), 0, 31000);
                        line.Width = "24480";
                        line.LayerId = Convert.ToInt32(objLayer.LayerId);
                        // Stored once here and used as the J column origin for every later column
                        // and page.
                        objectLineX = nodeCentreX + m_nodeWidth / 2d + m_obsColumnWidth / 2;

                    }

                    // The page stride is always m_noOfObsOnPage1, even on later pages. Example:
                    // page index 1, a stride of 10 and j = 2 give index 13.
                    splitListIndex = j + i * m_noOfObsOnPage1 + 1; // +1 for startpipe
                    // The bounds check lets J columns past the end of m_splitPipeListJ stay empty
                    // instead of failing.
                    if (splitListIndex < m_splitPipeListJ.Count) // +1 for startpipe
                    {
                        // Only entries with at least one observation get a text block; only
                        // ObservationList[0] is printed.
                        if (m_splitPipeListJ[splitListIndex].ObservationList.Count > 0)
                        {
                            // if there is no pipe number we count the number of observations
                            // if there is a given pipe number we draw the line across the observations with no pipe number
                            if (m_splitPipeListJ[splitListIndex].WithPipeNumber == false)
                            {
                                // Opens a run at this column if none is open. Each further column
                                // without a pipe number only increases noColOb.
                                if (pipeObsStartX == 0)
                                    pipeObsStartX = (int)((objectLineX + j * m_obsColumnWidth) * 1000);

                                noColOb++;
                            }
                            else
                            {
                                // The index is at least 1 here because of the +1 offset. The upper
                                // limit leaves out the last list entry.
                                if (splitListIndex > 0 && splitListIndex < m_splitPipeListJ.Count - 1) // -1 for endpipe
                                {

                                    objText = new ObjectText(objList);
                                    // With no open run, the pipe number fills this column only.
                                    // With an open run, it spans the run plus this column.
                                    // Example: columns 3 and 4 have no number and column 5 has
                                    // one, so the box starts at column 3 and is 3 columns wide.
                                    if (pipeObsStartX == 0)
                                        objText.Position.Set((int)((objectLineX + j * m_obsColumnWidth) * 1000), (int)((startYAreaM - obsWidthMM) * 1000), m_obsColumnWidth * 1000, 3000);
                                    else
                                        objText.Position.Set(pipeObsStartX, (int)((startYAreaM - obsWidthMM) * 1000), (noColOb + 1) * m_obsColumnWidth * 1000, 3000);

                                    para = new Paragraph(objText.Paragraphs);
                                    para.Contents = string.Format("{0}", m_splitPipeListJ[splitListIndex].PipeNumber);
                                    para.Font.FaceName = string.Format("{0}", "Arial");
                                    para.Font.Size = "18 * 0.85";
                                    para.Alignment = "3";
                                    objText.LayerId = Convert.ToInt32(objLayer.LayerId);

                                    // Closes the run so the next column without a pipe number
                                    // starts a new one.
                                    pipeObsStartX = 0;
                                    noColOb = 0;
                                }
                            }

                            // A Counter of 0 skips the whole text block, so the column keeps only
                            // its pipe number and division line.
                            if (m_splitPipeListJ[splitListIndex].ObservationList[0].Counter != 0)
                            {
                                strColor = "Black";

                                // The order code is the fourth character of Opcode. Opcodes
                                // shorter than four characters leave strTmp1 empty.
                                strTmp = m_splitPipeListJ[splitListIndex].ObservationList[0].Opcode;
                                strTmp1 = "";
                                if (strTmp.Length >= 3 + 1)
                                    strTmp1 = strTmp.Substring(3, 1);

                                // Example: an Opcode whose fourth character is "1" gives Yellow;
                                // "2" gives Green; "0" gives Orange; any other character, or none,
                                // keeps Black.
                                if (strTmp1.Equals("2", StringComparison.InvariantCultureIgnoreCase) == true)
                                {
                                    strColor = "Green";
                                }
                                else if (strTmp1.Equals("1", StringComparison.InvariantCultureIgnoreCase) == true)
                                {
                                    strColor = "Yellow";
                                }
                                else if (strTmp1.Equals("0", StringComparison.InvariantCultureIgnoreCase) == true)
                                {
                                    strColor = "Orange";
                                }

                                // Reset per column so picture numbers from an earlier column do
                                // not leak into this one.
                                strPictures = "";
                                // check for pictures
                                if (m_splitPipeListJ[splitListIndex].ObservationList[0].PictureList.Count > 0)
                                {
                                    // Joins the FileNo of every picture with ";". For example,
                                    // pictures 12 and 15 give "12;15", and a single picture gives
                                    // "12" with no separator.
                                    for (int ip = 0; ip < m_splitPipeListJ[splitListIndex].ObservationList[0].PictureList.Count; ip++)
                                    {
                                        if (strPictures.Length == 0)
                                        {
                                            strPictures += m_splitPipeListJ[splitListIndex].ObservationList[0].PictureList[ip].FileNo;
                                        }
                                        else
                                        {
                                            strPictures = strPictures + ";" + m_splitPipeListJ[splitListIndex].ObservationList[0].PictureList[ip].FileNo;
                                        }
                                    }
                                }
                                //' Pictures
                                objText = new ObjectText(objList);
                                // Pictures line, 3 below the top of the J row, leaving room for
                                // the pipe number above it.
                                objText.Position.Set((int)((objectLineX + j * m_obsColumnWidth) * 1000), (int)((startYAreaM - obsWidthMM + 3) * 1000), m_obsColumnWidth * 1000, 3000);
                                para = new Paragraph(objText.Paragraphs);
                                para.Contents = string.Format("{0}", strPictures);
                                para.Font.FaceName = string.Format("{0}", "Arial");
                                para.Font.Size = "18 * 0.85";
                                para.Alignment = "3";
                                objText.LayerId = Convert.ToInt32(objLayer.LayerId);

                                //'Observation short text
                                PrintReconstructedObservation(projList, objLayer, (int)((objectLineX + j * m_obsColumnWidth) * 1000), (int)((startYAreaM - obsWidthMM + 3 + 3) * 1000), m_obsColumnWidth * 1000, 17000, m_splitPipeListJ[splitListIndex].ObservationList[0].ObsText, strColor);

                                //' Ordercode
                                objText = new ObjectText(objList);
                                // The order code digit is printed in the same colour it selected,
                                // below the 17-high observation text drawn by
                                // PrintReconstructedObservation.
                                objText.Position.Set((int)((objectLineX + j * m_obsColumnWidth) * 1000), (int)((startYAreaM - obsWidthMM + 3 + 3 + 17) * 1000), m_obsColumnWidth * 1000, 3000);
                                para = new Paragraph(objText.Paragraphs);
                                para.Contents = string.Format("{0}", strTmp1 ?? "");
                                para.Font.FaceName = string.Format("{0}", "Arial");
                                para.Font.Size = "18 * 0.85";
                                para.Alignment = "3";
                                para.Font.Color = strColor;
                                objText.LayerId = Convert.ToInt32(objLayer.LayerId);
                                //'Distance Start+End
                                string strCode2 = "";
                                int nTag2 = 0;
                                decimal fdistancestart = 0;
                                decimal fdistanceend = 0;
                                bool endDistanceSet = false;

                                // The end distance defaults to the start distance, so a missing
                                // match prints the same value twice.
                                fdistancestart = m_splitPipeListJ[splitListIndex].ObservationList[0].Distance;
                                fdistanceend = fdistancestart;
                                // A CDcode2 of a single space marks an observation whose end
                                // distance has to be looked up; a null CDcode2 counts as empty and
                                // does not match.
                                if ((m_splitPipeListJ[splitListIndex].ObservationList[0].CDcode2 ?? "") == (" " ?? ""))
                                {
                                    strCode2 = (m_splitPipeListJ[splitListIndex].ObservationList[0].CDcode1 ?? "");
                                    // Expects CDcode1 to hold a leading character followed by an
                                    // integer tag. For example, "A3" gives tag 3.
                                    nTag2 = Convert.ToInt32(strCode2.Substring(1));

                                    // The search runs over the whole m_observationListJ, not just
                                    // this split entry. The first entry with CDcode2 "m" and the
                                    // same tag supplies the end distance. Every "m" entry reached
                                    // must also carry a parsable number after its first character.
                                    for (int ix = 0; ix < m_observationListJ.Count; ix++)
                                    {
                                        if ((m_observationListJ[ix].CDcode2 ?? "").Equals("m") == true)
                                        {
                                            if (Convert.ToInt32((m_observationListJ[ix].CDcode1 ?? "").Substring(1)).Equals(nTag2) == true)
                                            {
                                                fdistanceend = m_observationListJ[ix].Distance;
                                                break;
                                            }
                                        }
                                    }
                                    // Set even when no matching entry was found, so the two-value
                                    // format is still used.
                                    endDistanceSet = true;
                                }

                                objText = new ObjectText(objList);
                                // Distance box is 5 high, at the bottom of the 31-high row
                                // (3+3+17+3 = 26 down).
                                objText.Position.Set((int)((objectLineX + j * m_obsColumnWidth) * 1000), (int)((startYAreaM - obsWidthMM + 3 + 3 + 20) * 1000), m_obsColumnWidth * 1000, 5000);

                                para = new Paragraph(objText.Paragraphs);
                                // With endDistanceSet, the output is for example "4.20m 12.50m";
                                // otherwise it is just "4.20". Both use two decimals with the m_ci
                                // culture.
                                fTmp = m_splitPipeListJ[splitListIndex].ObservationList[0].Distance;
                                if (endDistanceSet)
                                    para.Contents = string.Format("{0}m {1}m", fdistancestart.ToString("0.00", m_ci), fdistanceend.ToString("0.00", m_ci));
                                else
                                    para.Contents = string.Format("{0}", fTmp.ToString("0.00", m_ci));
                                para.Font.FaceName = string.Format("{0}", "Arial");
                                // The size expression scales the usual font by a further 0.8 so
                                // two distances fit in one column.
                                para.Font.Size = "18 * 0.85 * 0.8";
                                para.Alignment = "3";
                                objText.LayerId = Convert.ToInt32(objLayer.LayerId);
                            }
                            // draw separator line if split modification
                            if (m_splitPipeListJ[splitListIndex].WithDivisionLine == true)
                            {
                                // A division line is drawn at the right edge of column j, i.e. the
                                // left edge of column j + 1.
                                line = new ObjectLine(objList);
                                line.Position.Set((int)((objectLineX + (j + 1) * m_obsColumnWidth) * 1000), (int)((startYAreaM - obsWidthMM) * 1000), 0, 31000);
                                line.Width = "24480";
                                line.LayerId = Convert.ToInt32(objLayer.LayerId);
                            }

                            // This checks the second-to-last column of the last page. Only in that
                            // column is a closing line added, and only when the pipe starts at the
                            // node centre.
                            if ((i == (m_pageList.Count - 1)) && (j == (m_pageList[i] - 2)))
                            {
                                // Bottom separator if the section end is with an observation
                                if (m_printOptions.printPipeStartAtNodeCentre)
                                {
                                    line = new ObjectLine(objList);
                                    // Example with objectLineX 38, m_obsColumnWidth 16,
                                    // m_nodeWidth 20 and j 4: 38 + 80 + 8 + 10 = 136.
                                    line.Position.Set((int)((objectLineX + (j + 1) * m_obsColumnWidth + m_obsColumnWidth / 2 + m_nodeWidth / 2d) * 1000), (int)((startYAreaM - obsWidthMM) * 1000), 0, 31000);
                                    line.Width = "24480";
                                    line.LayerId = Convert.ToInt32(objLayer.LayerId);
                                }
                            }
                        }
                        else
                        {
                            // z.B. Start bez. Ende
                            if (splitListIndex > 0 && splitListIndex < m_splitPipeListJ.Count - 1) // -1 for endpipe
                            {
                                // A J entry without observations shows only its pipe number in its
                                // own column and a closing line at its right edge. It does not
                                // touch the open run counters.
                                objText = new ObjectText(objList);
                                objText.Position.Set((int)((objectLineX + j * m_obsColumnWidth) * 1000), (int)((startYAreaM - obsWidthMM) * 1000), m_obsColumnWidth * 1000, 3000);
                                para = new Paragraph(objText.Paragraphs);
                                para.Contents = string.Format("{0}", m_splitPipeListJ[splitListIndex].PipeNumber);
                                para.Font.FaceName = string.Format("{0}", "Arial");
                                para.Font.Size = "18 * 0.85";
                                para.Alignment = "3";
                                objText.LayerId = Convert.ToInt32(objLayer.LayerId);

                                // Right edge of this column, the same position as a division line.
                                line = new ObjectLine(objList);
                                line.Position.Set((int)((objectLineX + (j + 1) * m_obsColumnWidth) * 1000), (int)((startYAreaM - obsWidthMM) * 1000), 0, 31000);
                                line.Width = "24480";
                                line.LayerId = Convert.ToInt32(objLayer.LayerId);

                                // Same closing line rule as for columns with observations.
                                if ((i == (m_pageList.Count - 1)) && (j == (m_pageList[i] - 2)))
                                {
                                    // Bottom separator if the section end is with an observation
                                    if (m_printOptions.printPipeStartAtNodeCentre)
                                    {
                                        line = new ObjectLine(objList);
                                        line.Position.Set((int)((objectLineX + (j + 1) * m_obsColumnWidth + m_obsColumnWidth / 2 + m_nodeWidth / 2d) * 1000), (int)((startYAreaM - obsWidthMM) * 1000), 0, 31000);
                                        line.Width = "24480";
                                        line.LayerId = Convert.ToInt32(objLayer.LayerId);
                                    }
                                }
                            }
                        }
                    }
                }

                /*************** Read List M ********************************************/
                for (int j = 0; j < m_pageList[i]; j++)
                {
                    // Top separator
                    if (i == 0 && j == 0)
                    {
                        // Left edge line of the M row, drawn once at the first column of the first
                        // page.
                        line = new ObjectLine(objList);
                        line.Position.Set((int)(objOriginXObs * 1000), (int)(startYAreaM * 1000), 0, 31000);
                        line.Width = "24480";
                        line.LayerId = Convert.ToInt32(objLayer.LayerId);
                    }

                    // Unlike the J index, there is no +1 offset and no bounds check.
                    // m_splitPipeListM and m_splitPipeListL must hold an entry for every column
                    // index reached here.
                    splitListIndex = j + i * m_noOfObsOnPage1;
                    // The M row follows the same rules as the J row, but is placed at startYAreaM
                    // and uses objOriginXObs and the pipeX and pipeObs counters.
                    if (m_splitPipeListM[splitListIndex].ObservationList.Count > 0)
                    {
                        // if there is no pipe number we count the number of observations
                        // if there is a given pipe number we draw the line across the observations with no pipe number
                        if (m_splitPipeListM[splitListIndex].WithPipeNumber == false)
                        {
                            // Opens an M run at this column if none is open. pipeObs counts the
                            // columns in the run.
                            if (pipeX == 0)
                                pipeX = (int)((objOriginXObs + j * m_obsColumnWidth) * 1000);
                            //End
                            pipeObs++;
                        }
                        else
                        {
                            // Unlike the J row, the pipe number is printed for every index,
                            // including the first and last list entries.
                            objText = new ObjectText(objList);
                            if (pipeX == 0)
                                objText.Position.Set((int)((objOriginXObs + j * m_obsColumnWidth) * 1000), (int)(startYAreaM * 1000), m_obsColumnWidth * 1000, 3000);
                            else
                                objText.Position.Set(pipeX, (int)(startYAreaM * 1000), (pipeObs + 1) * m_obsColumnWidth * 1000, 3000);

                            para = new Paragraph(objText.Paragraphs);
                            para.Contents = string.Format("{0}", m_splitPipeListM[splitListIndex].PipeNumber);
                            para.Font.FaceName = string.Format("{0}", "Arial");
                            para.Font.Size = "18 * 0.85";
                            para.Alignment = "3";
                            objText.LayerId = Convert.ToInt32(objLayer.LayerId);

                            // Closes the M run.
                            pipeX = 0;
                            pipeObs = 0;
                        }

                        // Counter 0 leaves only the pipe number and the optional division line in
                        // this M column.
                        if (m_splitPipeListM[splitListIndex].ObservationList[0].Counter != 0)
                        {
                            strColor = "Black";
                            // Same fourth-character order code and colour mapping as the J row.
                            strTmp = m_splitPipeListM[splitListIndex].ObservationList[0].Opcode;
                            strTmp1 = "";
                            if (strTmp.Length >= 3 + 1)
                                strTmp1 = strTmp.Substring(3, 1);

                            if (strTmp1.Equals("2", StringComparison.InvariantCultureIgnoreCase) == true)
                            {
                                strColor = "Green";
                            }
                            else if (strTmp1.Equals("1", StringComparison.InvariantCultureIgnoreCase) == true)
                            {
                                strColor = "Yellow";
                            }
                            else if (strTmp1.Equals("0", StringComparison.InvariantCultureIgnoreCase) == true)
                            {
                                strColor = "Orange";
                            }

                            // Cleared so the M column does not reuse the picture numbers from the
                            // J pass.
                            strPictures = "";

                            // check for pictures
                            if (m_splitPipeListM[splitListIndex].ObservationList[0].PictureList.Count > 0)
                            {
                                for (int ip = 0; ip < (m_splitPipeListM[splitListIndex].ObservationList[0].PictureList.Count); ip++)
                                {
                                    if (strPictures.Length == 0)
                                    {
                                        strPictures += m_splitPipeListM[splitListIndex].ObservationList[0].PictureList[ip].FileNo;
                                    }
                                    else
                                    {
                                        strPictures = strPictures + ";" + m_splitPipeListM[splitListIndex].ObservationList[0].PictureList[ip].FileNo;
                                    }
                                }
                            }
                            // Pictures
                            objText = new ObjectText(objList);
                            // Same vertical layout as the J row, offset from startYAreaM instead
                            // of from startYAreaM - obsWidthMM.
                            objText.Position.Set((int)((objOriginXObs + j * m_obsColumnWidth) * 1000), (int)((startYAreaM + 3) * 1000), m_obsColumnWidth * 1000, 3000);
                            para = new Paragraph(objText.Paragraphs);
                            para.Contents = string.Format("{0}", strPictures);
                            para.Font.FaceName = string.Format("{0}", "Arial");
                            para.Font.Size = "18 * 0.85";
                            para.Alignment = "3";
                            objText.LayerId = Convert.ToInt32(objLayer.LayerId);

                            //' Observation short text
                            PrintReconstructedObservation(projList, objLayer, (int)((objOriginXObs + j * m_obsColumnWidth) * 1000), (int)((startYAreaM + 3 + 3) * 1000), m_obsColumnWidth * 1000, 17000, m_splitPipeListM[splitListIndex].ObservationList[0].ObsText, strColor);

                            //' Ordercode
                            objText = new ObjectText(objList);
                            // Order code line at 3+3+17 = 23 below the M row top, in the colour
                            // chosen above.
                            objText.Position.Set((int)((objOriginXObs + j * m_obsColumnWidth) * 1000), (int)((startYAreaM + 3 + 3 + 17) * 1000), m_obsColumnWidth * 1000, 3000);
                            para = new Paragraph(objText.Paragraphs);
                            para.Contents = string.Format("{0}", strTmp1 ?? "");
                            para.Font.FaceName = string.Format("{0}", "Arial");
                            para.Font.Size = "18 * 0.85";
                            para.Alignment = "3";
                            para.Font.Color = strColor;
                            objText.LayerId = Convert.ToInt32(objLayer.LayerId);
                            //' Distance Start+End
                            string strCode2 = "";
                            int nTag2 = 0;
                            decimal fdistancestart = 0;
                            decimal fdistanceend = 0;
                            bool endDistanceSet = false;

                            fdistancestart = m_splitPipeListM[splitListIndex].ObservationList[0].Distance;
                            fdistanceend = fdistancestart;
                            // Same end-distance lookup as the J row, but the search covers
                            // m_observationListM.
                            if ((m_splitPipeListM[splitListIndex].ObservationList[0].CDcode2 ?? "") == (" "))
                            {
                                strCode2 = (m_splitPipeListM[splitListIndex].ObservationList[0].CDcode1 ?? "");
                                nTag2 = Convert.ToInt32(strCode2.Substring(1));

                                // The first matching "m" entry wins. If nothing matches, the end
                                // distance stays equal to the start distance.
                                for (int i1 = 0; i1 < m_observationListM.Count; i1++)
                                {
                                    if ((m_observationListM[i1].CDcode2 ?? "").Equals("m"))
                                    {
                                        if (Convert.ToInt32((m_observationListM[i1].CDcode1 ?? "").Substring(1)).Equals(nTag2))
                                        {
                                            fdistanceend = m_observationListM[i1].Distance;
                                            break;
                                        }
                                    }
                                }
                                endDistanceSet = true;
                            }

                            objText = new ObjectText(objList);
                            // Distance box at 26 below the M row top, 5 high.
                            objText.Position.Set((int)((objOriginXObs + j * m_obsColumnWidth) * 1000), (int)((startYAreaM + 3 + 3 + 20) * 1000), m_obsColumnWidth * 1000, 5000);
                            para = new Paragraph(objText.Paragraphs);
                            fTmp = m_splitPipeListM[splitListIndex].ObservationList[0].Distance;
                            if (endDistanceSet)
                                para.Contents = string.Format("{0}m {1}m", fdistancestart.ToString("0.00", m_ci), fdistanceend.ToString("0.00", m_ci));
                            else
                                para.Contents = string.Format("{0}", fTmp.ToString("0.00", m_ci));
                            para.Font.FaceName = string.Format("{0}", "Arial");
                            para.Font.Size = "18 * 0.85 * 0.8";
                            para.Alignment = "3";
                            objText.LayerId = Convert.ToInt32(objLayer.LayerId);
                        }
                        // draw separator line if split modification
                        if (m_splitPipeListM[splitListIndex].WithDivisionLine == true)
                        {
                            // Right edge of column j in the M row, full row height.
                            line = new ObjectLine(objList);
                            line.Position.Set((int)((objOriginXObs + (j + 1) * m_obsColumnWidth) * 1000), (int)(startYAreaM * 1000), 0, 31000);
                            line.Width = "24480";
                            line.LayerId = Convert.ToInt32(objLayer.LayerId);
                        }
                    }
                    else
                    {
                        // M entry without observations: the pipe number in its own column plus a
                        // closing line. The pipeX run is left as it is.
                        objText = new ObjectText(objList);
                        objText.Position.Set((int)((objOriginXObs + j * m_obsColumnWidth) * 1000), (int)(startYAreaM * 1000), m_obsColumnWidth * 1000, 3000);
                        para = new Paragraph(objText.Paragraphs);
                        para.Contents = string.Format("{0}", m_splitPipeListM[splitListIndex].PipeNumber);
                        para.Font.FaceName = string.Format("{0}", "Arial");
                        para.Font.Size = "18 * 0.85";
                        para.Alignment = "3";
                        objText.LayerId = Convert.ToInt32(objLayer.LayerId);
                        // Closing line at the right edge of this column.
                        line = new ObjectLine(objList);
                        line.Position.Set((int)((objOriginXObs + (j + 1) * m_obsColumnWidth) * 1000), (int)(startYAreaM * 1000), 0, 31000);
                        line.Width = "24480";
                        line.LayerId = Convert.ToInt32(objLayer.LayerId);
                    }
                    if (i == 0 && j == 0)
                    {
                        // Left edge line of the L row, once at the first column of the first page,
                        // one row height below the M row's edge line.
                        line = new ObjectLine(objList);
                        line.Position.Set((int)(objOriginXObs * 1000), (int)((startYAreaM + obsWidthMM) * 1000), 0, 31000);
                        line.Width = "24480";
                        line.LayerId = Convert.ToInt32(objLayer.LayerId);
                    }

                    /*************** Read List L and write *********************************/
                    if (m_splitPipeListL[splitListIndex].ObservationList.Count > 0)
                    {
                        //'Print lateral section name
                        if (m_splitPipeListL[splitListIndex].ObservationList[0].LateralSectionRef != Guid.Empty)
                        {
                            // The lateral section label is built from the VIEW_R and
                            // INSPECTIONNAME values of the referenced section. An empty Guid skips
                            // the lookup.
                            string strSectionName = string.Empty;
                            int nSectionId = -1;
                            Section sectionObj;
                            // If the lookup gives no valid section, no label is printed, but the
                            // rest of the L column is still drawn.
                            sectionObj =  GeneralPrintSettings.CommonUserDatabase.FindSectionByPK(m_splitPipeListL[splitListIndex].ObservationList[0].LateralSectionRef);
                            if (BaseObjects.IsValid(sectionObj))
                            {
                                // The properties are checked by reflection on the Data type before
                                // the indexer is read. A section whose Data lacks VIEW_R keeps an
                                // empty name, and one lacking INSPECTIONNAME keeps -1.
                                object tmpObj = sectionObj.Data.GetType().GetProperty("VIEW_R");
                                if (tmpObj != null)
                                    strSectionName = sectionObj["VIEW_R"] + string.Empty;
                                tmpObj = sectionObj.Data.GetType().GetProperty("INSPECTIONNAME");
                                if (tmpObj != null)
                                    nSectionId = Convert.ToInt32(sectionObj["INSPECTIONNAME"]);

                                // The label sits in the top 3 of the L row, where the J and M rows
                                // show the pipe number.
                                objText = new ObjectText(objList);
                                objText.Position.Set((int)((objOriginXObs + j * m_obsColumnWidth) * 1000), (int)((startYAreaM + obsWidthMM) * 1000), m_obsColumnWidth * 1000, 3000);
                                para = new Paragraph(objText.Paragraphs);
                                // The number is appended with no separator. For example, name
                                // "S-12" with inspection name 3 gives "S-123"; with -1 only "S-12"
                                // is printed.
                                if (nSectionId == -1)
                                    para.Contents = string.Format("{0}", strSectionName);
                                else
                                    para.Contents = string.Format("{0}", strSectionName + nSectionId.ToString(m_ci));
                                para.Font.FaceName = string.Format("{0}", "Arial");
                                para.Font.Size = "18 * 0.85 * 0.8";
                                para.Alignment = "3";
                                para.Wrapping.Line = "20";
                                objText.LayerId = Convert.ToInt32(objLayer.LayerId);
                            }
                        }

                        // Counter 0 leaves only the lateral label and the optional division line
                        // in this L column.
                        if (m_splitPipeListL[splitListIndex].ObservationList[0].Counter != 0)
                        {
                            strColor = "Black";

                            // Same order code and colour rules as the J and M rows.
                            strTmp = m_splitPipeListL[splitListIndex].ObservationList[0].Opcode;
                            strTmp1 = "";
                            if (strTmp.Length >= 3 + 1)
                                strTmp1 = strTmp.Substring(3, 1);

                            if (strTmp1.Equals("2", StringComparison.InvariantCultureIgnoreCase) == true)
                            {
                                strColor = "Green";
                            }
                            else if (strTmp1.Equals("1", StringComparison.InvariantCultureIgnoreCase) == true)
                            {
                                strColor = "Yellow";
                            }
                            else if (strTmp1.Equals("0", StringComparison.InvariantCultureIgnoreCase) == true)
                            {
                                strColor = "Orange";
                            }

                            // Reset so picture numbers from the M pass of the same column are not
                            // repeated here.
                            strPictures = "";
                            // check for pictures
                            if (m_splitPipeListL[splitListIndex].ObservationList[0].PictureList.Count > 0)
                            {
                                for (int ip = 0; ip < (m_splitPipeListL[splitListIndex].ObservationList[0].PictureList.Count); ip++)
                                {
                                    if (strPictures.Length == 0)
                                    {
                                        strPictures += m_splitPipeListL[splitListIndex].ObservationList[0].PictureList[ip].FileNo;
                                    }
                                    else
                                    {
                                        strPictures = strPictures + ";" + m_splitPipeListL[splitListIndex].ObservationList[0].PictureList[ip].FileNo;
                                    }
                                }
                            }
                            // Pictures
                            objText = new ObjectText(objList);
                            // L row pictures at 3 below its top, i.e. startYAreaM + obsWidthMM +
                            // 3.
                            objText.Position.Set((int)((objOriginXObs + j * m_obsColumnWidth) * 1000), (int)((startYAreaM + obsWidthMM + 3) * 1000), m_obsColumnWidth * 1000, 3000);
                            para = new Paragraph(objText.Paragraphs);
                            para.Contents = string.Format("{0}", strPictures);
                            para.Font.FaceName = string.Format("{0}", "Arial");
                            para.Font.Size = "18 * 0.85";
                            para.Alignment = "3";
                            objText.LayerId = Convert.ToInt32(objLayer.LayerId);

                            //' Observation short text
                            PrintReconstructedObservation(projList, objLayer, (int)((objOriginXObs + j * m_obsColumnWidth) * 1000), (int)((startYAreaM + obsWidthMM + 3 + 3) * 1000), m_obsColumnWidth * 1000, 17000, m_splitPipeListL[splitListIndex].ObservationList[0].ObsText, strColor);

                            //' Ordercode
                            objText = new ObjectText(objList);
                            // Order code in its colour, 23 below the L row top.
                            objText.Position.Set((int)((objOriginXObs + j * m_obsColumnWidth) * 1000), (int)((startYAreaM + obsWidthMM + 3 + 3 + 17) * 1000), m_obsColumnWidth * 1000, 3000);
                            para = new Paragraph(objText.Paragraphs);
                            para.Contents = string.Format("{0}", strTmp1 ?? "");
                            para.Font.FaceName = string.Format("{0}", "Arial");
                            para.Font.Size = "18 * 0.85";
                            para.Alignment = "3";
                            para.Font.Color = strColor;
                            objText.LayerId = Convert.ToInt32(objLayer.LayerId);
                            //' Distance Start+End
                            string strCode2 = "";
                            int nTag2 = 0;
                            decimal fdistancestart = 0;
                            decimal fdistanceend = 0;
                            bool endDistanceSet = false;

                            fdistancestart = m_splitPipeListL[splitListIndex].ObservationList[0].Distance;
                            fdistanceend = fdistancestart;
                            // End-distance lookup against m_observationListL; the same CDcode1
                            // format is expected as in the J and M rows.
                            if ((m_splitPipeListL[splitListIndex].ObservationList[0].CDcode2 ?? "") == (" "))
                            {
                                strCode2 = (m_splitPipeListL[splitListIndex].ObservationList[0].CDcode1 ?? "");
                                nTag2 = Convert.ToInt32(strCode2.Substring(1));

                                for (int i1 = 0; i1 < m_observationListL.Count; i1++)
                                {
                                    if ((m_observationListL[i1].CDcode2 ?? "").Equals("m"))
                                    {
                                        if (Convert.ToInt32((m_observationListL[i1].CDcode1 ?? "").Substring(1)).Equals(nTag2))
                                        {
                                            fdistanceend = m_observationListL[i1].Distance;
                                            break;
                                        }
                                    }
                                }
                                endDistanceSet = true;
                            }

                            objText = new ObjectText(objList);
                            // Distance box at the bottom of the L row, 26 below its top.
                            objText.Position.Set((int)((objOriginXObs + j * m_obsColumnWidth) * 1000), (int)((startYAreaM + obsWidthMM + 3 + 3 + 20) * 1000), m_obsColumnWidth * 1000, 5000);
                            para = new Paragraph(objText.Paragraphs);
                            fTmp = m_splitPipeListL[splitListIndex].ObservationList[0].Distance;

                            if (endDistanceSet)
                                para.Contents = string.Format("{0}m {1}m", fdistancestart.ToString("0.00", m_ci), fdistanceend.ToString("0.00", m_ci));
                            else
                                para.Contents = string.Format("{0}", fTmp.ToString("0.00", m_ci));
                            para.Font.FaceName = string.Format("{0}", "Arial");
                            para.Font.Size = "18 * 0.85 * 0.8";
                            para.Alignment = "3";
                            objText.LayerId = Convert.ToInt32(objLayer.LayerId);
                        }
                        // draw separator line if split modification
                        if (m_splitPipeListL[splitListIndex].WithDivisionLine == true)
                        {
                            // Division line in the L row at the right edge of column j.
                            line = new ObjectLine(objList);
                            line.Position.Set((int)((objOriginXObs + (j + 1) * m_obsColumnWidth) * 1000), (int)((startYAreaM + obsWidthMM) * 1000), 0, 31000);
                            line.Width = "24480";
                            line.LayerId = Convert.ToInt32(objLayer.LayerId);
                        }
                    }
                    else
                    // z.B. Start bez. Ende
                    {
                        // An L entry without observations gets only its closing line; no pipe
                        // number is printed in the L row.
                        line = new ObjectLine(objList);
                        line.Position.Set((int)((objOriginXObs + (j + 1) * m_obsColumnWidth) * 1000), (int)((startYAreaM + obsWidthMM) * 1000), 0, 31000);
                        line.Width = "24480";
                        line.LayerId = Convert.ToInt32(objLayer.LayerId);
                    }
                }

                //Print Pipegraphic
                PrintPipeGraphic(projList, objLayer, i, objOriginXObs, startYAreaM - obsWidthMM);

                //Print Observation Symbol
                PrintObservationSymbol(projList, objLayer, i, objOriginXObs);
            }

        }
    }
}
