/*
 * Splits a pipe inspection report into printed pages and sizes its table columns.
 * GetPipeLengthToPrint finds the length of pipe to draw and sets the observation range fields
 * m_startObsIndex, m_endObsIndex, m_abandonedIndex and m_bNegativeStart. FillReportPageCollection
 * reads that range and splits the observations into pages of m_noOfObsOnPage1 or m_noOfObsOnPageN
 * entries, then gives each page a stretch of pipe from start to end. Because of that shared state,
 * GetPipeLengthToPrint has to run before FillReportPageCollection. SetReportContainerColumnWidth
 * is separate from both: it hides unwanted table columns and spreads their width over the
 * remaining columns.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using combit.ListLabel18;
using System.Runtime.CompilerServices;
using combit.ListLabel18.Designer;
using TORLATIX.ValvaRia.DrawGraph;
using System.Data.Entity;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.Core_VX;

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary>
    /// Report class for pipe inspection report
    /// </summary>
    public partial class SectionInspectionReport
    {
        #region Protected Methods

        /// <summary>
        /// Hides table columns that the print options turn off, and adds their freed width to the
        /// visible columns. A column is hidden by setting the Condition of the data field and of
        /// the header field at the same index to "false". Because of that, the header and data
        /// lines must have their columns in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetReportContainerColumnWidth(combit.ListLabel18.Dom.SubItemTable table)
        {
            // Print test
            bool bNoOpcode = m_printOptions.printOpcode;
            // Despite the bNo prefix, each flag holds the print option itself. A column is
            // therefore hidden when its option is false.
            bool bNoGrades = m_printOptions.printGrade;
            bool bNoTimecode = m_printOptions.printTimecode;
            bool bNoPictures = m_printOptions.printPicture;

            string opcodeColumn = "Opcode";
            string timecodeColumn = "Timecode";
            string pictureColumn = "Picture";

            // missingWidth adds up the widths of the hidden data fields, and countMissing counts
            // how many were hidden; both feed the redistribution step.
            int missingWidth = 0;
            int countMissing = 0;
            int fieldCount;
            combit.ListLabel18.Dom.TableLineHeader hLine = null;
            combit.ListLabel18.Dom.TableLineData dLine = null;
            combit.ListLabel18.Dom.TableFieldText field;

            decimal additionalWidth;

            // Handle table columns
            if (!m_printOptions.printSmallPictures)
            {
                // Normal layout: the header and data rows are looked up by name.
                hLine = table.Lines.Header["HeaderRow"];
                dLine = table.Lines.Data["DetailRow"];

                // The opcode column is found by content, not position: it is the first data field
                // whose Contents contains "Opcode", ignoring case.
                if (!bNoOpcode)
                {
                    for (int i = 0; i < dLine.Fields.Count; i++)
                    {
                        field = (combit.ListLabel18.Dom.TableFieldText)dLine.Fields[i];
                        if (field.Contents.IndexOf(opcodeColumn, StringComparison.InvariantCultureIgnoreCase) >= 0)
                        {
                            // The break below hides at most one field per option, even if several
                            // fields match.
                            field.Condition = "false";
                            hLine.Fields[i].Condition = "false";
                            // Only the data field's width is added to the freed total; the header
                            // field's width is not read.
                            missingWidth += Convert.ToInt32(field.Width);
                            countMissing++;
                            break;
                        }
                    }
                }

                if (!bNoTimecode)
                {
                    for (int i = 0; i < dLine.Fields.Count; i++)
                    {
                        field = (combit.ListLabel18.Dom.TableFieldText)dLine.Fields[i];
                        if (field.Contents.IndexOf(timecodeColumn, StringComparison.InvariantCultureIgnoreCase) >= 0)
                        {
                            field.Condition = "false";
                            hLine.Fields[i].Condition = "false";
                            missingWidth += Convert.ToInt32(field.Width);
                            countMissing++;
                            break;
                        }
                    }
                }

                // The picture column is handled only in this normal layout; the small pictures
                // layout below has no such check.
                if (!bNoPictures)
                {
                    for (int i = 0; i < dLine.Fields.Count; i++)
                    {
                        field = (combit.ListLabel18.Dom.TableFieldText)dLine.Fields[i];
                        if (field.Contents.IndexOf(pictureColumn, StringComparison.InvariantCultureIgnoreCase) >= 0)
                        {
                            field.Condition = "false";
                            hLine.Fields[i].Condition = "false";
                            missingWidth += Convert.ToInt32(field.Width);
                            countMissing++;
                            break;
                        }
                    }
                }

                // The grade column is taken to be the last field by position and is hidden
                // whatever it contains.
                if (!bNoGrades)
                {
                    field = (combit.ListLabel18.Dom.TableFieldText)dLine.Fields[dLine.Fields.Count - 1];
                    field.Condition = "false";
                    hLine.Fields[dLine.Fields.Count - 1].Condition = "false";
                    missingWidth += Convert.ToInt32(field.Width);
                    countMissing++;
                }

                // Redistribute column width
                fieldCount = dLine.Fields.Count - countMissing - 3;
                // The first three columns are left out of both the count and the widening.
                // Example: with 10 fields and the opcode (width 20) and timecode (width 15)
                // columns hidden, missingWidth is 35 and fieldCount is 10 - 2 - 3 = 5. Each
                // remaining column gains 35 / 5 = 7. The division is done on integers, so any
                // remainder is dropped.
                additionalWidth = Math.Floor((decimal)(missingWidth / fieldCount));

                // Starts at index 3, matching the three fixed columns excluded from fieldCount.
                for (int i = 3; i < dLine.Fields.Count; i++)
                {
                    field = (combit.ListLabel18.Dom.TableFieldText)dLine.Fields[i];
                    // Fields hidden above are skipped, so only visible columns take the extra
                    // width.
                    if (!field.Condition.Equals("false", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Data and header widths are read as integers, widened by the same amount
                        // and written back as strings formatted with m_ci.
                        field.Width = ((decimal)Convert.ToInt32(field.Width) + additionalWidth).ToString(m_ci);
                        hLine.Fields[i].Width = ((decimal)Convert.ToInt32(hLine.Fields[i].Width) + additionalWidth).ToString(m_ci);
                    }
                }
            }
            else
            {
                // Small pictures layout: uses its own pair of rows, and only the opcode, timecode
                // and grade columns can be hidden here.
                hLine = table.Lines.Header["HeaderRowSmallPictures"];
                dLine = table.Lines.Data["DetailRowSmallPictures"];

                if (!bNoOpcode)
                {
                    for (int i = 0; i < dLine.Fields.Count; i++)
                    {
                        field = (combit.ListLabel18.Dom.TableFieldText)dLine.Fields[i];
                        if (field.Contents.IndexOf(opcodeColumn, StringComparison.InvariantCultureIgnoreCase) >= 0)
                        {
                            field.Condition = "false";
                            hLine.Fields[i].Condition = "false";
                            missingWidth += Convert.ToInt32(field.Width);
                            countMissing++;
                            break;
                        }
                    }
                }

                if (!bNoTimecode)
                {
                    for (int i = 0; i < dLine.Fields.Count; i++)
                    {
                        field = (combit.ListLabel18.Dom.TableFieldText)dLine.Fields[i];
                        if (field.Contents.IndexOf(timecodeColumn, StringComparison.InvariantCultureIgnoreCase) >= 0)
                        {
                            field.Condition = "false";
                            hLine.Fields[i].Condition = "false";
                            missingWidth += Convert.ToInt32(field.Width);
                            countMissing++;
                            break;
                        }
                    }
                }

                if (!bNoGrades)
                {
                    // Here the grade column is taken to be the third field from the end, not the
                    // last.
                    field = (combit.ListLabel18.Dom.TableFieldText)dLine.Fields[dLine.Fields.Count - 3];
                    field.Condition = "false";
                    hLine.Fields[dLine.Fields.Count - 3].Condition = "false";
                    missingWidth += Convert.ToInt32(field.Width);
                    countMissing++;
                }

                // Redistribute column width
                fieldCount = dLine.Fields.Count - countMissing - 3;
                // Same redistribution as the normal layout, using the same exclusion of the first
                // three columns.
                additionalWidth = Math.Floor((decimal)(missingWidth / fieldCount));

                for (int i = 3; i < dLine.Fields.Count; i++)
                {
                    field = (combit.ListLabel18.Dom.TableFieldText)dLine.Fields[i];
                    if (!field.Condition.Equals("false", StringComparison.InvariantCultureIgnoreCase))
                    {
                        field.Width = ((decimal)Convert.ToInt32(field.Width) + additionalWidth).ToString(m_ci);
                        hLine.Fields[i].Width = ((decimal)Convert.ToInt32(hLine.Fields[i].Width) + additionalWidth).ToString(m_ci);
                    }
                }
            }
        }

        /// <summary>
        /// Calculate length of pipe to be printed out
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual decimal GetPipeLengthToPrint()
        {
            // Works out how much pipe the report draws. It starts from the section length and
            // adjusts it using the observation distances, any abandoned code and an "S" opcode. As
            // a side effect it sets the observation range fields that FillReportPageCollection
            // reads.
            decimal sectionLengthToPrint;
            decimal startLine;
            decimal stopLine;
            int obsCount = 0;

            // Initial setting to section length
            m_startObsIndex = 0;
            // All range fields are reset first, so a repeated call does not keep values from an
            // earlier section. m_abandonedIndex = -1 means no abandoned code was found.
            m_endObsIndex = 0;
            m_bNegativeStart = false;
            m_abandonedIndex = -1;

            // With an empty observation list, this section length is returned unchanged.
            sectionLengthToPrint = m_section.Length;
            if (m_observationList.Count > 0)
            {
                // The list is read in order, so the first element gives the starting distance; a
                // value below zero selects the negative start branch below.
                startLine = m_observationList[0].Distance;
                stopLine = m_observationList[m_observationList.Count - 1].Distance;

                // Check abandoned
                int i;
                // Scans for the first observation carrying the abandoned flag. The scan stops
                // there, so m_endObsIndex ends on the abandoned observation, or on the last
                // observation if none is abandoned.
                for (i = 0; i < m_observationList.Count; i++)
                {
                    // Bit test: the observation is abandoned if the Abandoned bit is set, whatever
                    // other bits CodeTypeFlag holds.
                    if ((m_observationList[i].CodeTypeFlag & (int)TORLATIX.ValvaRia.Standards.Constants.CodeTypeFlag.Abandoned) == (int)TORLATIX.ValvaRia.Standards.Constants.CodeTypeFlag.Abandoned)
                    {
                        m_endObsIndex = i;
                        m_abandonedIndex = i;
                        break;
                    }
                    else
                    {
                        m_endObsIndex = i;
                    }
                }
                // i is the number of observations before the abandoned one, or the full count if
                // none is abandoned. Example: with 6 observations and the abandoned flag at index
                // 2, obsCount is 2 and m_endObsIndex is 2.
                obsCount = i;

                // Check for progress to negative distance
                if (startLine < 0)
                {
                    // Negative start: the printed length is limited by an abandoned code or an "S"
                    // opcode rather than by the section length.
                    m_bNegativeStart = true;

                    // Calculate end of section
                    if (m_abandonedIndex > 0)
                    {
                        // Uses the test > 0, so an abandoned code on the very first observation
                        // does not shorten the length here.
                        sectionLengthToPrint = m_observationList[m_endObsIndex].Distance;
                    }

                    // Calculate start
                    if (obsCount > 1)
                    {
                        // More than one observation before the abandoned one, or in total when
                        // none is abandoned.
                        if (m_abandonedIndex < 0)
                        {
                            // no abandoned code
                            m_startObsIndex = 0;

                            // search for end of negativ section
                            for (int j = 0; j < m_observationList.Count; j++)
                            {
                                // With no abandoned code, the first observation whose opcode is
                                // "S" (ignoring case) sets the printed length. If there is no such
                                // observation, the section length stays.
                                if (m_observationList[j].Opcode.Equals("S", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sectionLengthToPrint = m_observationList[j].Distance;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // abandoned code exists
                            m_startObsIndex = 0;
                        }
                    }
                    else
                    {
                        // At most one observation counts. The range collapses to index 0 and the
                        // length goes back to the section length, even if an abandoned distance
                        // was set just above. Example: abandoned at index 1 gives obsCount 1, so
                        // this branch runs.
                        m_startObsIndex = 0;
                        m_endObsIndex = 0;
                        sectionLengthToPrint = m_section.Length;
                    }
                }
                else
                {
                    m_bNegativeStart = false;

                    // Non-negative start with an abandoned code after the first observation: the
                    // length ends at the abandoned observation's distance.
                    if (m_abandonedIndex > 0)
                    {
                        sectionLengthToPrint = m_observationList[m_endObsIndex].Distance;
                    }
                    else
                    {
                        // Otherwise the printed length is the larger of the section length and the
                        // end observation's distance. Example: section 50 with the last
                        // observation at 52.3 gives 52.3; a last observation at 48 gives 50.
                        if (m_observationList[m_endObsIndex].Distance > m_section.Length)
                        {
                            sectionLengthToPrint = m_observationList[m_endObsIndex].Distance;
                        }
                        else { sectionLengthToPrint = m_section.Length; }
                    }
                }
            }

            // The caller receives the length; the index fields set above stay behind for the
            // paging step.
            return sectionLengthToPrint;
        }

        /// <summary>
        /// Calculate page numbers and items to print on each page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FillReportPageCollection()
        {
            // Builds m_reportPages. Each page records its page number, its observation index
            // range, counters and distances, and a stretch of pipe. m_reportPages is only appended
            // to, and later pages read the previous page by position, so the list must be empty
            // when this method starts. The observation range comes from m_startObsIndex and
            // m_endObsIndex.
            int iPageCount = 1;
            // A single page variable is filled in and added once per page.
            ReportPage page = new ReportPage();
            int i;
            int obsCount;
            int obsCountLeft;
            int obsCountBefore;
            int obsIndex;
            decimal tempDatum;
            int idx;

            // Calculate number of observations
            if (m_observationList.Count == 0)
            {
                obsCount = 0;
            }
            else
            {
                // Inclusive range. Example: start 0 and end 7 gives 8 observations.
                obsCount = m_endObsIndex - m_startObsIndex + 1;
            }
            obsCountLeft = obsCount;

            // No observations: one page is still added, so the report shows the whole printed
            // length with no entries.
            if (obsCountLeft == 0)
            {
                page.pageNo = iPageCount;
                page.noOfObsOnPage = 0;
                page.noOfObsCumulative = 0;
                // -1 marks that the page has no observation indices.
                page.printFromIndex = -1;
                page.printToIndex = -1;

                // Print Counter can compare to Opcode.Timecode or Grade
                page.printFromCounter = 0;
                page.printToCounter = 0;

                // Print Distance can compare to Opcode.Distance
                page.printFromDistance = 0;
                page.printToDistance = m_sectionLengthToPrint;

                page.printPipeStart = 0;
                page.printPipeEnd = m_sectionLengthToPrint;
                m_reportPages.Add(page);
            }
            else
            {
                // Each pass fills one page and subtracts the number of observations placed on it,
                // until none are left.
                while (obsCountLeft > 0)
                {
                    // Page 1 uses the capacity m_noOfObsOnPage1; later pages use m_noOfObsOnPageN.
                    if (iPageCount == 1)
                    {
                        // first page up to maxObsOnIndex
                        if (obsCountLeft == 1)
                        {
                            // Special case -> Only one observation! -> No rendering possible
                            page.pageNo = 1;
                            page.noOfObsOnPage = obsCountLeft;
                            page.noOfObsCumulative = obsCountLeft;

                            // This single-observation case uses index 0 directly rather than
                            // m_startObsIndex.
                            page.printFromIndex = 0;
                            page.printToIndex = 0;

                            // Print Counter can compare to Opcode.Timecode or Grade
                            page.printFromCounter = m_observationList[0].Counter;
                            page.printToCounter = m_observationList[0].Counter;

                            // Print Distance can compare to Opcode.Distance
                            page.printFromDistance = m_observationList[0].Distance;
                            page.printToDistance = m_observationList[0].Distance;

                            m_reportPages.Add(page);
                            obsCountLeft = 0;
                        }
                        else if (obsCountLeft <= m_noOfObsOnPage1)
                        {
                            // All fits
                            page.pageNo = 1;
                            // Everything fits on page 1, so the page covers the whole start to end
                            // range.
                            page.noOfObsOnPage = obsCountLeft;
                            page.noOfObsCumulative = obsCountLeft;
                            page.printFromIndex = m_startObsIndex;
                            page.printToIndex = m_endObsIndex;

                            // Print Counter can compare to Opcode.Timecode or Grade
                            page.printFromCounter = m_observationList[m_startObsIndex].Counter;
                            page.printToCounter = m_observationList[m_endObsIndex].Counter;

                            // Print Distance can compare to Opcode.Distance
                            page.printFromDistance = m_observationList[m_startObsIndex].Distance;
                            page.printToDistance = m_observationList[m_endObsIndex].Distance;

                            m_reportPages.Add(page);
                            obsCountLeft = 0;
                        }
                        else
                        {
                            // The page is full. If the last observation that fits has the same
                            // distance as the first one that does not, the page is cut earlier so
                            // observations at that distance stay together on the next page.
                            if (m_observationList[m_startObsIndex + m_noOfObsOnPage1 - 1].Distance == m_observationList[m_startObsIndex + m_noOfObsOnPage1].Distance)
                            {
                                // reduce m_noOfObsOnPage by idx to get same distance no of obs left!
                                tempDatum = m_observationList[m_startObsIndex + m_noOfObsOnPage1].Distance;
                                // Steps back from the page boundary while distances still equal
                                // tempDatum. When the loop stops, i - 1 observations at the end of
                                // the page share that distance. Example: start 0, capacity 5,
                                // distances at indices 3, 4 and 5 of 10, 12 and 12. Index 4
                                // matches and index 3 does not, so i = 2.
                                for (i = 1; i < m_noOfObsOnPage1; i++)
                                {
                                    if (m_observationList[(m_startObsIndex + m_noOfObsOnPage1) - i].Distance != tempDatum)
                                    {
                                        break;
                                    }
                                }
                                page.pageNo = 1;
                                // Continuing the example, 5 - 2 + 1 = 4 observations (indices 0 to
                                // 3) go on page 1, and index 4 moves to page 2. If every fitting
                                // observation shares the distance, i reaches the capacity and only
                                // one observation stays.
                                page.noOfObsOnPage = m_noOfObsOnPage1 - i + 1;
                                page.noOfObsCumulative = m_noOfObsOnPage1 - i + 1;

                                page.printFromIndex = m_startObsIndex;
                                page.printToIndex = m_startObsIndex + (m_noOfObsOnPage1 - i);   // Reduce by idx

                                // Print Counter can compare to Opcode.Timecode or Grade
                                page.printFromCounter = m_observationList[m_startObsIndex].Counter;
                                page.printToCounter = m_observationList[m_startObsIndex + (m_noOfObsOnPage1 - i)].Counter;

                                // Print Distance can compare to Opcode.Distance
                                page.printFromDistance = m_observationList[m_startObsIndex].Distance;
                                page.printToDistance = m_observationList[m_startObsIndex + (m_noOfObsOnPage1 - i)].Distance;

                                m_reportPages.Add(page);
                                obsCountLeft -= m_noOfObsOnPage1 - i + 1;
                            }
                            else
                            {
                                // No shared distance at the boundary: page 1 takes exactly its
                                // full capacity.
                                page.pageNo = 1;
                                page.noOfObsOnPage = m_noOfObsOnPage1;
                                page.noOfObsCumulative = m_noOfObsOnPage1;
                                page.printFromIndex = m_startObsIndex;
                                page.printToIndex = m_startObsIndex + m_noOfObsOnPage1 - 1;

                                // Print Counter can compare to Opcode.Timecode or Grade
                                page.printFromCounter = m_observationList[m_startObsIndex].Counter;
                                page.printToCounter = m_observationList[m_startObsIndex + m_noOfObsOnPage1 - 1].Counter;

                                // Print Distance can compare to Opcode.Distance
                                page.printFromDistance = m_observationList[m_startObsIndex].Distance;
                                page.printToDistance = m_observationList[m_startObsIndex + m_noOfObsOnPage1 - 1].Distance;

                                m_reportPages.Add(page);
                                obsCountLeft -= m_noOfObsOnPage1;
                            }
                        }
                    }
                    else
                    {
                        // Later pages continue directly after the previous page's last index, and
                        // their cumulative count builds on that page's count.
                        obsCountBefore = m_reportPages[iPageCount - 2].noOfObsCumulative;
                        obsIndex = m_reportPages[iPageCount - 2].printToIndex;

                        // The rest fits: this is the last page and it ends at the end observation.
                        if (obsCountLeft <= m_noOfObsOnPageN)
                        {
                            // All fits
                            page.pageNo = iPageCount;
                            page.noOfObsOnPage = obsCountLeft;
                            page.noOfObsCumulative = obsCountBefore + obsCountLeft;
                            page.printFromIndex = obsIndex + 1;
                            page.printToIndex = obsIndex + obsCountLeft;

                            // Print Counter can compare to Opcode.Timecode or Grade
                            page.printFromCounter = m_observationList[obsIndex + 1].Counter;
                            page.printToCounter = m_observationList[obsIndex + obsCountLeft].Counter;

                            // Print Distance can compare to Opcode.Distance
                            page.printFromDistance = m_observationList[obsIndex + 1].Distance;
                            page.printToDistance = m_observationList[obsIndex + obsCountLeft].Distance;

                            m_reportPages.Add(page);
                            obsCountLeft = 0;
                        }
                        else
                        {
                            // Same boundary rule as page 1, shifted by one because the page starts
                            // at obsIndex + 1. Example: obsIndex 3 and capacity 5, so indices 4 to
                            // 8 fit and index 9 is the first that does not. Distances 20, 25 and
                            // 25 at indices 7, 8 and 9 give i = 2, so the page holds indices 4 to
                            // 7.
                            if (m_observationList[obsIndex + m_noOfObsOnPageN].Distance == m_observationList[obsIndex + m_noOfObsOnPageN + 1].Distance)
                            {
                                // reduce m_noOfObsOnPage by idx to get same distance
                                tempDatum = m_observationList[obsIndex + m_noOfObsOnPageN + 1].Distance;
                                for (i = 1; i < m_noOfObsOnPageN; i++)
                                {
                                    // Checks from the last fitting index (obsIndex + capacity)
                                    // backwards.
                                    if (m_observationList[(obsIndex + m_noOfObsOnPageN) - i + 1].Distance != tempDatum)
                                    {
                                        break;
                                    }
                                }

                                page.pageNo = iPageCount;
                                page.noOfObsOnPage = m_noOfObsOnPageN - i + 1;
                                page.noOfObsCumulative = obsCountBefore + m_noOfObsOnPageN - i + 1;

                                page.printFromIndex = obsIndex + 1;
                                page.printToIndex = obsIndex + m_noOfObsOnPageN - i + 1;    // Reduce by idx

                                // Print Counter can compare to Opcode.Timecode or Grade
                                page.printFromCounter = m_observationList[obsIndex + 1].Counter;
                                page.printToCounter = m_observationList[obsIndex + 1 + (m_noOfObsOnPageN - i)].Counter;

                                // Print Distance can compare to Opcode.Distance
                                page.printFromDistance = m_observationList[obsIndex + 1].Distance;
                                page.printToDistance = m_observationList[obsIndex + 1 + (m_noOfObsOnPageN - i)].Distance;

                                m_reportPages.Add(page);
                                obsCountLeft -= m_noOfObsOnPageN - i + 1;
                            }
                            else
                            {
                                // No shared distance at the boundary: the page takes exactly its
                                // full capacity.
                                page.pageNo = iPageCount;
                                page.noOfObsOnPage = m_noOfObsOnPageN;
                                page.noOfObsCumulative = obsCountBefore + m_noOfObsOnPageN;
                                page.printFromIndex = obsIndex + 1;
                                page.printToIndex = obsIndex + m_noOfObsOnPageN;

                                // Print Counter can compare to Opcode.Timecode or Grade
                                page.printFromCounter = m_observationList[obsIndex + 1].Counter;
                                page.printToCounter = m_observationList[obsIndex + m_noOfObsOnPageN].Counter;

                                // Print Distance can compare to Opcode.Distance
                                page.printFromDistance = m_observationList[obsIndex + 1].Distance;
                                page.printToDistance = m_observationList[obsIndex + m_noOfObsOnPageN].Distance;

                                m_reportPages.Add(page);
                                obsCountLeft -= m_noOfObsOnPageN;
                            }
                        }
                    }
                    // Incremented after every page, so it ends at one more than the number of
                    // pages.
                    iPageCount++;
                }

                // idx is the number of pages built.
                idx = iPageCount - 1;
                // Holds half of the distance gap between the current page and the next; the
                // following page uses it for its start.
                decimal tempHalfTilPrev = 0;
                for (int j = 0; j < m_reportPages.Count; j++)
                {
                    // Calculate page start and end
                    page = m_reportPages[j];
                    if (j == 0)
                    {
                        // first page, set start to 0
                        page.printPipeStart = 0;
                        // A single page covers the whole printed length.
                        if (idx == 1)
                        {
                            page.printPipeEnd = m_sectionLengthToPrint;
                        }
                        else
                        {
                            // Adjacent pages meet halfway across the gap between their
                            // observations. Example: page 1 ends at distance 30 and page 2 starts
                            // at 40, so the half gap is 5 and page 1 ends at 35.
                            tempHalfTilPrev = (m_reportPages[j + 1].printFromDistance - page.printToDistance) / 2;
                            page.printPipeEnd = page.printToDistance + tempHalfTilPrev;
                        }
                    }
                    else
                    {
                        // Subtracting the same half gap puts this page's start exactly at the
                        // previous page's end (35 in the example).
                        page.printPipeStart = page.printFromDistance - tempHalfTilPrev;
                        // The last page runs to the end of the printed length rather than stopping
                        // at its last observation.
                        if (j == (idx - 1))
                        {
                            page.printPipeEnd = m_sectionLengthToPrint;
                        }
                        else
                        {
                            tempHalfTilPrev = (m_reportPages[j + 1].printFromDistance - page.printToDistance) / 2;
                            page.printPipeEnd = page.printToDistance + tempHalfTilPrev;
                        }
                    }
                    // The page was read out of the list and changed, so it is written back. This
                    // keeps the changes in the list if ReportPage is a value type.
                    m_reportPages[j] = page;
                }
            }
        }

        #endregion
    }
}
