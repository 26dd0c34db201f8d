/*
 * Prints the Japanese section inspection layout one column at a time. It handles main pipe (M) and
 * lateral (L) columns itself and passes joint (J) columns to the inherited printer. Main pipe
 * columns track open continuous defects in m_continuesDefectsToPrint: a start code reserves the
 * lowest free numbered row below the observation row, later columns draw an arrow in each reserved
 * row, and an end code frees the row. The pipe number of a split pipe is spread over several
 * columns through the ref parameters pipeWidthInBlocks and pipeNumberStartPos, which carry state
 * from one call to the next. FillJointCollection groups main observations by joint and pipe Q3
 * values into the structures that the printers index by page and column.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using combit.Reporting;
using combit.Reporting.Dom;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class JAPSectionInspection2 : JAPSectionInspection
    {
        /// <summary>
        /// Height of one observation row in report units. Continuous defect row n starts n times
        /// this value below the first observation row.
        /// </summary>
        private const int CONTINUES_DEFECTS_HEIGHT = 8100;
        /// <summary>
        /// Maps a continuous defect key (CDcode1 without its first character) to its reserved row
        /// number, 1 or higher. An entry lasts from its start code until the matching end code,
        /// across columns and pages.
        /// </summary>
        private readonly Dictionary<string, int> m_continuesDefectsToPrint;

        // -------------------------------------------------------------

        public JAPSectionInspection2( string reportFile, ReportObjectAndInspection objectAndInspection )
            : base( reportFile, objectAndInspection )
        {
            m_continuesDefectsToPrint = new Dictionary<string, int>();
            // Set to false here, so GetObservationsAndPictures skips inserting combined-inspection
            // C observations unless the flag is changed later.
            m_insertCombinedInspection_C_Observations = false;
        }

        // ----------------------------------------------------------------------------

        protected override void PrintObservation_Japan( string obsType, ProjectList projList, int startX, int startY,
                                                        int layerId, int pageIdx, int obsOnPageIdx,
                                                        List<ReportObservation> observationList,
                                                        List<PipeStructure> splitPipeList, ref int pipeWidthInBlocks,
                                                        ref int pipeNumberStartPos )
        {
            // All types except J are handled here. A type that is neither M nor L prints nothing
            // and still returns without calling the inherited printer.
            if( obsType != "J" ) // M or L
            {
                switch( obsType )
                {
                    case "L":
                        PrintLateral( projList, startX, startY, layerId, pageIdx, obsOnPageIdx, observationList,
                                      splitPipeList ); 
                        break;

                    case "M":
                        PrintMainPipe( projList, startX, startY, layerId, pageIdx, obsOnPageIdx, observationList,
                                       splitPipeList, ref pipeWidthInBlocks, ref pipeNumberStartPos ); 
                        break;
                }

                return;
            }

            base.PrintObservation_Japan( obsType, projList, startX, startY, layerId, pageIdx, obsOnPageIdx, observationList,
                                         splitPipeList, ref pipeWidthInBlocks, ref pipeNumberStartPos );
        }

        // -------------------------------------------------------------

        private void PrintMainPipe( ProjectList projList, int startX, int startY, int layerId, int pageIdx, int obsOnPageIdx,
                                    List<ReportObservation> observationList, List<PipeStructure> splitPipeList,
                                    ref int pipeWidthInBlocks, ref int pipeNumberStartPos )
        {
            // Draws one main pipe column: the leading division line on the very first column,
            // arrows for open continuous defects, the pipe number, the photo keys, the observation
            // text in its row, and the closing division line.
            CollectionObjectBases parent = projList.Objects;
            if( pageIdx == 0 && obsOnPageIdx == 0 ) // Only first time on first page
            {
                DivisionLine( startX, startY, layerId, parent );
            }

            // Index into the split pipe list from page and column, e.g. page index 1 and column 2
            // with 10 columns on page 1 gives 12.
            int structureIdx = obsOnPageIdx + pageIdx * m_noOfObsOnPage1;
            
            // Each open continuous defect gets an arrow in its row. The exception is a column
            // whose first observation is the end code 9 for that same key; there the end text is
            // printed in the row instead.
            foreach( var continuesDefectToPrint in m_continuesDefectsToPrint )
            {
                var structureObservations = splitPipeList[ structureIdx ].ObservationList;
                if( structureObservations.Count == 0 || structureObservations[ 0 ].CDcode2 != "9"
                    || !structureObservations[ 0 ].CDcode1.Substring( 1 ).Equals( continuesDefectToPrint.Key ) )
                {
                    // Top of the defect's row, e.g. row 2 starts at startY + 6000 + 16200; the
                    // arrow sits 2000 lower inside it.
                    int posTop = startY + 6000 + continuesDefectToPrint.Value * CONTINUES_DEFECTS_HEIGHT;
                    PlacedText( "→", startX + obsOnPageIdx * m_obsColumnWidth, posTop + 2000,
                                m_obsColumnWidth, 5000, layerId, parent );
                }
            }

            // An empty structure still shows its pipe number and closing line, unless it is the
            // last structure in the list, which shows neither.
            if( splitPipeList[ structureIdx ].ObservationList.Count == 0 )
            {
                if( structureIdx < splitPipeList.Count - 1 )
                {
                    PlacedText( splitPipeList[ structureIdx ].PipeNumber.ToString( CultureInfo.InvariantCulture ),
                                startX + obsOnPageIdx * m_obsColumnWidth, startY, m_obsColumnWidth,
                                3000, layerId, parent );
                    DivisionLine( startX + ( obsOnPageIdx + 1 ) * m_obsColumnWidth, startY, layerId, parent );
                }
                return;
            }

            // Only the first observation of the structure is printed in this column.
            ReportObservation obs = splitPipeList[ structureIdx ].ObservationList[ 0 ];
            // A structure with a pipe number ends a pipe. One without a pipe number belongs to a
            // split pipe whose number is printed later across all of its columns.
            if( splitPipeList[ structureIdx ].WithPipeNumber )
            {
                if( structureIdx < splitPipeList.Count - 1 )
                {
                    // If earlier split columns were recorded, the number starts at the first of
                    // them and spans them plus this column, e.g. two split columns give a width of
                    // 3 blocks. Otherwise it covers this column only. Both counters are then reset
                    // for the next pipe.
                    int pipeNumberStart = ( pipeNumberStartPos == 0 )
                        ? startX + obsOnPageIdx * m_obsColumnWidth
                        : pipeNumberStartPos;
                    int pipeNumberWidthInBlocks = ( pipeNumberStartPos == 0 ) ? 1 : pipeWidthInBlocks + 1;
                    PlacedText( splitPipeList[ structureIdx ].PipeNumber.ToString( CultureInfo.InvariantCulture ), pipeNumberStart,
                                startY, pipeNumberWidthInBlocks * m_obsColumnWidth, 3000, layerId, parent );

                    pipeNumberStartPos = 0;
                    pipeWidthInBlocks = 0;
                }
            }
            else
            {
                // Split pipe
                if( pipeNumberStartPos == 0 )
                {
                    // The first column of a split pipe records its X position; later split columns
                    // only widen the span.
                    pipeNumberStartPos = startX + obsOnPageIdx * m_obsColumnWidth;
                }

                pipeWidthInBlocks++;
            }

            // Counter 0 marks an optional row, which gets no photo keys or text, though a division
            // line can still follow.
            if( obs.Counter != 0 ) // No otptional rows
            {
                string sColor = "LL.Color.Black";
                string strOpCode = obs.OpCode;
                string rightColumn = "";

                // Last letter of op code changes the color
                if( strOpCode.Length >= 4 ) // Position '3', because index is 0 biosed
                {
                    // The fourth character of the op code picks the color: A red, B blue, C green,
                    // anything else black. The character is appended to the printed text whatever
                    // its value.
                    rightColumn = strOpCode.Substring( 3, 1 ); //1 - A, B or C only
                    switch( rightColumn.ToUpperInvariant() )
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

                // counter
                int posTop = startY + 3000;

                // photoNr
                var photoList = from p in obs.PictureList
                                select p.Key;

                // Photo keys are joined with commas, e.g. keys 3 and 5 give "3, 5", in the
                // 3000-high band below the pipe number.
                PlacedText( string.Join( ", ", photoList ), startX + obsOnPageIdx * m_obsColumnWidth, posTop,
                            m_obsColumnWidth, 3000, layerId, parent );
                posTop += 3000;

                // Observations outside a continuous defect stay in row 0, directly below the photo
                // band.
                int posTopForText = posTop;

                // remove the gap if is in continous defect list and set the next free gap
                if( obs.CDcode2 == "1" ) // Start of Continues defect
                {
                    // Start code 1: the key takes the lowest free row, or keeps its row if the
                    // same key already started, and the text moves down by that many rows.
                    string continuesDefectsKey = obs.CDcode1.Substring( 1 );
                    int gapNr = GetFreeFirstRow();
                    // A repeated start keeps its first row, and the text goes to that row.
                    if( !m_continuesDefectsToPrint.ContainsKey( continuesDefectsKey ) )
                    {
                        m_continuesDefectsToPrint.Add( continuesDefectsKey, gapNr );
                    }
                    gapNr = m_continuesDefectsToPrint[ continuesDefectsKey ];

                    // jump by the rows
                    posTopForText += gapNr * CONTINUES_DEFECTS_HEIGHT;
                }
                if( obs.CDcode2 == "9" ) // End of defect
                {
                    // remove the gap
                    string continuesDefectsKey = obs.CDcode1.Substring( 1 );
                    // End code 9: the text goes into the row the key held, and that row is then
                    // released for later starts. An end with no recorded start is placed in the
                    // lowest free row, and nothing stays reserved.
                    int gapNr = GetFreeFirstRow();
                    if( !m_continuesDefectsToPrint.ContainsKey( continuesDefectsKey ) )
                    {
                        m_continuesDefectsToPrint.Add( continuesDefectsKey, gapNr );
                    }
                    gapNr = m_continuesDefectsToPrint[ continuesDefectsKey ];
                    if( m_continuesDefectsToPrint.ContainsKey( continuesDefectsKey ) )
                    {
                        m_continuesDefectsToPrint.Remove( continuesDefectsKey );
                    }
                    // jump by the rows
                    posTopForText += gapNr * CONTINUES_DEFECTS_HEIGHT;
                }

                var position = obs.Distance.ToString( "N2", m_cultureInfo );
                // The text is the observation text plus the op code letter, then the distance on a
                // second line with two decimals in the report culture, e.g. 12.5 prints as 12.50.
                var sText = string.Format( "{0}{1}\n{2}", obs.ObsText, rightColumn, position );
                PrintReconstructedObservation( projList, layerId, startX + obsOnPageIdx * m_obsColumnWidth, posTopForText,
                                               m_obsColumnWidth, CONTINUES_DEFECTS_HEIGHT, sText, sColor );
            }

            if( splitPipeList[ structureIdx ].WithDivisionLine )
            {
                DivisionLine( startX + ( obsOnPageIdx + 1 ) * m_obsColumnWidth, startY, layerId, parent );
            }
        }

        // -------------------------------------------------------------

        private void PrintLateral( ProjectList projList, int startX, int startY, int layerId, int pageIdx, int obsOnPageIdx,
                                   List<ReportObservation> observationList, List<PipeStructure> splitPipeList )
        {
            // Draws one lateral column: photo keys at the top and a text block with section type,
            // distance and observation text, moved down for LL and LR op codes.
            CollectionObjectBases parent = projList.Objects;
            if( pageIdx == 0 && obsOnPageIdx == 0 ) // Only first time on first page
            {
                DivisionLine( startX, startY, layerId, parent );
            }

            int structureIdx = obsOnPageIdx + pageIdx*m_noOfObsOnPage1;
            // Columns past the end of the structure list print nothing. Empty structures get only
            // the closing line, unless they are last in the list.
            if( structureIdx >= splitPipeList.Count )
            {
                return;
            }

            if( splitPipeList[ structureIdx ].ObservationList.Count == 0 )
            {
                if( structureIdx < splitPipeList.Count - 1 )
                {
                    DivisionLine( startX + ( obsOnPageIdx + 1 ) * m_obsColumnWidth, startY, layerId, parent );
                }
                return;
            }

            // The observation comes from the flat observation list at the structure's index, not
            // from the structure's own list. If the flat list is shorter, nothing more is drawn in
            // the column.
            if( structureIdx >= observationList.Count ) 
            {
                return;
            }

            ReportObservation obs = observationList[ structureIdx ];
            if( obs.Counter != 0 ) // No otptional rows
            {
                string sColor = "LL.Color.Black";
                string operationCodeRow = obs.OpCode;
                string rightColumn = "";

                // Last letter of op code changes the color
                if( operationCodeRow.Length >= 4 ) // Position '3', because index is 0 biosed
                {
                    rightColumn = operationCodeRow.Substring( 3, 1 ); //1 - A, B or C only
                    switch( rightColumn.ToUpperInvariant() )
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

                // Lateral photo keys sit at the column top, without the pipe number band that main
                // pipe columns have.
                int posTop = startY;

                // photoNr
                var photoList = from p in obs.PictureList
                                select p.Key;

                PlacedText( string.Join( ", ", photoList ), startX + obsOnPageIdx * m_obsColumnWidth, posTop, m_obsColumnWidth,
                            3000, layerId, parent );

                // Distance
                var distance = obs.Distance.ToString( "N2", m_cultureInfo );
                // Each non-empty part becomes a line ending in a newline, so a missing section
                // type or distance leaves no blank line.
                var sText = AppendLineWhenExists( string.Empty, obs.SectionType );
                sText = AppendLineWhenExists( sText, distance );
                sText = AppendLineWhenExists( sText, obs.ObsText + rightColumn );

                // distance to Main from Lateral is on Main
                if( operationCodeRow.StartsWith( "LL" ) )
                {
                    // Op codes starting with LL move the block 4100 lower and LR 17100 lower.
                    // Other codes print it at the column top.
                    posTop += 4100;
                }
                else if( operationCodeRow.StartsWith( "LR" ) )
                {
                    posTop += 17100;
                }

                PrintReconstructedObservation( projList, layerId, startX + obsOnPageIdx * m_obsColumnWidth, posTop, m_obsColumnWidth,
                                               13000, sText, sColor );
            }

            if( splitPipeList[ structureIdx ].WithDivisionLine )
            {
                DivisionLine( startX + ( obsOnPageIdx + 1 ) * m_obsColumnWidth, startY, layerId, parent );
            }
        }

        /// <summary>
        /// Returns the lowest row number, counting from 1, that no open continuous defect holds.
        /// Held rows {1, 3} give 2, {1, 2} give 3, and no held rows give 1.
        /// </summary>
        private int GetFreeFirstRow()
        {
            var currentRows = m_continuesDefectsToPrint.Select( x => x.Value ).OrderBy( x => x ).ToArray();

            for( int i = 1; i <= currentRows.Count(); i++ )
            {
                if( currentRows[ i - 1 ] != i )
                {
                    return i;
                }
            }
            return currentRows.Count() + 1;
        }

        /// <summary>
        /// Loads section observations. With no list given it uses the inspection's full list and
        /// writes it back through the ref parameter; with no filter it takes every observation. The
        /// abort and combined flags are updated before the optional C observation insert, which
        /// reads them. Picture keys are corrected after the copy into the OBS_ table.
        /// </summary>
        [Obsolete]
        protected override DataTable GetObservationsAndPictures( string tblName, DataTable tblInspection, Guid inspId,
                                                                 ref SECOBS[] secobsList, 
                                                                 Func<SECOBS, bool> whereSecObs = null )
        {
            if( secobsList == null )
            {
                secobsList = m_objectAndInspection.m_sectionObservationList;
            }

            if( whereSecObs == null )
            {
                whereSecObs = obs => true;
            }
            List<SECOBS> lSectionObservations = secobsList.Where( whereSecObs ).ToList();
            UserDatabase.FindAbortInspection( lSectionObservations, m_objectAndInspection.m_sectionInspection,
                                              ref m_combinedInspection, ref m_abortInspection, ref m_abortInspectionDistance,
                                              m_abordIdx );

            if( m_combinedInspection && m_insertCombinedInspection_C_Observations )
            {
                string observationTextStart;
                string observationTextAborted;
                string observationTextEnd;
                m_printSettings.CombineInspection_C_ObservationTexts( out observationTextStart,
                                                                      out observationTextAborted,
                                                                      out observationTextEnd );

                UserDatabase.InsertCombinedInspection_C_Observations( inspId, lSectionObservations, m_abordIdx,
                                                                      observationTextStart, observationTextAborted,
                                                                      observationTextEnd );
            }

            // Copy joints to data table
            var obsTable = lSectionObservations.CopyEntityObjectToDataTable( tblName,
                                                                             ValvaRiaExtensions.ExportContext.None,
                                                                             "OBS_" );

            // Set correct picture number
            UpdatePicture_PICx_Key_Field( tblInspection, obsTable, false );

            return obsTable;
        }

        // -------------------------------------------------------------

        protected override List<PipeStructure> FillJointCollection( DataTable obsTable, string obsType = "M" ) // default Top joint type
        {
            if( obsType != "M" )
            {
                return base.FillJointCollection( obsTable, obsType );
            }

            // M observations are wrapped from each table row; other types use the inherited
            // grouping.
            List<ReportObservation> inspObservations = ( from row in obsTable.AsEnumerable()
                                                         select new ReportObservation( row ) ).ToList();

            var jointCollection = new List<PipeStructure>();
            // Builds m_noOfJoints + 1 structures. Structure i collects observations at joint Ji
            // and on pipe Ji-(i+1), e.g. i = 0 gives J0 and J0-1 with pipe number 1.
            for( int i = 0; i < m_noOfJoints + 1; i++ )
            {
                var q3ValueJoint = string.Format( "J{0}", i );
                var q3ValuePipe = string.Format( "{0}-{1}", q3ValueJoint, i+1 );

                PipeStructure jointStruct = new PipeStructure
                {
                    PipeNumber = i + 1,
                    Q3Value = q3ValuePipe
                };
                UpdatePipeStructureObservationList( jointStruct, inspObservations, rObs => rObs.Q3Value == q3ValueJoint );
                UpdatePipeStructureObservationList( jointStruct, inspObservations, rObs => rObs.Q3Value == q3ValuePipe );
                jointCollection.Add( jointStruct );
            }

            return jointCollection;
        }

        // -------------------------------------------------------------

        private static string AppendLineWhenExists( string text, string line )
        {
            // Returns text unchanged when line is null or empty; otherwise appends line and a
            // newline.
            if( !string.IsNullOrEmpty( line ) )
            {
                text = text + line + "\n";
            }
            return text;
        }

        // -------------------------------------------------------------

        private void PrintReconstructedObservation( ProjectList projList, int layerId, int posLeft, int posTop,
                                                    int iWidth, int iHeight, string obsText,
                                                    string sColor = "LL.Color.Black" )
        {
            // Remove spaces
            obsText = obsText.Replace( " ", "" ).Replace( "　", "" );

            // After ASCII and full-width spaces are stripped, the text box is inset 500 from the
            // left and top and narrowed by 1000, so it clears the column border on both sides. The
            // height is used as given, and the paragraph is set in font size 6 with the given
            // color.
            var parent = projList.Objects;

            int iRight = iWidth - 1000;

            posLeft += 500; // border width plus some space
            posTop += 500; // border height plus some space
            int iBottom = iHeight;

            var txtPar = new ObjectText( parent );
            txtPar.Position.Set( posLeft, posTop, iRight, iBottom );
            PlacedParagraph( obsText, txtPar, sColor, fontSize: "6" );
        }
    }
}
