/*
 * Computes symbol numbers for pipe observations and for the inspection's start and end nodes, and
 * lays out column headers and guideline lines on a List & Label report page.
 * AssignObservationSymbol first derives a number from the observation's code-type flag bits and
 * clock positions, then lets configured field-bound or obscode-bound symbol entries replace it.
 * AssignNodeSymbolByField stores m_StartNodeSymbol and m_EndNodeSymbol, and falls back to
 * AssignNodeSymbolByObscode on the observations at m_startObsIndex and m_endObsIndex when the node
 * field lookup leaves the value 2. PrintColumnHeader places first-page or next-page header objects
 * from left to right, each x offset summing the widths of the columns before it, and marks
 * disabled columns with ReportTextPrint.ConditionTrue. PrintObservation and
 * PrintObservationGuidelines each add three coloured lines per observation, scaling guideline Y
 * values by 1000 into report units.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DrawGraph;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Inclination;
using combit.ListLabel18;
using combit.ListLabel18.Dom;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionInspectionReport
    {
        //assigns symbol numbers to observations by getting the appropriate EFBS symbol file entry and translating that to a symbol number
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int AssignObservationSymbol(int obsIndex)
        {
            // obsIndex must be valid both in m_observationList and as a row index in
            // m_tblObservations, because the field-bound lookup below reads the same index from
            // that table.
            string pos1 = m_observationList[obsIndex].ClockPosition1;
            string pos2 = m_observationList[obsIndex].ClockPosition2;
            string opcode = m_observationList[obsIndex].Opcode;
            int codeTypeFlag = m_observationList[obsIndex].CodeTypeFlag;

            // Stays 0 when no tested flag bit is set and no configured symbol key changes it.
            int obsSymbolTypeNumber = 0;
            string obsSymbolKey = "";
            int obsPos1Value = 0;
            int obsPos2Value = 0;
            // A clock position that is empty or not an integer leaves its value at 0, which
            // matches no position test below. For example, pos1 "3" with pos2 "" gives 3 and 0,
            // and that selects the right-side range.
            int tmpParse;
            if (pos1.Length > 0)
            {
                if (int.TryParse(pos1, out tmpParse))
                {
                    // tmpParse is set by the TryParse method. Write back to obspos then.
                    obsPos1Value = tmpParse;
                }
            }
            if (pos2.Length > 0)
            {
                // Only the two parsed integers are used from here on, so a text position such as
                // "3a" counts the same as a missing one.
                if (int.TryParse(pos2, out tmpParse))
                {
                    // tmpParse is set by the TryParse method. Write back to obsPos2 then.
                    obsPos2Value = tmpParse;
                }
            }
            //This detailed list corresponds to the default symbols currently defined in TorlaTix.Businness.SysSymbol.
            //An individual configuration may define a totally different list of symbols (resolved by ObsSymbolListByObscode)
            if ((codeTypeFlag & 1) == 1)
            {
                //postrehabilitation has precedence. return Symbol #13
                obsSymbolTypeNumber = 13;
            }
            else if ((codeTypeFlag & 8) == 8)
            {
                //the 2nd line of C. Filters(0x0008) will be treated as error
                if ((obsPos1Value == 12) || (obsPos2Value == 12))
                {
                    //Upper horizontal
                    //Defect left symbol
                    obsSymbolTypeNumber = 5;
                }
                else if ((obsPos1Value == 7) || (obsPos2Value == 7) || (obsPos1Value == 8) || (obsPos2Value == 8) || (obsPos1Value == 9) || (obsPos2Value == 9) || (obsPos1Value == 10) || (obsPos2Value == 10) || (obsPos1Value == 11) || (obsPos2Value == 11))
                {
                    //Middle horizontal,left side
                    //Defect middle symbol
                    obsSymbolTypeNumber = 1;
                }
                else if ((obsPos1Value == 1) || (obsPos2Value == 1) || (obsPos1Value == 2) || (obsPos2Value == 2) || (obsPos1Value == 3) || (obsPos2Value == 3) || (obsPos1Value == 4) || (obsPos2Value == 4) || (obsPos1Value == 5) || (obsPos2Value == 5))
                {
                    //Peripheral,right side
                    //Defect right symbol
                    obsSymbolTypeNumber = 3;
                }
            }
            else if ((codeTypeFlag & 0x0010) == 0x0010)
            {
                // Flag bits are tested in the order 1, 8, 0x0010, 0x0020, and the first set bit
                // decides. A flag of 9 (1|8) gives 13, and a flag of 0x0030 uses only the 0x0010
                // branch. Inside a branch, positions are tested in the order 12, then 7 to 11,
                // then 1 to 5, and either position may match. Positions 12 and 3 therefore give
                // the upper symbol 5. Positions 6, 0 or above 12 match nothing and leave the value
                // at 0.
                if ((obsPos1Value == 12) || (obsPos2Value == 12))
                {
                    //Upper horizontal
                    //Quantification left symbol
                    obsSymbolTypeNumber = 5;
                }
                else if ((obsPos1Value == 7) || (obsPos2Value == 7) || (obsPos1Value == 8) || (obsPos2Value == 8) || (obsPos1Value == 9) || (obsPos2Value == 9) || (obsPos1Value == 10) || (obsPos2Value == 10) || (obsPos1Value == 11) || (obsPos2Value == 11))
                {
                    //Middle horizontal,left side
                    //Quantification middle symbol
                    obsSymbolTypeNumber = 6;
                }
                else if ((obsPos1Value == 1) || (obsPos2Value == 1) || (obsPos1Value == 2) || (obsPos2Value == 2) || (obsPos1Value == 3) || (obsPos2Value == 3) || (obsPos1Value == 4) || (obsPos2Value == 4) || (obsPos1Value == 5) || (obsPos2Value == 5))
                {
                    //Peripheral,right side
                    //Quantification right symbol
                    obsSymbolTypeNumber = 8;
                }
            }
            else if ((codeTypeFlag & 0x0020) == 0x0020)
            {
                //Low point symbol
                obsSymbolTypeNumber = 10;
            }
            else
            {
                //down stream flow
                obsSymbolTypeNumber = 0;
            }

            // Later holds each obscode-bound pattern in turn while the lists are scanned.
            string symValue;

            //check for symbols by field names
            for (int i = 0; i < m_generalPrintSettings.ObsSymbolListByField.Length; i++)
            {
                // Field-bound entries are scanned in list order, and the first entry whose value
                // matches ends the search.
                string symColumn = m_generalPrintSettings.ObsSymbolListByField[i].SYM_Bound_Column;
                // The bound value is the pattern passed to SymbolMatch, and the observation's
                // column text is the value tested against it.
                string val = m_generalPrintSettings.ObsSymbolListByField[i].SYM_Bound_Value;
                //prevent checking Data.Rows[xy]['']
                if (symColumn.Length >= 4 && symColumn.Substring(0, 4) == "OBS_")
                {
                    // Only columns whose names start with "OBS_" are read. The name must exist as
                    // a column of m_tblObservations, because the row is indexed by column name.
                    string cmpVal = m_tblObservations.Rows[obsIndex][symColumn].ToString();
                    //symbol takes precedence if field name matches and user defined a value
                    if (SymbolMatch(val, cmpVal))
                    {
                        // The key is read from m_obsSymbolListByField at the same index i, so that
                        // array must line up entry for entry with
                        // m_generalPrintSettings.ObsSymbolListByField, which is the list being
                        // scanned.
                        obsSymbolKey = m_obsSymbolListByField[i].SYM_Key;
                        break;
                    }
                }
            }

            //check symbols by obscode
            //if no symbol found yet, try by obscode
            symValue = "";
            //Check if there's a default symbology stored in the bound values and use it, if empty
            if (obsSymbolKey == "")
            {
                // The obscode-bound list is consulted only when no field-bound entry matched. Its
                // first entry whose pattern matches the observation's opcode wins.
                for (int i = 0; i < m_generalPrintSettings.ObsSymbolListByObscode.Length; i++)
                {
                    symValue = m_generalPrintSettings.ObsSymbolListByObscode[i].SYM_ObsCode_Value;
                    if (SymbolMatch(symValue, opcode))
                    {
                        // The break keeps the earliest matching entry, so the order of the
                        // configured list sets the priority between overlapping patterns.
                        obsSymbolKey = m_generalPrintSettings.ObsSymbolListByObscode[i].SYM_Key;
                        break;
                    }
                }
            }

            //translate the symbology string based on clock position(workaround to emulate symbols corresponding to clock position)
            if (obsSymbolKey.ToUpper() == "CRACKLONG")
            {
                // The keys CRACKLONG and QUANTIF are compared without regard to case. They
                // recompute the number from the clock positions, replacing the flag-derived value,
                // using the same ranges as the flag branches. If no position matches, the
                // flag-derived value is kept. For example, key "quantif" with positions "9" and ""
                // gives 6.
                if ((obsPos1Value == 12) || (obsPos2Value == 12))
                {
                    //Upper horizontal
                    //Defect left symbol
                    obsSymbolTypeNumber = 5;
                }
                else if ((obsPos1Value == 7) || (obsPos2Value == 7) || (obsPos1Value == 8) || (obsPos2Value == 8) || (obsPos1Value == 9) || (obsPos2Value == 9) || (obsPos1Value == 10) || (obsPos2Value == 10) || (obsPos1Value == 11) || (obsPos2Value == 11))
                {
                    //Middle horizontal,left side
                    //Defect middle symbol
                    obsSymbolTypeNumber = 1;
                }
                else if ((obsPos1Value == 1) || (obsPos2Value == 1) || (obsPos1Value == 2) || (obsPos2Value == 2) || (obsPos1Value == 3) || (obsPos2Value == 3) || (obsPos1Value == 4) || (obsPos2Value == 4) || (obsPos1Value == 5) || (obsPos2Value == 5))
                {
                    //Peripheral,right side
                    //Defect right symbol
                    obsSymbolTypeNumber = 3;
                }
            }
            else if (obsSymbolKey.ToUpper() == "QUANTIF")
            {
                // Same position ranges as the CRACKLONG branch, but the left-side range maps to 6
                // and the right-side range maps to 8.
                if ((obsPos1Value == 12) || (obsPos2Value == 12))
                {
                    //Upper horizontal
                    //Quantification left symbol
                    obsSymbolTypeNumber = 5;
                }
                else if ((obsPos1Value == 7) || (obsPos2Value == 7) || (obsPos1Value == 8) || (obsPos2Value == 8) || (obsPos1Value == 9) || (obsPos2Value == 9) || (obsPos1Value == 10) || (obsPos2Value == 10) || (obsPos1Value == 11) || (obsPos2Value == 11))
                {
                    //Middle horizontal,left side
                    //Quantification middle symbol
                    obsSymbolTypeNumber = 6;
                }
                else if ((obsPos1Value == 1) || (obsPos2Value == 1) || (obsPos1Value == 2) || (obsPos2Value == 2) || (obsPos1Value == 3) || (obsPos2Value == 3) || (obsPos1Value == 4) || (obsPos2Value == 4) || (obsPos1Value == 5) || (obsPos2Value == 5))
                {
                    //Peripheral,right side
                    //Quantification right symbol
                    obsSymbolTypeNumber = 8;
                }
            }
            else
            {
                // Any other key, including the empty key left when nothing matched, is converted
                // by ConvertObsSymbolKeyToNumber, which also receives the flag-derived number.
                obsSymbolTypeNumber = ConvertObsSymbolKeyToNumber(obsSymbolKey, obsSymbolTypeNumber);
            }

            // The result depends only on the observation at obsIndex and the settings lists; no
            // field of the report is changed.
            return obsSymbolTypeNumber;
        }


        //Determines the symbol that corresponds to the inspection start and endpoint
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignNodeSymbolByField()
        {
            string predData;
            TORLATIX.ValvaRia.Business.Node nodeB;

            string symKey = "";

            // The value 2 acts as the "no node symbol found" marker. It is passed as the second
            // argument to ConvertNodeSymbolKeyToNumber and also triggers the obscode fallback
            // below.
            int nodeSymbol = 2;

            // The inspection's template supplies TPL_DefaultNodSymbolField, the name of the node
            // column compared against the field-bound node symbol entries.
            TORLATIX.ValvaRia.Business.SysTemplate sysTmplt = m_generalPrintSettings.GetTemplate(m_inspection.TemplatePK);

            string templateDefaultNodeSymField = sysTmplt.Data.TPL_DefaultNodSymbolField;

            // The node lookup runs only when a start node key is set; otherwise the start symbol
            // comes only from the obscode fallback.
            if (m_NodeInspStartAt != Guid.Empty)
            {
                nodeB = m_generalPrintSettings.CommonUserDatabase.FindNodeByPK(m_NodeInspStartAt);

                for (int i = 0; i < m_nodeSymbolListByField.Length; i++)
                {
                    // Only entries bound to the template's column are considered, with
                    // case-insensitive name comparison. Among those, the first entry whose value
                    // matches ends the search.
                    if (m_nodeSymbolListByField[i].SYM_Bound_Column.ToUpper() == templateDefaultNodeSymField.ToUpper())
                    {
                        predData = m_nodeSymbolListByField[i].SYM_Bound_Value;
                        // nodeB is indexed by the template column name, so that column must exist
                        // on the node returned by FindNodeByPK.
                        if (SymbolMatch(predData, nodeB[templateDefaultNodeSymField].ToString()))
                        {
                            symKey = m_nodeSymbolListByField[i].SYM_Key;
                            break;
                        }
                    }
                }

                // symKey is still empty here when no entry matched.
                nodeSymbol = ConvertNodeSymbolKeyToNumber(symKey, 2);
            }

            //otherwise use observation symbol
            if (nodeSymbol == 2)
            {
                // The fallback runs only when observations exist. It uses the opcode of the
                // observation at m_startObsIndex, which must be a valid index into the list.
                if (m_observationList.Count > 0)
                {
                    nodeSymbol = AssignNodeSymbolByObscode(m_observationList[m_startObsIndex].Opcode);
                }
            }

            // Set before the end-node pass begins, because nodeSymbol and symKey are reused for
            // the end node.
            m_StartNodeSymbol = nodeSymbol;

            // Resetting both variables stops the start node's key or symbol from carrying over
            // into the end-node result.
            nodeSymbol = 2;
            symKey = "";
            // Same field-bound lookup as for the start node, applied to the end node key.
            if (m_NodeInspEndAt != new Guid("00000000-0000-0000-0000-000000000000"))
            {
                nodeB = m_generalPrintSettings.CommonUserDatabase.FindNodeByPK(m_NodeInspEndAt);

                for (int i = 0; i < m_nodeSymbolListByField.Length; i++)
                {
                    if (m_nodeSymbolListByField[i].SYM_Bound_Column.ToUpper() == templateDefaultNodeSymField.ToUpper())
                    {
                        predData = m_nodeSymbolListByField[i].SYM_Bound_Value;
                        if (SymbolMatch(predData, nodeB[templateDefaultNodeSymField].ToString()))
                        {
                            symKey = m_nodeSymbolListByField[i].SYM_Key;
                            break;
                        }
                    }
                }
                // As for the start node, a result of 2 means the field lookup found nothing
                // usable.
                nodeSymbol = ConvertNodeSymbolKeyToNumber(symKey, 2);
            }

            //otherwise use observation symbol
            if (nodeSymbol == 2)
            {
                if (m_observationList.Count > 0)
                {
                    // The end-node fallback uses the observation at m_endObsIndex.
                    nodeSymbol = AssignNodeSymbolByObscode(m_observationList[m_endObsIndex].Opcode);
                }
            }

            // Both node symbols are stored in fields for the printing code, rather than returned.
            m_EndNodeSymbol = nodeSymbol;
        }


        //Assigns a symbol number to a node by its obscode
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int AssignNodeSymbolByObscode(string obscode)
        {
            string symKey = "";
            string tmpObsCode = "";
            int nodeSymbol = 2;

            // Entries are scanned in order, and the first one whose pattern matches the obscode
            // gives the key.
            for (int iSym = 0; iSym < m_nodeSymbolListByObscode.Length; iSym++)
            {
                tmpObsCode = m_nodeSymbolListByObscode[iSym].SYM_ObsCode_Value;
                if (SymbolMatch(tmpObsCode,obscode))
                {
                    symKey = m_nodeSymbolListByObscode[iSym].SYM_Key;
                    break;
                }
            }
            // When no entry matched, the empty key is converted with 2 as the second argument.
            nodeSymbol = ConvertNodeSymbolKeyToNumber(symKey, 2);

            return nodeSymbol;
        }


        //Prints a header describing the main item defined by the current column
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void PrintColumnHeader(ProjectList projList, decimal startY, int layerID, int iPage)
        {
            // Header objects are fetched by name from the project's object collection. Page 0 uses
            // the FirstPage objects and every later page uses the NextPage objects.
            CollectionObjectBases cObjs = projList.Objects;
            ObjectText txtObj;
            if (iPage == 0)
                txtObj = (ObjectText)cObjs[ReportTextPrint.FirstPageScaleHead];
            else
                txtObj = (ObjectText)cObjs[ReportTextPrint.NextPageScaleHead];
            Paragraph p = txtObj.Paragraphs[0];
            // Coordinates are multiplied by 1000 into report units, and every header row is 3500
            // units high. For example, StartX 10, m_colWidthLeftOffset 5 and m_colWidthScale 20
            // place the scale header at x 15000 with width 20000.
            txtObj.Position.Set(((m_generalPrintSettings.StartX + m_colWidthLeftOffset) * 1000), (int)(startY * 1000), (m_colWidthScale * 1000), 3500);
            // The scale text is the scaleHead format filled with "1:" and m_graphicScale. A
            // graphic scale of 200 inserts "1:200".
            p.Contents = string.Format(ReportTextPrint.scaleHead, "1:" + m_graphicScale);
            p.Font.Size = 9;
            p.Font.Bold = true;
            p.Alignment = ParagraphAlignment.Center;

            if (iPage == 0)
                txtObj = (ObjectText)cObjs[ReportTextPrint.FirstPagePositionHead];
            else
                txtObj = (ObjectText)cObjs[ReportTextPrint.NextPagePositionHead];
            p = txtObj.Paragraphs[0];

            // The position column starts where the scale column ends. Only its placement and font
            // are set here, not its text.
            txtObj.Position.Set(((m_generalPrintSettings.StartX + m_colWidthLeftOffset + m_colWidthScale) * 1000), (int)(startY * 1000), (m_colWidthPos * 1000), 3500);
            p.Font.Size = 9;
            p.Font.Bold = true;
            p.Alignment = ParagraphAlignment.Center;



            if (iPage == 0)
                txtObj = (ObjectText)cObjs[ReportTextPrint.FirstPageClockPositionHead];
            else
                txtObj = (ObjectText)cObjs[ReportTextPrint.NextPageClockPositionHead];
            p = txtObj.Paragraphs[0];

            // The clock-position column follows the position column by adding m_colWidthPos.
            txtObj.Position.Set(((m_generalPrintSettings.StartX + m_colWidthLeftOffset + m_colWidthScale + m_colWidthPos) * 1000), (int)(startY * 1000), (m_colWidthCD * 1000), 3500);
            p.Font.Size = 9;
            p.Font.Bold = true;
            p.Alignment = ParagraphAlignment.Center;

            //Operation code
            ObjectText txtObjOpCode;
            if (iPage == 0)
                txtObjOpCode = (ObjectText)cObjs[ReportTextPrint.FirstPageOpcodeHead];
            else
                txtObjOpCode = (ObjectText)cObjs[ReportTextPrint.NextPageOpcodeHead];
            // The opcode header is placed only when printOpcode is on; otherwise its Condition is
            // set to ConditionTrue.
            Paragraph pHead;
            //only if selected
            if (m_printOptions.printOpcode)
            {
                pHead = txtObjOpCode.Paragraphs[0];

                txtObjOpCode.Position.Set(((m_generalPrintSettings.StartX + m_colWidthLeftOffset + m_colWidthScale + m_colWidthPos + m_colWidthCD) * 1000), (int)(startY * 1000), (m_colWidthOpcode * 1000), 3500);
                pHead.Font.Size = 9;
                pHead.Font.Bold = true;
                pHead.Alignment = ParagraphAlignment.Center;
            }
            else
            {
                //suppress this column
                txtObjOpCode.Condition = ReportTextPrint.ConditionTrue;
            }


            if (iPage == 0)
                txtObj = (ObjectText)cObjs[ReportTextPrint.FirstPageCharacterizationHead];
            else
                txtObj = (ObjectText)cObjs[ReportTextPrint.NextPageCharacterizationHead];

            p = txtObj.Paragraphs[0];
            // This x offset and every later one add m_colWidthOpcode, whether or not the opcode
            // column was shown. The characterization header is the only left-aligned header.
            txtObj.Position.Set(((m_generalPrintSettings.StartX + m_colWidthLeftOffset + m_colWidthScale + m_colWidthPos + m_colWidthCD + m_colWidthOpcode) * 1000), (int)(startY * 1000), (m_colWidthObsText * 1000), 3500);
            p.Font.Size = 9;
            p.Font.Bold = true;
            p.Alignment = ParagraphAlignment.Left;

            // When printTimecodeMPEG is off, the two variables receive swapped objects, so
            // tsRelative holds the absolute header. The header that gets placed is always the one
            // in tsRelative, and the other is suppressed.
            ObjectText tsRelative, tsAbsolute;
            //Timecode
            if (iPage == 0)
            {
                if (m_printOptions.printTimecodeMPEG)
                {
                    tsRelative = (ObjectText)cObjs[ReportTextPrint.FirstPageTimecodeRelativeHead];
                    tsAbsolute = (ObjectText)cObjs[ReportTextPrint.FirstPageTimecodeAbsoluteHead];
                }
                else
                {
                    tsRelative = (ObjectText)cObjs[ReportTextPrint.FirstPageTimecodeAbsoluteHead];
                    tsAbsolute = (ObjectText)cObjs[ReportTextPrint.FirstPageTimecodeRelativeHead];
                }
            }
            else
            {
                if (m_printOptions.printTimecodeMPEG)
                {
                    tsRelative = (ObjectText)cObjs[ReportTextPrint.NextPageTimecodeRelativeHead];
                    tsAbsolute = (ObjectText)cObjs[ReportTextPrint.NextPageTimecodeAbsoluteHead];
                }
                else
                {
                    tsRelative = (ObjectText)cObjs[ReportTextPrint.NextPageTimecodeAbsoluteHead];
                    tsAbsolute = (ObjectText)cObjs[ReportTextPrint.NextPageTimecodeRelativeHead];
                }
            }

            //Timecode column is only added if the option is checked
            if (m_printOptions.printTimecode)
            {
                Paragraph pTimecode = tsRelative.Paragraphs[0];

                // The timecode column starts after the observation-text column.
                tsRelative.Position.Set(((m_generalPrintSettings.StartX + m_colWidthLeftOffset + m_colWidthScale + m_colWidthPos + m_colWidthCD + m_colWidthOpcode + m_colWidthObsText) * 1000), (int)(startY * 1000), (m_colWidthTimecode * 1000), 3500);
                pTimecode.Font.Size = 9;
                pTimecode.Font.Bold = true;
                pTimecode.Alignment = ParagraphAlignment.Center;

                // Only one of the two timecode headers may print, so the unused one is suppressed
                // even when timecodes are on.
                tsAbsolute.Condition = ReportTextPrint.ConditionTrue;
            }
            //otherwise suppress the fields
            else
            {
                tsRelative.Condition = ReportTextPrint.ConditionTrue;
                tsAbsolute.Condition = ReportTextPrint.ConditionTrue;
            }

            //Picture
            if (iPage == 0)
                txtObj = (ObjectText)cObjs[ReportTextPrint.FirstPagePictureHead];
            else
                txtObj = (ObjectText)cObjs[ReportTextPrint.NextPagePictureHead];
            if (m_printOptions.printPicture)
            {
                p = txtObj.Paragraphs[0];
                // The picture column adds m_colWidthTimecode to its offset even when the timecode
                // column is suppressed.
                txtObj.Position.Set(((m_generalPrintSettings.StartX + m_colWidthLeftOffset + m_colWidthScale + m_colWidthPos + m_colWidthCD + m_colWidthOpcode + m_colWidthObsText + m_colWidthTimecode) * 1000), (int)(startY * 1000), (m_colWidthPhoto * 1000), 3500);
                p.Font.Size = 9;
                p.Font.Bold = true;
                p.Alignment = ParagraphAlignment.Center;
            }
            //otherwise suppress column
            else
            {
                txtObj.Condition = ReportTextPrint.ConditionTrue;
            }

            //grade
            if (iPage==0)
                txtObj = (ObjectText)cObjs[ReportTextPrint.FirstPageGradeHead];
            else
                txtObj = (ObjectText)cObjs[ReportTextPrint.NextPageGradeHead];
            if (m_printOptions.printGrade)
            {
                p = txtObj.Paragraphs[0];
                // The grade column is the rightmost header, offset by the sum of every earlier
                // column width, including the photo width.
                txtObj.Position.Set(((m_generalPrintSettings.StartX + m_colWidthLeftOffset + m_colWidthScale + m_colWidthPos + m_colWidthCD + m_colWidthOpcode + m_colWidthObsText + m_colWidthTimecode + m_colWidthPhoto) * 1000), (int)(startY * 1000), (m_colWidthGrade * 1000), 3500);
                p.Font.Size = 9;
                p.Font.Bold = true;
                p.Alignment = ParagraphAlignment.Center;
            }
            //suppress column
            else
            {
                txtObj.Condition = ReportTextPrint.ConditionTrue;
            }
        }


        //Draws the guideline of an observation
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void PrintObservation(ProjectList projList, int obsIndex, int layerID, decimal obsPipeStartX, decimal obsStartY, bool useContainer = false)
        {
            // Three lines are added on layerID, each 28 wide in the same colour. Each Y is
            // GuidelineStartY or GuidelineEndY times 1000 plus obsStartY, while obsPipeStartX and
            // obsStartY are used unscaled, so callers pass them already in report units.
            CollectionObjectBases cObjs = projList.Objects;
            // make up or down tick
            ObjectLine l = cObjs.AddNewLine();
            l.Width = 28;
            l.Color = Color.FromArgb(173, 110, 89);
            // The first tick runs 2500 units right from obsPipeStartX at the start height, with
            // zero height.
            l.Position.Set(
                (int)(obsPipeStartX),
                (int)(m_observationList[obsIndex].GuidelineStartY * 1000 + obsStartY),
                2500,
                0);
            l.LayerId = layerID;
            // make diagonal
            l = cObjs.AddNewLine();
            l.Width = 28;
            l.Color = Color.FromArgb(173, 110, 89);
            // The diagonal spans x +2500 to +15000 between the start and end heights. When the end
            // is above the start, the top is set to the end height and the direction is
            // BottomToTop, so the height stays positive. For example, start 10, end 8 and
            // obsStartY 50000 give top 58000 and height 2000.
            if (m_observationList[obsIndex].GuidelineEndY - m_observationList[obsIndex].GuidelineStartY < 0)
            {
                //diagonal up
                l.LineDirection = LineDirection.BottomToTop;
                l.Position.Set(
                    (int)obsPipeStartX + 2500,
                    (int)(m_observationList[obsIndex].GuidelineEndY * 1000 + obsStartY),
                    12500, (int)((m_observationList[obsIndex].GuidelineStartY - m_observationList[obsIndex].GuidelineEndY) * 1000));
            }
            else
            {
                //diagonal down
                l.LineDirection = LineDirection.TopToBottom;
                l.Position.Set(
                   (int)obsPipeStartX + 2500,
                   (int)(m_observationList[obsIndex].GuidelineStartY * 1000 + obsStartY),
                   12500, (int)((m_observationList[obsIndex].GuidelineEndY - m_observationList[obsIndex].GuidelineStartY) * 1000));
            }
            l.LayerId = layerID;
            // make 2nd up or down tick
            l = cObjs.AddNewLine();
            l.Width = 28;
            l.Color = Color.FromArgb(173, 110, 89);
            // The second tick begins where the diagonal ends, at x +15000, and runs 8000 units at
            // the end height.
            l.Position.Set(
                (int)obsPipeStartX + 15000,
                (int)(m_observationList[obsIndex].GuidelineEndY * 1000 + obsStartY),
                8000, 0);
            l.LayerId = layerID;
        }


        //Uses lines to enmark characterizations rather than symbols
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void PrintObservationGuidelines(ProjectList projList, int obsIndex, int layerID, decimal obsPipeStartX, decimal obsStartY, bool useContainer = false)
        {
            // Adds the same three lines as PrintObservation, with identical widths, colour and
            // coordinates.
            CollectionObjectBases cObjs = projList.Objects;
            // make up or down tick
            ObjectLine l = cObjs.AddNewLine();
            l.Width = 28;
            l.Color = Color.FromArgb(173, 110, 89);
            l.Position.Set(
                (int)(obsPipeStartX),
                (int)(m_observationList[obsIndex].GuidelineStartY * 1000 + obsStartY),
                2500,
                0);
            l.LayerId = layerID;
            // make diagonal
            l = cObjs.AddNewLine();
            l.Width = 28;
            l.Color = Color.FromArgb(173, 110, 89);
            // A negative difference means the guideline ends above its start. The top is taken
            // from the end value so that the height passed to Position.Set is not negative.
            if (m_observationList[obsIndex].GuidelineEndY - m_observationList[obsIndex].GuidelineStartY < 0)
            {
                //diagonal up
                l.LineDirection = LineDirection.BottomToTop;
                l.Position.Set(
                    (int)obsPipeStartX + 2500,
                     (int)(m_observationList[obsIndex].GuidelineEndY * 1000 + obsStartY),
                    12500, (int)((m_observationList[obsIndex].GuidelineStartY - m_observationList[obsIndex].GuidelineEndY) * 1000));
            }
            else
            {
                //diagonal down
                l.LineDirection = LineDirection.TopToBottom;
                l.Position.Set(
                    (int)obsPipeStartX + 2500,
                     (int)(m_observationList[obsIndex].GuidelineStartY * 1000 + obsStartY),
                    12500, (int)((m_observationList[obsIndex].GuidelineEndY - m_observationList[obsIndex].GuidelineStartY) * 1000));
            }
            l.LayerId = layerID;
            // make horizontal
            l = cObjs.AddNewLine();
            l.Width = 28;
            l.Color = Color.FromArgb(173, 110, 89);
            // The horizontal line begins where the diagonal ends (2500 + 12500 = 15000) and
            // extends 8000 units at the end height.
            l.Position.Set(
                (int)obsPipeStartX + 15000,
                (int)(m_observationList[obsIndex].GuidelineEndY * 1000 + obsStartY),
                8000, 0);
            l.LayerId = layerID;
        }
    }

}
