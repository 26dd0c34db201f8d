/*
 * Builds one section inspection report with List & Label. It prepares settings and data, binds the
 * data set and opens a report template through the DOM. In design mode the user edits the base
 * template directly; otherwise a standard-specific template is copied under a random prefix,
 * filled and then printed or previewed. Page layout comes from the class's page and observation
 * routines, and each page gets its own layer holding the pipe drawing, flow arrow, observation
 * symbols or guidelines, node symbols, pictures and footer. The DOM is saved before List & Label
 * runs, the working copy is deleted afterwards, and fields shared across the partial class carry
 * state between the steps, so the call order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using combit.ListLabel18;
using combit.ListLabel18.Dom;
using TORLATIX.Data;
using System.IO;
using TORLATIX.ValvaRia.Reporting.Properties;
using TORLATIX.ValvaRia.Business.Misc;
using System.Runtime.CompilerServices;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Business.InspectionData;
using TORLATIX.ValvaRia.Database.InspectionData;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionInspectionReport
    {
        #region GERERATE Report
        /// <summary>
        /// Returns false when the print template is missing, when the designer throws, when
        /// printing raises a ListLabelException or when the preview fails, and true otherwise.
        /// designTemplate opens the base template itself for editing; otherwise createPreview
        /// chooses between preview export and direct printing. On every path that reaches the run
        /// stage, the instance held in m_LL is disposed before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Boolean GenerateReport(Boolean designTemplate, Boolean createPreview, String reportTitle)
        {
            // These three calls run before the List & Label instance is created. PrepareDataSet
            // receives designTemplate, and m_dsSECINSP is bound right afterwards under the table
            // name SECINSP.
            SetPrintingOptions(false);
            SetPrintingVariables();
            PrepareDataSet(designTemplate);

            //
            //  Initialize the List & LABEL DLL
            //
            m_LLMain = new LLMain(m_generalPrintSettings);

            // m_LL is the List & Label object owned by m_LLMain. Every later variable, binding and
            // export option is set on it, and each branch of the run stage below disposes it.
            m_LL = m_LLMain.LL;
            m_LL.SetDataBinding(m_dsSECINSP, "SECINSP");
            // Master data of the bound relation is passed as fields (the AsFields mode) rather
            // than as variables.
            m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;

            // Contacts and report variables are registered after the binding. VarReport_Title is
            // added last, with the caller's title, so the designer and the print run both see it.
            PrepareContacts();
            AddVariables();


            m_LL.Variables.Add("VarReport_Title", reportTitle);


            String source;
            String destination;

            // One random number per call names both the working copy and the preview file, keeping
            // them apart from other runs. For example, 12345 gives a working copy named 12345-
            // followed by the report file name.
            Int32 randNum = PrintSettings.rand.Next();

            //
            //  Open/Design Print Label
            //


            using (ProjectList pl = new ProjectList(m_LL))
            {
                // Design mode works on the base template m_reportFile directly. destination is
                // computed in both branches but is only used by print and preview.
                if (designTemplate)
                {
                    source = Path.Combine(m_generalPrintSettings.SourceReportPath, m_reportFile);
                    destination = Path.Combine(m_generalPrintSettings.OutputReportPath, "" + randNum + "-" + m_reportFile);
                }
                else
                {
                    // The template name is prefixed with the inspection's standard, and an empty
                    // standard falls back to the default section standard. For a standard S, the
                    // source becomes S- followed by the report file name, inside the source report
                    // folder.
                    String secStandard = m_generalPrintSettings.GetStandardName(m_inspID, prt05_inspection.inspectionType_SectionInspection);
                    if (secStandard.Equals(""))
                    {
                        secStandard = m_generalPrintSettings.GetDefaultSECStandard();
                    }

                    source = Path.Combine(m_generalPrintSettings.SourceReportPath, secStandard + "-" + m_reportFile);
                    destination = Path.Combine(m_generalPrintSettings.OutputReportPath, "" + randNum + "-" + m_reportFile);
                }
                // Only the file name part of source is stored in m_reportTemplateFullPath; the
                // directory is dropped.
                FileInfo templateFileInfo = new FileInfo(source);
                m_reportTemplateFullPath = templateFileInfo.Name;

                if (designTemplate)
                {
                    // The read-only flag is cleared because the project is opened with read-write
                    // access and later written through pl.Save. In design mode this means the base
                    // template is edited in place.
                    FileAttributes attributes = File.GetAttributes(source);
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attributes = attributes & ~FileAttributes.ReadOnly;
                    }
                    File.SetAttributes(source, attributes);
                    pl.Open(source, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    // AutoProjectFile tells List & Label which project Design or Print uses, so it
                    // must be the same file that the DOM opened and saves.
                    m_LL.AutoProjectFile = source;
                }
                else
                {
                    // Print and preview never touch the base template. The output folder is
                    // created on demand, then the template is copied over any existing
                    // destination, unlocked and opened, so every DOM change below goes to the
                    // copy.
                    if (File.Exists(source))
                    {
                        if (!Directory.Exists(m_generalPrintSettings.OutputReportPath))
                        {
                            Directory.CreateDirectory(m_generalPrintSettings.OutputReportPath);
                        }

                        File.Copy(source, destination, true);
                        FileAttributes attributes = File.GetAttributes(destination);
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            attributes = attributes & ~FileAttributes.ReadOnly;
                        }
                        File.SetAttributes(destination, attributes);
                        pl.Open(destination, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    }
                    else
                    {
                        // A missing template ends the call with false before any layout or output.
                        // No copy was made, so nothing needs deleting.
                        pl.Dispose();
                        m_LL.Dispose();
                        return false;
                    }
                    m_LL.AutoProjectFile = destination;
                }


                // The paper format of the first region is forced in every mode, and pl.Save stores
                // it in the opened file. Both branches write a formula string; printA4 selects the
                // millimetre form, otherwise the inch form is used.
                Region region = pl.Regions[0];
                region.ForcePaperFormat = "true";
                if (!m_printOptions.printA4)
                {
                    region.Paper.Format = "Unit.InchToDisplayUnits(8.27)";
                }
                else
                {
                    region.Paper.Format = "Unit.MillimeterToDisplayUnits(210.0)";
                }

                // Section, inspection, observation list and pipe length to print are loaded into
                // fields here, ahead of ResetObsTable and the layout routines that follow.
                m_section = GetSection();
                m_inspection = GetInspection();

                m_observationList = GetObservations(m_tblObservations);
                m_sectionLengthToPrint = GetPipeLengthToPrint();

                ResetObsTable();

                // Listing layout fills the page collection and places observations as a list.
                // Graphical layout with printScale 0 fills the pages first and then asks
                // CalculateOptimumScale for a scale. A nonzero printScale such as 500 is passed to
                // FillReportPageCollection and used unchanged as m_graphicScale.
                if (!m_printOptions.printGraphicalLayout)
                {
                    FillReportPageCollection();
                    CalculateObsPositionOnListing();
                }
                else
                {
                    if (m_printOptions.printScale == 0)
                    {
                        FillReportPageCollection();
                        m_graphicScale = CalculateOptimumScale();
                        CalculateObsPositionOnGraphic();
                    }
                    else
                    {
                        Int32 tempScale = 0;
                        tempScale = m_printOptions.printScale;
                        FillReportPageCollection(tempScale);
                        m_graphicScale = tempScale;
                        CalculateObsPositionOnGraphic();
                    }
                }

                // coll is the project's object collection. The rectangles, drawings and named text
                // and table lookups below all go through it.
                CollectionObjectBases coll = pl.Objects;


                // Only print and preview fill the layout. In design mode the template is saved
                // with just the paper settings.
                if (!designTemplate)
                {
                    // The graphical branch draws the pipe to scale with symbols, rehab bars and a
                    // flow arrow. The else branch builds the listing with guidelines only.
                    if (m_printOptions.printGraphicalLayout)
                    {
                        // The ReportPages project parameter receives the page count as text, for
                        // example "3" for three pages.
                        pl.ProjectParameters["ReportPages"].Contents = string.Format("{0}", m_reportPages.Count);
                        GetRehabColour();



                        // Symbol lists and node and water-flow data are loaded here, ahead of the
                        // node symbol lookups and the flow arrow below.
                        m_generalPrintSettings.GetSymbolLists(m_inspection.TemplatePK);
                        SetNodesAndWaterflow(m_secID, m_inspID);

                        // When observations exist, the start and end node symbols depend on the
                        // opcodes of the observations at m_startObsIndex and m_endObsIndex. With
                        // no observations, an empty opcode is passed instead.
                        if (m_observationList.Count > 0)
                        {
                            m_StartNodeSymbol = m_generalPrintSettings.GetNodeSymbolNumber(
                                 m_inspection.TemplatePK, m_NodeInspStartAt, m_observationList[m_startObsIndex].Opcode);

                            m_EndNodeSymbol = m_generalPrintSettings.GetNodeSymbolNumber(
                                m_inspection.TemplatePK, m_NodeInspEndAt, m_observationList[m_endObsIndex].Opcode);
                        }
                        else
                        {
                            m_StartNodeSymbol = m_generalPrintSettings.GetNodeSymbolNumber(m_inspection.TemplatePK, m_NodeInspStartAt, "");
                            m_EndNodeSymbol = m_generalPrintSettings.GetNodeSymbolNumber(m_inspection.TemplatePK, m_NodeInspEndAt, "");
                        }


                        // availableptPGNPos1 and availableptPGNPos2 are the top of the observation
                        // slot area on the first and on following pages. Each is the pipe start
                        // minus half of the amount by which the slot height exceeds the pipe
                        // length. For example, start 110, 10 slots of 6 and pipe length 40 give
                        // 110 - (60 - 40) / 2 = 100.
                        Decimal availableptPG1Pos1 = 103;
                        Decimal availableptPG1Pos2 = 58.5M;
                        Decimal availableptPGNPos1 = m_pipeGraphicStartY1 - (m_noOfObsOnPage1 * m_obsLineSpaceMM - m_pipeLengthPage1) / 2;
                        Decimal availableptPGNPos2 = m_pipeGraphicStartYN - (m_noOfObsOnPageN * m_obsLineSpaceMM - m_pipeLengthPageN) / 2;

                        // currentObjDefValue gets one value per page, in millimetres, which later
                        // becomes the reserved bottom space of the table header rows.
                        Decimal[] currentObjDefValue = new Decimal[m_reportPages.Count];
                        Decimal temp = 0.0M;

                        Int32 reportTableHeight = 0;    //in mm

                        // Pages without observations use a table height of 262 on A4 and 245
                        // otherwise.
                        if (m_printOptions.printA4)
                        {
                            reportTableHeight = 262;
                        }
                        else
                        {
                            reportTableHeight = 245;
                        }

                        for (Int32 i = 0; i < m_reportPages.Count; i++)
                        {
                            ReportPage rp = (ReportPage)m_reportPages[i];
                            if (m_observationList.Count > 0)
                            {
                                if (rp.noOfObsOnPage > 0)
                                {
                                    // A page with observations uses its first observation's
                                    // guideline end minus 3, shifted by the gap between the
                                    // computed slot top and the fixed 103 (page index 0) or 58.5
                                    // (all later indexes). With GuidelineEndY 20 and slot top 100
                                    // on the first page, this gives 20 - 3 + 100 - 103 = 14.
                                    if (i == 0)
                                    {
                                        temp = ((Observation)m_observationList[rp.printFromIndex]).GuidelineEndY - 3 + availableptPGNPos1 - availableptPG1Pos1;
                                    }
                                    else
                                    {
                                        temp = ((Observation)m_observationList[rp.printFromIndex]).GuidelineEndY - 3 + availableptPGNPos2 - availableptPG1Pos2;
                                    }
                                }
                                else
                                {
                                    Int32 noOfObs = rp.pageNo == 1 ? m_noOfObsOnPage1 : m_noOfObsOnPageN;
                                    Decimal length = noOfObs * m_obsLineSpaceMM;
                                    Decimal offset = rp.pageNo == 1 ? availableptPG1Pos1 : availableptPG1Pos2;

                                    // A page with no observations reserves the table height minus
                                    // the fixed offset for its page number. For page one on A4,
                                    // that is 262 - 103 = 159.
                                    temp = reportTableHeight - offset;
                                }

                            }
                            else
                            {
                                // When there are no observations at all, every page gets 0.
                                temp = 0.0M;
                            }
                            currentObjDefValue[i] = temp;
                        }

                        Decimal[] caretFollowerTop = new decimal[m_reportPages.Count];
                        Decimal tempCaretFolowwerTop = 0.0M;
                        for (Int32 i = 0; i < m_reportPages.Count; i++)
                        {
                            ReportPage rp = (ReportPage)m_reportPages[i];
                            if (m_observationList.Count > 0)
                            {
                                if (i == 0)
                                {
                                    tempCaretFolowwerTop = (((Observation)m_observationList[rp.printToIndex]).GuidelineStartY + availableptPGNPos1 - 52) * 1000;
                                }
                                else
                                {
                                    tempCaretFolowwerTop = (((Observation)m_observationList[rp.printToIndex]).GuidelineStartY + availableptPGNPos2 - 52) * 1000;
                                }
                            }
                            else
                            {
                                tempCaretFolowwerTop = 0.0M;
                            }
                            caretFollowerTop[i] = tempCaretFolowwerTop;
                        }



                        ObjectReportContainer reportCon = (ObjectReportContainer)coll["Table"];
                        String tempString = "";
                        String tempStringB4 = "";
                        // When the template has no Table object, all table settings are skipped
                        // and only the page layers are built.
                        if (reportCon != null)
                        {
                            /* table with graphic */
                            SubItemTable subtableItem = (SubItemTable)reportCon.SubItems[0];
                            if (subtableItem != null)
                            {

                                TableLineHeader linetableVtemp = subtableItem.Lines.Header["header_ver_obs"];
                                if (linetableVtemp != null)
                                {

                                    // The loop runs from the last page back to the first, wrapping
                                    // each page's value, times 1000, around the text built so far.
                                    // With values 14 and 159 it yields "P1":14000,"P2":159000,{}}
                                    // (formatting through m_ci may add decimals). That text is
                                    // stored as it stands in ReservedSpace.Bottom.
                                    tempString = "{";
                                    for (Int32 i = m_reportPages.Count - 1; i >= 0; i--)
                                    {
                                        tempStringB4 = @"""P" + (i + 1) + @""":" + (currentObjDefValue[i] * 1000).ToString(m_ci) + "," + tempString + "}";

                                        tempString = tempStringB4;
                                    }



                                    linetableVtemp.ReservedSpace.Bottom = tempStringB4;

                                    // Field index 1 of the vertical header row shows the scale,
                                    // for example "PositionsInM: 500".
                                    TableFieldText tbFTemp = (TableFieldText)linetableVtemp.Fields[1];
                                    tbFTemp.Contents = string.Format("{0}", "PositionsInM: " + m_graphicScale.ToString(m_ci));
                                }

                                // The horizontal header row gets the same per-page text and scale
                                // label as the vertical one.
                                TableLineHeader linetableHtemp = subtableItem.Lines.Header["header_hor_obs"];
                                if (linetableHtemp != null)
                                {
                                    tempString = "{";
                                    for (Int32 i = m_reportPages.Count - 1; i >= 0; i--)
                                    {
                                        tempStringB4 = @"""P" + (i + 1) + @""":" + (currentObjDefValue[i] * 1000).ToString(m_ci) + "," + tempString + "}";
                                        tempString = tempStringB4;
                                    }

                                    linetableHtemp.ReservedSpace.Bottom = tempStringB4;

                                    TableFieldText tbFTemp = (TableFieldText)linetableHtemp.Fields[1];
                                    tbFTemp.Contents = string.Format("{0}", "PositionsInM: " + m_graphicScale.ToString(m_ci));
                                }


                                // Data rows use the per-page spacing m_obsSpacings times 1000,
                                // starting from the plain line spacing instead of "{". With
                                // spacing 6 and page spacings 6.5 and 7, the result is
                                // "P1":6500,"P2":7000,6}}, written to FixedHeight of every field.
                                // m_obsSpacings is indexed by page, so it needs an entry for each
                                // page.
                                TableLineData dataTableVtemp = subtableItem.Lines.Data["data_ver_obs"];
                                tempString = m_obsLineSpaceMM.ToString(m_ci);
                                for (Int32 i = m_reportPages.Count - 1; i >= 0; i--)
                                {
                                    tempStringB4 = @"""P" + (i + 1) + @""":" + (m_obsSpacings[i] * 1000).ToString(m_ci) + "," + tempString + "}";
                                    tempString = tempStringB4;
                                }

                                foreach (TableFieldText tableFtemp in dataTableVtemp.Fields)
                                {
                                    tableFtemp.FixedHeight = tempStringB4;
                                }

                                // The horizontal data row is built in the same way as the vertical
                                // one.
                                TableLineData dataTableHtemp = subtableItem.Lines.Data["data_hor_obs"];
                                tempString = m_obsLineSpaceMM.ToString(m_ci);
                                for (Int32 i = m_reportPages.Count - 1; i >= 0; i--)
                                {
                                    tempStringB4 = @"""P" + (i + 1) + @""":" + (m_obsSpacings[i] * 1000).ToString(m_ci) + "," + tempString + "}";
                                    tempString = tempStringB4;
                                }

                                foreach (TableFieldText tableFtemp in dataTableHtemp.Fields)
                                {
                                    tableFtemp.FixedHeight = tempStringB4;
                                }

                                // Column widths are set last, after the header spaces and row
                                // heights.
                                SetReportContainerColumnWidth(subtableItem);
                            }

                        }

                        // Each page gets its own layer whose condition is "Page = n". Every object
                        // created for that page is tied to the layer through LayerId, so all of
                        // page 2's objects go to LayerPage2.
                        for (Int32 i = 0; i < m_reportPages.Count; i++)
                        {
                            ReportPage rp = (ReportPage)m_reportPages[i];
                            Layer layer = new Layer(pl.Layers);
                            layer.Name = "Layer" + "Page" + (i + 1);
                            layer.Condition = "Page = " + (i + 1);

                            // The pipe length on paper is the pipe distance covered by the page,
                            // times 1000, divided by the scale. A page from 0 to 25 at scale 500
                            // gives 25 * 1000 / 500 = 50, and the Position values are then
                            // multiplied by 1000 once more.
                            Decimal pipeLenPage = (rp.printPipeEnd - rp.printPipeStart) * 1000 / m_graphicScale;

                            Decimal pipeStartY = rp.pageNo == 1 ? m_pipeGraphicStartY1 : m_pipeGraphicStartYN;

                            ObjectRectangle objRect = new ObjectRectangle(coll);
                            // The pipe rectangle starts at the pipe X and the page's start Y. It
                            // is 2500 wide and as tall as the pipe on this page, and its fill
                            // colour comes from GetPipeColour.
                            objRect.Position.Set((Int32)(m_pipeGraphicStartX * 1000), (Int32)(pipeStartY * 1000), 2500, (Int32)(pipeLenPage * 1000));
                            objRect.Filling.Color = GetPipeColour();
                            objRect.Frame.Color = "re.TORLATIX.Color.Red";
                            objRect.Frame.Width = "re.TORLATIX.Unit.MillimeterToDisplayUnits(0.2)";
                            objRect.LayerId = Convert.ToInt32(layer.LayerId);

                            Decimal waterDirWidth = 32; //in mm
                            Decimal waterDirHeight = 3; //in mm

                            ObjectDrawing objDraw = new ObjectDrawing(coll);
                            Decimal watDirX = m_pipeGraphicStartX - 10;
                            Decimal watDirY;   //in mm
                            // The 32 mm flow arrow is centred along the pipe when the pipe is at
                            // least 42 mm long; otherwise it starts at the pipe top. With an 80 mm
                            // pipe it starts 24 mm below the pipe start. It sits 10 mm left of the
                            // pipe and is drawn 3 wide and 32 tall.
                            if (pipeLenPage >= (waterDirWidth + 10))
                            {
                                watDirY = pipeStartY + (pipeLenPage - waterDirWidth) / 2;
                            }
                            else
                            {
                                watDirY = pipeStartY;
                            }
                            objDraw.Position.Set((Int32)(watDirX * 1000), (Int32)(watDirY * 1000), (Int32)(waterDirHeight * 1000), (Int32)(waterDirWidth * 1000));

                            // m_WaterFlowSymbol 1 selects the left bitmap; every other value
                            // selects the right one.
                            if (m_WaterFlowSymbol == 1)
                            {
                                objDraw.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, "PrintLayout", "FlowDir-Left.bmp");
                            }
                            else
                            {
                                objDraw.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, "PrintLayout", "FlowDir-Right.bmp");
                            }

                            objDraw.LayerId = Convert.ToInt32(layer.LayerId);

                            // offsetInY is half of the amount by which the slot height exceeds the
                            // pipe length for this page type. x and y, in thousandths, therefore
                            // mark the top of the slot area handed to the observation routines.
                            // With 10 slots of 6, an extra length of 40 and pipe start 110, y =
                            // (110 - 10) * 1000 = 100000.
                            Decimal extraLen = rp.pageNo == 1 ? m_pipeLengthPage1 : m_pipeLengthPageN;
                            Int32 noOfObs = rp.pageNo == 1 ? m_noOfObsOnPage1 : m_noOfObsOnPageN;
                            Decimal length = noOfObs * m_obsLineSpaceMM;
                            Decimal offsetInY = (length - extraLen) / 2;

                            Decimal x = (m_pipeGraphicStartX) * 1000;
                            Decimal y = ((pipeStartY - offsetInY)) * 1000;

                            // m_colGradeField takes the first paragraph of Text_Page_1 or
                            // Text_Page_N, depending on the page number, or "NONE" when that
                            // object is absent. It is set before the page's observations are
                            // printed.
                            ObjectText objText = (rp.pageNo == 1 ? (ObjectText)coll["Text_Page_1"] : (ObjectText)coll["Text_Page_N"]);
                            if (objText != null)
                            {
                                Paragraph para = objText.Paragraphs[0];
                                m_colGradeField = para.Contents;
                            }
                            else
                            {
                                m_colGradeField = "NONE";
                            }


                            // Pages without observations skip both loops. All symbols for indices
                            // printFromIndex to printToIndex inclusive are added before any
                            // observation text. The symbol call receives x and y truncated to
                            // integers, while the text call receives the decimal values.
                            if (rp.noOfObsOnPage != 0)
                            {
                                for (Int32 obsCount = rp.printFromIndex; obsCount <= rp.printToIndex; obsCount++)
                                {
                                    PrintObservationSymbol(pl, obsCount, Convert.ToInt32(layer.LayerId), (Int32)x, (Int32)y);
                                }

                                for (Int32 obsCount = rp.printFromIndex; obsCount <= rp.printToIndex; obsCount++)
                                {
                                    PrintObservation(pl, obsCount, Convert.ToInt32(layer.LayerId), x, y, true);
                                }
                            }


                            // Rehab bars are drawn only when printGrade is set, and only for
                            // records of type 1 that have started but not ended.
                            if (m_printOptions.printGrade)
                            {
                                if (m_rehab1.type == 1 && m_rehab1.started && !m_rehab1.ended)
                                {
                                    ObjectRectangle rehabRectangle = new ObjectRectangle(coll);
                                    // A startAt of -1 means the bar covers the whole page.
                                    // Otherwise startAt is already in thousandths, and the bar
                                    // runs from there to the page's pipe end. With pipe start 60,
                                    // page length 100 and startAt 90000, the height is (100 - (90
                                    // - 60)) * 1000 = 70000.
                                    if (m_rehab1.startAt == -1)
                                    {
                                        rehabRectangle.Position.Set((Int32)x, (Int32)(pipeStartY * 1000), 2500, (Int32)(pipeLenPage * 1000));
                                    }
                                    else
                                    {
                                        rehabRectangle.Position.Set((Int32)x, (Int32)m_rehab1.startAt, 2500, (Int32)((pipeLenPage - ((m_rehab1.startAt / 1000) - pipeStartY)) * 1000));
                                    }
                                    rehabRectangle.Filling.Color = m_rehab1.colour;
                                    rehabRectangle.Frame.Color = m_rehab1.colour;
                                    rehabRectangle.LayerId = Convert.ToInt32(layer.LayerId);

                                    // Resetting startAt to -1 makes a bar that is still open cover
                                    // the full pipe on the following pages.
                                    m_rehab1.startAt = -1;
                                }

                                // The second and third rehab records follow the same rules as the
                                // first.
                                if (m_rehab2.type == 1 && m_rehab2.started && !m_rehab2.ended)
                                {
                                    ObjectRectangle rehabRectangle = new ObjectRectangle(coll);
                                    if (m_rehab2.startAt == -1)
                                    {
                                        rehabRectangle.Position.Set((Int32)x, (Int32)(pipeStartY * 1000), 2500, (Int32)(pipeLenPage * 1000));
                                    }
                                    else
                                    {
                                        rehabRectangle.Position.Set((Int32)x, (Int32)m_rehab2.startAt, 2500, (Int32)((pipeLenPage - ((m_rehab2.startAt / 1000) - pipeStartY)) * 1000));
                                    }
                                    rehabRectangle.Filling.Color = m_rehab2.colour;
                                    rehabRectangle.Frame.Color = m_rehab2.colour;
                                    rehabRectangle.LayerId = Convert.ToInt32(layer.LayerId);
                                    m_rehab2.startAt = -1;
                                }

                                if (m_rehab3.type == 1 && m_rehab3.started && !m_rehab3.ended)
                                {
                                    ObjectRectangle rehabRectangle = new ObjectRectangle(coll);
                                    if (m_rehab3.startAt == -1)
                                    {
                                        rehabRectangle.Position.Set((Int32)x, (Int32)(pipeStartY * 1000), 2500, (Int32)(pipeLenPage * 1000));
                                    }
                                    else
                                    {
                                        rehabRectangle.Position.Set((Int32)x, (Int32)m_rehab3.startAt, 2500, (Int32)((pipeLenPage - ((m_rehab3.startAt / 1000) - pipeStartY)) * 1000));
                                    }
                                    rehabRectangle.Filling.Color = m_rehab3.colour;
                                    rehabRectangle.Frame.Color = m_rehab3.colour;
                                    rehabRectangle.LayerId = Convert.ToInt32(layer.LayerId);

                                    m_rehab3.startAt = -1;
                                }
                            }

                            // On the first page, the start node symbol is drawn at the pipe start
                            // with the fixed number 2, replacing the value looked up earlier.
                            if (i == 0)
                            {
                                m_StartNodeSymbol = 2;
                                PrintStartNodeSymbol(m_StartNodeSymbol, pl, Convert.ToInt32(layer.LayerId), pipeStartY);

                                // Node text is printed only when Language equals
                                // GlobalSettings.Language_DE, ignoring case. It goes at the
                                // smaller Y of two candidates: 7.5 above the slot area, or 5 above
                                // the first observation's guideline end. With pipe start 100 and
                                // offset 10 the first candidate is 82.5, which is chosen over a
                                // guideline position of 90. The second candidate is truncated to a
                                // whole number.
                                if (m_generalPrintSettings.Language.Equals(GlobalSettings.Language_DE, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    if (m_observationList.Count > 0)
                                    {
                                        if ((pipeStartY - offsetInY - 7.5M) < (Int32)(((Observation)m_observationList[rp.printFromIndex]).GuidelineEndY + y / 1000 - 5))
                                        {
                                            PrintNodeInfo(m_NodeInspStartAt, pl, Convert.ToInt32(layer.LayerId), (pipeStartY - offsetInY - 7.5M));
                                        }
                                        else
                                        {
                                            PrintNodeInfo(m_NodeInspStartAt, pl, Convert.ToInt32(layer.LayerId), (Int32)(((Observation)m_observationList[rp.printFromIndex]).GuidelineEndY + y / 1000 - 5));
                                        }
                                    }
                                    else
                                    {
                                        PrintNodeInfo(m_NodeInspStartAt, pl, Convert.ToInt32(layer.LayerId), (pipeStartY - offsetInY - 7.5M));
                                    }
                                }
                            }
                            // The end node is drawn only when m_abandonedIndex is negative, and
                            // only on the last page, at the bottom of the pipe. It also uses
                            // symbol number 2.
                            if (m_abandonedIndex < 0)
                            {
                                if (i == m_reportPages.Count - 1)
                                {
                                    m_EndNodeSymbol = 2;
                                    PrintEndNodeSymbol(m_EndNodeSymbol, pl, Convert.ToInt32(layer.LayerId), (pipeStartY + pipeLenPage));

                                    // The Language_DE end node text takes the larger Y: 7.5 below
                                    // the slot area end, or 5 below the last observation's
                                    // guideline end.
                                    if (m_generalPrintSettings.Language.Equals(GlobalSettings.Language_DE, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        if (m_observationList.Count > 0)
                                        {
                                            if (((pipeStartY + pipeLenPage) + offsetInY + 7.5M) >
                                                (Int32)(((Observation)m_observationList[rp.printToIndex]).GuidelineEndY + y / 1000 + 5))
                                            {
                                                PrintNodeInfo(m_NodeInspEndAt, pl, Convert.ToInt32(layer.LayerId), (pipeStartY + pipeLenPage) + offsetInY + 7.5M);
                                            }
                                            else
                                            {
                                                PrintNodeInfo(m_NodeInspEndAt, pl, Convert.ToInt32(layer.LayerId), (Int32)(((Observation)m_observationList[rp.printToIndex]).GuidelineEndY + y / 1000 + 5));
                                            }
                                        }
                                        else
                                        {
                                            PrintNodeInfo(m_NodeInspEndAt, pl, Convert.ToInt32(layer.LayerId), (pipeStartY + pipeLenPage) + offsetInY + 7.5M);
                                        }
                                    }
                                }
                            }

                            // Small pictures are added only to the first page's layer.
                            if (m_printOptions.printSmallPictures)
                            {
                                //Print Photoes to First pages
                                if (i == 0)
                                {
                                    PrintSmallPictures(pl, Convert.ToInt32(layer.LayerId), 102500);
                                }
                            }

                            // The footer is added only to the last page's layer.
                            if (i == (m_reportPages.Count - 1))
                            {
                                PrintReportFooter(pl, Convert.ToInt32(layer.LayerId));
                            }
                        }

                        // Page numbers are added through m_LLMain once, after every page layer has
                        // been filled.
                        m_LLMain.PrintPageNumber(coll, null);
                    }
                    else
                    {
                        // The listing branch repeats the parameter, symbol and node setup of the
                        // graphical branch, but draws no pipe rectangle and no rehab bars, and
                        // shows no scale text.
                        pl.ProjectParameters["ReportPages"].Contents = string.Format("{0}", m_reportPages.Count);
                        GetRehabColour();



                        m_generalPrintSettings.GetSymbolLists(m_inspection.TemplatePK);
                        SetNodesAndWaterflow(m_secID, m_inspID);

                        if (m_observationList.Count > 0)
                        {
                            m_StartNodeSymbol = m_generalPrintSettings.GetNodeSymbolNumber(
                                 m_inspection.TemplatePK, m_NodeInspStartAt, m_observationList[m_startObsIndex].Opcode);

                            m_EndNodeSymbol = m_generalPrintSettings.GetNodeSymbolNumber(
                                m_inspection.TemplatePK, m_NodeInspEndAt, m_observationList[m_endObsIndex].Opcode);
                        }
                        else
                        {
                            m_StartNodeSymbol = m_generalPrintSettings.GetNodeSymbolNumber(m_inspection.TemplatePK, m_NodeInspStartAt, "");
                            m_EndNodeSymbol = m_generalPrintSettings.GetNodeSymbolNumber(m_inspection.TemplatePK, m_NodeInspEndAt, "");
                        }


                        Decimal availableptPG1Pos1 = 103;
                        Decimal availableptPG1Pos2 = 58.5M;
                        Decimal availableptPGNPos1 = m_pipeGraphicStartY1 - (m_noOfObsOnPage1 * m_obsLineSpaceMM - m_pipeLengthPage1) / 2;
                        Decimal availableptPGNPos2 = m_pipeGraphicStartYN - (m_noOfObsOnPageN * m_obsLineSpaceMM - m_pipeLengthPageN) / 2;



                        Decimal[] currentObjDefValue = new Decimal[m_reportPages.Count];
                        Decimal temp = 0.0M;
                        for (Int32 i = 0; i < m_reportPages.Count; i++)
                        {
                            ReportPage rp = (ReportPage)m_reportPages[i];
                            if (m_observationList.Count > 0)
                            {
                                if (i == 0)
                                {
                                    // Here the reserved space follows the first observation's
                                    // guideline start, minus 3, with the same first-page and
                                    // following-page shifts as the graphical branch. With no
                                    // observations, every page gets 0.
                                    temp = ((Observation)m_observationList[rp.printFromIndex]).GuidelineStartY - 3 + availableptPGNPos1 - availableptPG1Pos1;
                                }
                                else
                                {
                                    temp = ((Observation)m_observationList[rp.printFromIndex]).GuidelineStartY - 3 + availableptPGNPos2 - availableptPG1Pos2;
                                }
                            }
                            else
                            {
                                temp = 0.0M;
                            }

                            currentObjDefValue[i] = temp;
                        }

                        Decimal[] caretFollowerTop = new decimal[m_reportPages.Count];
                        Decimal tempCaretFolowwerTop = 0.0M;
                        for (Int32 i = 0; i < m_reportPages.Count; i++)
                        {
                            ReportPage rp = (ReportPage)m_reportPages[i];
                            if (m_observationList.Count > 0)
                            {
                                if (i == 0)
                                {
                                    tempCaretFolowwerTop = (((Observation)m_observationList[rp.printToIndex]).GuidelineStartY + availableptPGNPos1 - 52) * 1000;
                                }
                                else
                                {
                                    tempCaretFolowwerTop = (((Observation)m_observationList[rp.printToIndex]).GuidelineStartY + availableptPGNPos2 - 52) * 1000;
                                }
                            }
                            else
                            {
                                tempCaretFolowwerTop = 0.0M;
                            }
                            caretFollowerTop[i] = tempCaretFolowwerTop;
                        }



                        ObjectReportContainer reportCon = (ObjectReportContainer)coll["Table"];
                        String tempString = "";
                        String tempStringB4 = "";
                        if (reportCon != null)
                        {
                            SubItemTable subtableItem = (SubItemTable)reportCon.SubItems[0];
                            if (subtableItem != null)
                            {

                                TableLineHeader linetableVtemp = subtableItem.Lines.Header["header_ver_obs"];
                                if (linetableVtemp != null)
                                {

                                    tempString = "{";
                                    for (Int32 i = m_reportPages.Count - 1; i >= 0; i--)
                                    {
                                        tempStringB4 = @"""P" + (i + 1) + @""":" + (currentObjDefValue[i] * 1000).ToString(m_ci) + "," + tempString + "}";

                                        tempString = tempStringB4;
                                    }



                                    linetableVtemp.ReservedSpace.Bottom = tempStringB4;

                                    TableFieldText tbFTemp = (TableFieldText)linetableVtemp.Fields[1];
                                    // The header field that shows the scale in the graphical
                                    // layout is left empty here.
                                    tbFTemp.Contents = string.Format("{0}", "");
                                }

                                TableLineHeader linetableHtemp = subtableItem.Lines.Header["header_hor_obs"];
                                if (linetableHtemp != null)
                                {
                                    tempString = "{";
                                    for (Int32 i = m_reportPages.Count - 1; i >= 0; i--)
                                    {
                                        tempStringB4 = @"""P" + (i + 1) + @""":" + (currentObjDefValue[i] * 1000).ToString(m_ci) + "," + tempString + "}";
                                        tempString = tempStringB4;
                                    }

                                    linetableHtemp.ReservedSpace.Bottom = tempStringB4;

                                    TableFieldText tbFTemp = (TableFieldText)linetableHtemp.Fields[1];
                                    tbFTemp.Contents = string.Format("{0}", "");
                                }


                                TableLineData dataTableVtemp = subtableItem.Lines.Data["data_ver_obs"];
                                // Every data row field gets one fixed height for all pages; for a
                                // line spacing of 6 this is {"P":6000}.
                                tempString = @"{""P"":" + (m_obsLineSpaceMM * 1000).ToString(m_ci) + "}";

                                foreach (TableFieldText tableFtemp in dataTableVtemp.Fields)
                                {
                                    tableFtemp.FixedHeight = tempString;
                                }

                                TableLineData dataTableHtemp = subtableItem.Lines.Data["data_hor_obs"];
                                tempString = @"{""P"":" + (m_obsLineSpaceMM * 1000).ToString(m_ci) + "}";

                                foreach (TableFieldText tableFtemp in dataTableHtemp.Fields)
                                {
                                    tableFtemp.FixedHeight = tempString;
                                }

                                SetReportContainerColumnWidth(subtableItem);
                            }

                        }

                        for (Int32 i = 0; i < m_reportPages.Count; i++)
                        {
                            ReportPage rp = (ReportPage)m_reportPages[i];
                            Layer layer = new Layer(pl.Layers);
                            layer.Name = "Layer" + "Page" + (i + 1);
                            layer.Condition = "Page = " + (i + 1);

                            // The listing pipe spans from the first to the last observation slot:
                            // (observations on the page - 1) times the line spacing. For example,
                            // 8 observations at 6 give 42, so the arrow is centred and starts 5
                            // below the pipe start. A page with one observation gives 0.
                            Decimal pipeLenPage = ((m_reportPages[i] as ReportPage).noOfObsOnPage - 1) * m_obsLineSpaceMM;
                            Decimal pipeStartY = (rp.pageNo == 1) ? (m_pipeGraphicStartY1) : (m_pipeGraphicStartYN);
                            Decimal waterDirWidth = 32; //in mm
                            Decimal waterDirHeight = 3; //in mm

                            ObjectDrawing objDraw = new ObjectDrawing(coll);
                            Decimal watDirX = m_pipeGraphicStartX - 10;
                            Decimal watDirY;   //in mm

                            if (pipeLenPage >= (waterDirWidth + 10))
                            {
                                watDirY = pipeStartY + (pipeLenPage - waterDirWidth) / 2;
                            }
                            else
                            {
                                watDirY = pipeStartY;
                            }
                            objDraw.Position.Set((Int32)(watDirX * 1000), (Int32)(watDirY * 1000), (Int32)(waterDirHeight * 1000), (Int32)(waterDirWidth * 1000));


                            if (m_WaterFlowSymbol == 1)
                            {
                                objDraw.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, "PrintLayout", "FlowDir-Left.bmp");
                            }
                            else
                            {
                                objDraw.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, "PrintLayout", "FlowDir-Right.bmp");
                            }
                            objDraw.LayerId = Convert.ToInt32(layer.LayerId);

                            Decimal extraLen = rp.pageNo == 1 ? m_pipeLengthPage1 : m_pipeLengthPageN;
                            Int32 noOfObs = rp.pageNo == 1 ? m_noOfObsOnPage1 : m_noOfObsOnPageN;
                            Decimal length = noOfObs * m_obsLineSpaceMM;
                            Decimal offsetInY = (length - extraLen) / 2;

                            Decimal x = (m_pipeGraphicStartX) * 1000;
                            Decimal y = ((pipeStartY - offsetInY)) * 1000;

                            // Only guidelines are printed for each observation of the page.
                            if (rp.noOfObsOnPage != 0)
                            {
                                for (Int32 obsCount = rp.printFromIndex; obsCount <= rp.printToIndex; obsCount++)
                                {
                                    PrintObservationGuidelines(pl, obsCount, Convert.ToInt32(layer.LayerId), x, y, true);
                                }
                            }


                            // The start node, Language_DE node text, end node, pictures, footer
                            // and page numbers follow the same rules as in the graphical branch,
                            // with pipeLenPage taken from the slot count.
                            if (i == 0)
                            {
                                m_StartNodeSymbol = 2;
                                PrintStartNodeSymbol(m_StartNodeSymbol, pl, Convert.ToInt32(layer.LayerId), pipeStartY);

                                if (m_generalPrintSettings.Language.Equals(GlobalSettings.Language_DE, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    if (m_observationList.Count > 0)
                                    {
                                        if ((pipeStartY - offsetInY - 7.5M) < (Int32)(((Observation)m_observationList[rp.printFromIndex]).GuidelineEndY + y / 1000 - 5))
                                        {
                                            PrintNodeInfo(m_NodeInspStartAt, pl, Convert.ToInt32(layer.LayerId), (pipeStartY - offsetInY - 7.5M));
                                        }
                                        else
                                        {
                                            PrintNodeInfo(m_NodeInspStartAt, pl, Convert.ToInt32(layer.LayerId), (Int32)(((Observation)m_observationList[rp.printFromIndex]).GuidelineEndY + y / 1000 - 5));
                                        }
                                    }
                                    else
                                    {
                                        PrintNodeInfo(m_NodeInspStartAt, pl, Convert.ToInt32(layer.LayerId), (pipeStartY - offsetInY - 7.5M));
                                    }
                                }
                            }
                            if (m_abandonedIndex < 0)
                            {
                                if (i == m_reportPages.Count - 1)
                                {
                                    m_EndNodeSymbol = 2;

                                    PrintEndNodeSymbol(m_EndNodeSymbol, pl, Convert.ToInt32(layer.LayerId), (pipeStartY + pipeLenPage));
                                    if (m_generalPrintSettings.Language.Equals(GlobalSettings.Language_DE, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        if (m_observationList.Count > 0)
                                        {
                                            if (((pipeStartY + pipeLenPage) + offsetInY + 7.5M) >
                                                (Int32)(((Observation)m_observationList[rp.printToIndex]).GuidelineEndY + y / 1000 + 5))
                                            {
                                                PrintNodeInfo(m_NodeInspEndAt, pl, Convert.ToInt32(layer.LayerId), (pipeStartY + pipeLenPage) + offsetInY + 7.5M);
                                            }
                                            else
                                            {
                                                PrintNodeInfo(m_NodeInspEndAt, pl, Convert.ToInt32(layer.LayerId), (Int32)(((Observation)m_observationList[rp.printToIndex]).GuidelineEndY + y / 1000 + 5));
                                            }
                                        }
                                        else
                                        {
                                            PrintNodeInfo(m_NodeInspEndAt, pl, Convert.ToInt32(layer.LayerId), (pipeStartY + pipeLenPage) + offsetInY + 7.5M);
                                        }
                                    }
                                }
                            }

                            if (m_printOptions.printSmallPictures)
                            {
                                //Print Photoes to First pages
                                if (i == 0)
                                {
                                    PrintSmallPictures(pl, Convert.ToInt32(layer.LayerId), 102500);
                                }
                            }

                            if (i == (m_reportPages.Count - 1))
                            {
                                PrintReportFooter(pl, Convert.ToInt32(layer.LayerId));
                            }
                        }

                        m_LLMain.PrintPageNumber(coll, null);
                    }
                }
                // Saving writes every DOM change to the opened file before the using block
                // disposes the project. That file is the working copy, or the base template in
                // design mode, and Design or Print then reads it through AutoProjectFile.
                pl.Save();
            }


            //
            //  Run Report/Preview Report
            //
            m_LL.DelayTableHeader = false;

            if (designTemplate)
            {
                try
                {
                    // With file selection turned off, the designer opens AutoProjectFile directly.
                    m_LL.AutoShowSelectFile = false;
                    // An error from the designer returns false. The instance is disposed in any
                    // case.
                    m_LL.Design();
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    m_LL.Dispose();
                }
            }
            else
            {
                // Direct printing shows no file or options dialog and uses the export target from
                // GlobalSettings. Only a ListLabelException becomes false; the finally block still
                // disposes m_LL and deletes the working copy, even when another exception passes
                // through.
                if (!createPreview)
                {
                    try
                    {
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;

                        m_LL.ExportOptions.Add(LlExportOption.ExportTarget, GlobalSettings.Printer_LL_Format);
                        m_LL.Print();
                    }
                    catch (ListLabelException)
                    {
                        return false;
                    }
                    finally
                    {
                        m_LL.Dispose();
                        if (File.Exists(destination))
                        {
                            File.Delete(destination);
                        }
                    }
                }
                else
                {
                    // Preview exports to OutputPreviewPath, which is created if missing. The file
                    // name is PreviewFileName_Basic, then the random number, then the label
                    // extension. ExportQuiet and AutoBoxType None run the export without dialogs
                    // or a progress box.
                    Boolean previewSucceeded = true;
                    try
                    {
                        String previewPath = m_generalPrintSettings.OutputPreviewPath;
                        String previewFileName = GlobalSettings.PreviewFileName_Basic + randNum + GlobalSettings.PreviewFileName_LabelExtension;

                        if (!Directory.Exists(previewPath))
                        {
                            Directory.CreateDirectory(previewPath);
                        }

                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;

                        m_LL.ExportOptions.Add(LlExportOption.ExportTarget, GlobalSettings.Printer_LL_Format);
                        m_LL.ExportOptions.Add(LlExportOption.ExportFile, previewFileName);
                        m_LL.ExportOptions.Add(LlExportOption.ExportPath, previewPath);

                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, GlobalSettings.Printer_LL_Ext);

                        m_LL.AutoBoxType = LlBoxType.None;
                        m_LL.Print();

                        // After export, the preview file is opened to add its page count to
                        // PrintSettings.previewPageNumber and to record its name in both
                        // PrintSettings preview lists.
                        PreviewFile previewFile = new PreviewFile(Path.Combine(previewPath, previewFileName));
                        PrintSettings.previewPageNumber += previewFile.Count;
                        PrintSettings.previewFilesList.Add(previewFile.Filename);
                        PrintSettings.previewFilesListPerObject.Add(previewFile.Filename);
                        previewFile.Dispose();
                    }
                    catch (Exception)
                    {
                        // Any exception only marks the preview as failed, so the cleanup below
                        // still runs before false is returned.
                        previewSucceeded = false;
                    }
                    finally
                    {
                        m_LL.Dispose();
                    }

                    // The working copy is removed. So are any files whose path equals destination
                    // with the LL18 extension constant replaced by the LL17, LL12 or LL14 one;
                    // Replace acts on the whole path string.
                    if (File.Exists(destination))
                    {
                        File.Delete(destination);
                    }
                    if (File.Exists(destination.Replace(GlobalSettings.FileExtension_LL18, GlobalSettings.FileExtension_LL17)))
                    {
                        File.Delete(destination.Replace(GlobalSettings.FileExtension_LL18, GlobalSettings.FileExtension_LL17));
                    }
                    if (File.Exists(destination.Replace(GlobalSettings.FileExtension_LL18, GlobalSettings.FileExtension_LL12)))
                    {
                        File.Delete(destination.Replace(GlobalSettings.FileExtension_LL18, GlobalSettings.FileExtension_LL12));
                    }
                    if (File.Exists(destination.Replace(GlobalSettings.FileExtension_LL18, GlobalSettings.FileExtension_LL14)))
                    {
                        File.Delete(destination.Replace(GlobalSettings.FileExtension_LL18, GlobalSettings.FileExtension_LL14));
                    }
                    // Failure is reported only after the cleanup has run.
                    if (!previewSucceeded)
                    {
                        return false;
                    }
                }
            }

            // True means the report was processed. Errors during design, print or preview
            // return false.
            return true;
        }
        #endregion
    }
}
