using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core_VX;
using TORLATIX.Data.Drawing;
using TORLATIX.Data.Enums;
using TORLATIX.ValvaRia.Business.BusinessClasses;
using TORLATIX.ValvaRia.Data.BusinessClasses;
using TORLATIX.ValvaRia.Data.Drawing;
using TORLATIX.ValvaRia.Database.db_sql;
using combit.ListLabel18;
using combit.ListLabel18.Dom;
using Section = TORLATIX.ValvaRia.Data.BusinessClasses.Section;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SatelliteInspectionReport : SectionInspectionReport
    {
        /// <summary>
        /// NoInlining keeps this override as its own call frame, so the JIT never folds it into a
        /// caller; the report run itself is not affected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {
            // These three calls run before the data set and the List & Label instance exist, and
            // SetColumnWidth reads its opcode, grade, timecode and picture flags from
            // SecPrintOptions after SetPrintingOptions(true) has run.
            SetPrintingOptions(true);
            SetPrintingVariables();
            SetColumnWidth(SecPrintOptions.printOpcode, SecPrintOptions.printGrade, SecPrintOptions.printTimecode, SecPrintOptions.printPicture);
            // Fills m_dsLSINSP, which is bound to the new List & Label instance under the name
            // LSINSP two lines below.
            PrepareDataSet(designTemplate);
            // A fresh List & Label wrapper is made on each call, and m_LL is disposed on each
            // normal return path further down, so it must not be used after this method returns.
            m_LLMain = new LLMain(GeneralPrintSettings);
            m_LL = m_LLMain.LL;
            m_LL.SetDataBinding(m_dsLSINSP, "LSINSP");
            // With AsFields and AddVarsToFields set, variables added from here on, such as
            // ReportTitle, can also be used where fields are expected.
            m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;
            m_LL.AddVarsToFields = true;
            PrepareContacts();
            AddVariables();
            // ReportTitle comes straight from the caller and is the only variable set directly in
            // this method.
            m_LL.Variables.Add("ReportTitle", reportTitle);



            // Both paths are assigned in each branch below, and outputfile is used again after the
            // using block to delete the copied template.
            string sourcefile;
            string outputfile;
            // The random number from the shared PrintSettings generator prefixes both the copied
            // template and the preview export. For example, 12345 gives
            // OutputReportPath\12345_<m_reportFile> and tmp_12345.lst, so repeated runs write to
            // different names unless two draws collide.
            int rndNr = PrintSettings.rand.Next();
            // The DOM project edits the template file. Leaving the using block disposes it after
            // Save, before the designer or printer opens the same file through AutoProjectFile.
            using (ProjectList project = new ProjectList(m_LL))
            {

                // Design mode works on the base template with no standard prefix. outputfile is
                // still computed but is neither opened nor deleted in this mode.
                if (designTemplate)
                {
                    sourcefile = Path.Combine(GeneralPrintSettings.SourceReportPath, m_reportFile);
                    outputfile = Path.Combine(GeneralPrintSettings.OutputReportPath, rndNr.ToString() + "_" + m_reportFile);
                }
                else
                {
                    // The empty string passed in is the value that signals the inspection has no
                    // standard name of its own.
                    string standardName = GeneralPrintSettings.GetStandardName(m_lsInspID.Value, "");
                    if (standardName.Equals(""))
                    {
                        // The default standard lets a template name still be built. For example, a
                        // standard named ABC gives SourceReportPath\ABC_<m_reportFile>.
                        standardName = GeneralPrintSettings.GetDefaultLATStandard();
                    }

                    sourcefile = Path.Combine(GeneralPrintSettings.SourceReportPath, standardName + "_" + m_reportFile);
                    outputfile = Path.Combine(GeneralPrintSettings.OutputReportPath, rndNr.ToString() + "_" + m_reportFile);
                }

                // Only the file name part, not the full path, is stored in ReportTemplateFullPath.
                FileInfo template = new FileInfo(sourcefile);
                ReportTemplateFullPath = template.Name;

                if (designTemplate)
                {
                    // The read-only flag is cleared so the DOM can open the template read-write.
                    // SetAttributes runs even when the flag was not set, and then writes back the
                    // unchanged attributes.
                    FileAttributes attributes = File.GetAttributes(sourcefile);
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attributes &= ~FileAttributes.ReadOnly;
                    }

                    File.SetAttributes(sourcefile, attributes);
                    // In design mode the edits below are saved into the base template itself, and
                    // the designer later opens that same file.
                    project.Open(sourcefile, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    m_LL.AutoProjectFile = sourcefile;
                }
                else
                {
                    // When the per-standard template file does not exist, the run ends with false,
                    // and no copy is created.
                    if (File.Exists(sourcefile))
                    {
                        // The output folder is created on demand, and File.Copy overwrites an
                        // earlier file of the same random name.
                        if (!Directory.Exists(GeneralPrintSettings.OutputReportPath))
                        {
                            Directory.CreateDirectory(GeneralPrintSettings.OutputReportPath);
                        }
                        File.Copy(sourcefile, outputfile, true);

                        // A copied file keeps the source attributes, so a read-only template would
                        // give a read-only copy. Clearing the flag allows opening it read-write
                        // and lets File.Delete remove it later, which fails on read-only files.
                        FileAttributes attributes = File.GetAttributes(outputfile);
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            attributes &= ~FileAttributes.ReadOnly;
                        }
                        File.SetAttributes(outputfile, attributes);

                        // Only the copy is modified, so the per-standard template on disk stays
                        // unchanged.
                        project.Open(outputfile, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    }
                    else
                    {
                        // The DOM project and the List & Label instance are disposed here because
                        // this early return skips the disposal done at the end of the method.
                        project.Dispose();
                        m_LL.Dispose();
                        return false;
                    }

                    // List & Label later opens this copy for printing or preview, so the DOM edits
                    // saved below are what gets printed.
                    m_LL.AutoProjectFile = outputfile;
                }

                // Only the first region's paper is set. ForcePaperFormat is fixed to A4, while
                // Paper.Format follows PaperA4 and becomes Letter when it is false.
                Region region = project.Regions[0];
                region.ForcePaperFormat = "A4";
                if (!GeneralPrintSettings.PaperA4)
                {
                    region.Paper.Format = "Letter";
                }
                else
                {
                    region.Paper.Format = "A4";
                }

                // fill the report page collection

                mSection = GetSection();
                // mInspection supplies TemplatePK for the symbol lists and InspectionDir, which
                // decides whether the start node or the end node symbol gets the -10 offset.
                mInspection = GetInspection();
                // Start/EndX/Y are set according to print direction in GetObservations
                mObservationList = GetObservations(m_tblLsObservations);
                // SectionLengthToPrint is set before the page collection is filled, in every
                // layout branch below.
                SectionLengthToPrint = GetPipeLengthToPrint();

                ResetObsTable();

                // Listing layout: pages are filled without a scale, then observation positions are
                // computed for the list.
                if (!SecPrintOptions.printGraphicalLayout)
                {
                    FillReportPageCollection();
                    CalculateObsPositionOnListing();
                }
                else
                {
                    // A print scale of 0 makes the scale get computed by CalculateOptimumScale
                    // after the pages are filled. Any other value is used as is, so 500 fills the
                    // pages with 500 and sets GraphicScale to 500.
                    if (SecPrintOptions.printScale == 0)
                    {
                        FillReportPageCollection();
                        GraphicScale = CalculateOptimumScale();
                        CalculateObsPositionOnGraphic();
                    }
                    else
                    {
                        int scaleForPrint = 0;
                        scaleForPrint = SecPrintOptions.printScale;

                        FillReportPageCollection(scaleForPrint);
                        GraphicScale = scaleForPrint;
                        CalculateObsPositionOnGraphic();
                    }
                }

                // The object collection is read for named template objects and extended with new
                // rectangles and drawings further down.
                ObjectCollection objects = project.Objects;

                // the following is only invisible property fields - not needed in a template
                if (!designTemplate)
                {
                    // Graphical layout: page layers depend on PageNoOfGraphic, and the pipe is
                    // drawn to scale.
                    if (SecPrintOptions.printGraphicalLayout)
                    {
                        // NoOfPages receives the report page count as text; three pages give "3".
                        project.ProjectParameters["NoOfPages"].Contents = String.Format("{0}", ReportPages.Count);
                        // Rehab colours, the symbol lists of the inspection template and the node
                        // and water flow data are loaded before any symbol is drawn.
                        GetRehabColour();
                        GeneralPrintSettings.GetSymbolLists(mInspection.TemplatePK);
                        SetNodesAndWaterflow(m_lsID, m_lsInspID.Value);

                        // These margins are in millimetres by their names. The first page
                        // subtracts 95 and later pages subtract 44.
                        decimal listingMarginBottomFirstPageMM = 95;
                        decimal listingMarginTopFirstPageMM = 44;

                        // The shift centres the observation list against the pipe graphic: start Y
                        // minus half of how much taller the list is than the pipe on that page.
                        // Example: start 100, 10 observations at 8 mm give 80, pipe length 60, so
                        // shift = 100 - (80 - 60) / 2 = 90.
                        decimal firstPageListingShift = PipeGraphicStartY1 - ((NoOfObsOnPage1 * ObsLineSpaceMM) - PipeLengthPage1) / 2;
                        decimal lastPageListingShift = PipeGraphicStartYN - ((NoOfObsOnPageN * ObsLineSpaceMM) - PipeLengthPageN) / 2;

                        // Holds one height per report page, filled in page order and later written
                        // into the header height expressions.
                        decimal[] obsMmOnPage = new decimal[ReportPages.Count];
                        decimal obsMm = 0;
                        int printStartY;
                        // Letter paper uses a start of 262 - 17 = 245 instead of 262.
                        if (GeneralPrintSettings.PaperA4)
                        {
                            printStartY = 262;
                        }
                        else
                        {
                            printStartY = 262 - 17;
                        }

                        for (int i = 0; i < ReportPages.Count; i++)
                        {
                            ReportPage rptPage = ReportPages[i];

                            // With no observations at all, every page height is 0. Otherwise a
                            // page holding observations uses its first observation.
                            if (mObservationList.Count > 0)
                            {
                                if (rptPage.noOfObsOnPage > 0)
                                {
                                    if (i == 0)
                                    {
                                        // The page height is the first observation's
                                        // GuidelineEndY, less 3, plus the page shift, less the
                                        // margin. Example: GuidelineEndY 150 and shift 90 give 150
                                        // - 3 + 90 - 95 = 142 on the first page; later pages use
                                        // the later-page shift and 44.
                                        obsMm = mObservationList[rptPage.printFromIndex].GuidelineEndY - 3 + firstPageListingShift - listingMarginBottomFirstPageMM;
                                    }
                                    else
                                    {
                                        obsMm = mObservationList[rptPage.printFromIndex].GuidelineEndY - 3 + lastPageListingShift - listingMarginTopFirstPageMM;
                                    }
                                }
                                else
                                {
                                    // A page without observations uses printStartY minus the page
                                    // margin; for example, a later A4 page gets 262 - 44 = 218.
                                    int noOfObsOnPage = (rptPage.pageNo == 1 ? NoOfObsOnPage1 : NoOfObsOnPageN);
                                    decimal obsHeightOnPageMM = noOfObsOnPage * ObsLineSpaceMM;
                                    decimal obsPageMarginMM = (rptPage.pageNo == 1 ? listingMarginBottomFirstPageMM : listingMarginTopFirstPageMM);
                                    obsMm = printStartY - obsPageMarginMM;
                                }
                            }
                            else
                            {
                                obsMm = 0;
                            }

                            obsMmOnPage[i] = obsMm;
                        }

                        // For each page, the value is the last observation's GuidelineStartY plus
                        // the page shift, less 37, times 1000, or 0 without observations. Example:
                        // 120 + 90 - 37 = 173 gives 173000.
                        decimal[] obsLocationsMicroMm = new decimal[ReportPages.Count];
                        decimal obsLocationMicroMm = 0;
                        for (int i = 0; i < ReportPages.Count; i++)
                        {
                            ReportPage rptPage = ReportPages[i];

                            if (mObservationList.Count > 0)
                            {
                                if (i == 0)
                                {
                                    obsLocationMicroMm = (mObservationList[rptPage.printToIndex].GuidelineStartY + firstPageListingShift - 37) * 1000;
                                }
                                else
                                {
                                    obsLocationMicroMm = (mObservationList[rptPage.printToIndex].GuidelineStartY + lastPageListingShift - 37) * 1000;
                                }
                            }
                            else
                            {
                                obsLocationMicroMm = 0;
                            }

                            obsLocationsMicroMm[i] = obsLocationMicroMm;
                        }

                        // set heights of the empty line spaces
                        ObjectReportContainer graphIntro =
                            (ObjectReportContainer)objects["ReportContainer01"];
                        String fixedHeightString = "";
                        String fixedHeightStringHeader = "";

                        // When ReportContainer01 is not in the template, none of the table line
                        // heights or scale texts are changed.
                        if (graphIntro != null)
                        {
                            // The container's third sub item and that item's first sub item are
                            // cast to tables, and the casts throw if the template holds other
                            // object types there.
                            SubItemTable containerIntroTable =
                                (SubItemTable)graphIntro.SubItems[2];
                            if (containerIntroTable != null)
                            {
                                SubItemTable headerDataContainer = (SubItemTable)containerIntroTable.SubItems[0];

                                // HeaderLineTop2 is optional. When found, its bottom reserved
                                // space gets a per-page expression and its second field shows the
                                // scale.
                                TableLineHeader headerLine1 = headerDataContainer.Lines.Header["HeaderLineTop2"];
                                if (headerLine1 != null)
                                {
                                    // The expression is built from the last page back, each step
                                    // wrapping the previous text. Heights 10 and 20 give "seite 2
                                    // = 20000 mu,Groe:}" and then "seite 1 = 10000 mu,seite 2 =
                                    // 20000 mu,Groe:}}", so page 1 ends up outermost; numbers are
                                    // formatted with m_ci.
                                    fixedHeightString = "Groe:";
                                    for (int i = ReportPages.Count - 1; i >= 0; i--)
                                    {
                                        fixedHeightStringHeader = String.Concat("seite ", i + 1, " = ",
                                            (obsMmOnPage[i] * 1000).ToString(m_ci), " mu,",
                                            fixedHeightString, "}");
                                        fixedHeightString = fixedHeightStringHeader;
                                    }

                                    headerLine1.ReservedSpace.Bottom = fixedHeightStringHeader;
                                    // The second field shows "Scale: 1:" followed by GraphicScale,
                                    // for example "Scale: 1:500".
                                    TableFieldText fieldText = (TableFieldText)headerLine1.Fields[1];
                                    fieldText.Contents = String.Format("{0}",
                                        ("Scale: 1:" + GraphicScale));
                                }

                                // The Description header gets the same per-page expression and
                                // scale text as HeaderLineTop2.
                                TableLineHeader headerLine = headerDataContainer.Lines.Header["Description"];
                                if (headerLine != null)
                                {
                                    fixedHeightString = "Groe:";
                                    for (int i = ReportPages.Count - 1; i >= 0; i--)
                                    {
                                        fixedHeightStringHeader = String.Concat("seite ", i + 1, " = ",
                                            (obsMmOnPage[i] * 1000).ToString(m_ci), " mu,",
                                            fixedHeightString, "}");
                                        fixedHeightString = fixedHeightStringHeader;
                                    }

                                    headerLine.ReservedSpace.Bottom = fixedHeightStringHeader;
                                    TableFieldText fieldText = (TableFieldText)headerLine.Fields[1];
                                    fieldText.Contents = String.Format("{0}",
                                        ("Scale: 1:" + GraphicScale));
                                }

                                // Data line heights use ObsSpacings per page times 1000, with
                                // ObsLineSpaceMM as unscaled innermost text. Example: one page,
                                // spacing 8 and ObsSpacings[0] 7 give "seite 1 = 7000 mu,8}".
                                TableLineData headerDataLine = headerDataContainer.Lines.Data["Data"];
                                fixedHeightString = ObsLineSpaceMM.ToString(m_ci);
                                // loop through the pages 
                                for (int i = ReportPages.Count - 1; i >= 0; i--)
                                {
                                    fixedHeightStringHeader = String.Concat("seite ", i + 1, " = ",
                                        (ObsSpacings[i] * 1000).ToString(m_ci), " mu,",
                                        fixedHeightString, "}");
                                    fixedHeightString = fixedHeightStringHeader;

                                }

                                // Every field of the Data line gets the same FixedHeight
                                // expression.
                                foreach (TableFieldText field in headerDataLine.Fields)
                                {
                                    field.FixedHeight = fixedHeightStringHeader;
                                }

                                // Data2 is handled exactly like Data, rebuilding the same
                                // expression from ObsSpacings.
                                TableLineData statusDataLine = headerDataContainer.Lines.Data["Data2"];
                                fixedHeightString = ObsLineSpaceMM.ToString(m_ci);
                                for (int i = ReportPages.Count - 1; i >= 0; i--)
                                {
                                    fixedHeightStringHeader = String.Concat("seite ", i + 1, " = ",
                                        (ObsSpacings[i] * 1000).ToString(m_ci), " mu,",
                                        fixedHeightString, "}");
                                    fixedHeightString = fixedHeightStringHeader;

                                }

                                foreach (TableFieldText field in statusDataLine.Fields)
                                {
                                    field.FixedHeight = fixedHeightStringHeader;
                                }

                                // Column widths of the table are applied after its line heights
                                // and scale texts are set.
                                SetReportContainerColumnWidth(headerDataContainer);
                            }
                        }

                        

                        // Each report page gets a new layer named page1, page2 and so on. Its
                        // condition shows it only when PageNoOfGraphic equals that number, and
                        // every object drawn for the page is attached to it.
                        for (int k = 0; k < ReportPages.Count; k++)
                        {
                            ReportPage page = ReportPages[k];

                            Layer layerPage = new Layer(project.Layers);
                            layerPage.Name = "page" + (k + 1);
                            layerPage.Condition = "PageNoOfGraphic = " + (k + 1);

                            // This is the pipe length on the page at the graphic scale. Example: a
                            // page covering 10 to 60 at scale 500 gives (60 - 10) * 1000 / 500 =
                            // 100 mm.
                            decimal length = (page.printPipeEnd - page.printPipeStart) * 1000 / GraphicScale;
                            // Page 1 starts at PipeGraphicStartY1, and every later page starts at
                            // PipeGraphicStartYN.
                            decimal start = (page.pageNo == 1 ? PipeGraphicStartY1 : PipeGraphicStartYN);

                            // The pipe is a filled rectangle 2500 units wide. Positions are
                            // millimetres times 1000, so a 100 mm pipe is 100000 high, and both
                            // the fill and frame colours come from the @sw()@ formula.
                            ObjectRectangle pipeRect = new ObjectRectangle(objects);
                            pipeRect.Position.Set((int)(PipeGraphicStartX * 1000), (int)(start * 1000),
                                (int)(2500), (int)(length * 1000));
                            pipeRect.Filling.Color = "@sw()@";
                            pipeRect.Frame.Color = "@sw()@";
                            pipeRect.LayerId = Convert.ToInt32(layerPage.LayerId);

                            decimal graphicSizeMM = 32;
                            decimal graphicWidthMM = 3;
                            ObjectDrawing waterFlowArrow = new ObjectDrawing(objects);
                            decimal graphicLeftPosMM = PipeGraphicStartX - 10;
                            decimal graphicTopPosMM;
                            // The 32 mm flow arrow is centred along the pipe when the pipe is at
                            // least 42 mm long; otherwise it is aligned with the pipe start.
                            // Example: length 100 gives top = start + (100 - 32) / 2 = start + 34,
                            // while length 30 gives start.
                            if (length >= graphicSizeMM + 10)
                            {
                                graphicTopPosMM = start + (length - graphicSizeMM) / 2;
                            }
                            else
                            {
                                graphicTopPosMM = start;
                            }

                            waterFlowArrow.Position.Set((int)(graphicLeftPosMM * 1000), (int)(graphicTopPosMM * 1000),
                                (int)(graphicWidthMM * 1000), (int)(graphicSizeMM * 1000));
                            // WaterFlowSymbol 1 selects water_flow_platin.emf, and any other value
                            // selects water_nrw_platin.emf; both are in the Symbols folder of
                            // CommonResourcesPath.
                            if (WaterFlowSymbol == 1)
                            {
                                waterFlowArrow.Source.FileInfo.FileName = Path.Combine(
                                    GeneralPrintSettings.CommonResourcesPath, @"Symbols\", "water_flow_platin.emf");
                            }
                            else
                            {
                                waterFlowArrow.Source.FileInfo.FileName = Path.Combine(
                                    GeneralPrintSettings.CommonResourcesPath, @"Symbols\", "water_nrw_platin.emf");
                            }

                            waterFlowArrow.LayerId = Convert.ToInt32(layerPage.LayerId);

                            // The list is taller than the pipe by the list height minus the page
                            // length, and half of that goes above the pipe start. Example: start
                            // 100, list height 80 and length 60 give a top of (100 - 10) * 1000 =
                            // 90000, matching the first-page shift.
                            decimal pageLengthMM = (page.pageNo == 1 ? PipeLengthPage1 : PipeLengthPageN);
                            int noOfObsOnPage = (page.pageNo == 1 ? NoOfObsOnPage1 : NoOfObsOnPageN);
                            obsMm = noOfObsOnPage * ObsLineSpaceMM;
                            decimal lengthToGraphicPageTop = (obsMm - pageLengthMM) / 2;

                            decimal printTextPositionLeftMicroMM = PipeGraphicStartX * 1000;
                            decimal printTextPositionTopMicroMM =
                                (start - lengthToGraphicPageTop) * 1000;
                            // Page 1 reads TEXT01SITUG1 and later pages read TEXT01SITUGN. The
                            // first paragraph becomes m_colGradeField, or G1 when the object is
                            // absent, before that page's observations are printed.
                            ObjectText graphicPageSituStringText = page.pageNo == 1
                                ? (ObjectText)objects["TEXT01SITUG1"]
                                : (ObjectText)objects["TEXT01SITUGN"];

                            if (graphicPageSituStringText != null)
                            {
                                Paragraph paragraph0 = graphicPageSituStringText.Paragraphs[0];
                                m_colGradeField = paragraph0.Contents;
                            }
                            else
                            {
                                m_colGradeField = "G1";
                            }

                            // A page with no observations gets no observation items. Otherwise all
                            // symbols in the inclusive range printFromIndex to printToIndex are
                            // placed first, then all observation texts for the same range.
                            if (page.noOfObsOnPage != 0)
                            {
                                for (int j = page.printFromIndex; j <= page.printToIndex; j++)
                                {
                                    PrintObservationSymbol(project, j, Convert.ToInt32(layerPage.LayerId),
                                        (int)printTextPositionLeftMicroMM, (int)(printTextPositionTopMicroMM));
                                }

                                for (int j = page.printFromIndex; j <= page.printToIndex; j++)
                                {
                                    PrintObservation(project, j, Convert.ToInt32(layerPage.LayerId),
                                        printTextPositionLeftMicroMM, printTextPositionTopMicroMM, true);
                                }
                            }

                            // The start node symbol is drawn only on the first page. InspectionDir
                            // 2 gives it an offset of -10 and the end node 0; any other direction
                            // gives the reverse.
                            if (k == 0)
                            {
                                if (mInspection.InspectionDir == 2)
                                    PrintStartNodeSymbol(-10, project, Convert.ToInt32(layerPage.LayerId), start);
                                else
                                    PrintStartNodeSymbol(0, project, Convert.ToInt32(layerPage.LayerId), start);
                            }

                            // The end node is drawn only on the last page and only when
                            // AbandonedIndex is negative, at the pipe end position start + length.
                            if (AbandonedIndex < 0)
                            {
                                if (k == ReportPages.Count - 1)
                                {
                                    if (mInspection.InspectionDir == 2)
                                        PrintEndNodeSymbol(0, project, Convert.ToInt32(layerPage.LayerId), start + length);
                                    else
                                        PrintEndNodeSymbol(-10, project, Convert.ToInt32(layerPage.LayerId), start + length);
                                }
                            }

                            // When enabled, small pictures are placed once, on the first page's
                            // layer, at 95500.
                            if (SecPrintOptions.printSmallPictures)
                            {
                                if (k == 0)
                                {
                                    PrintSmallPictures(project, Convert.ToInt32(layerPage.LayerId), 95500);
                                }
                            }

                        }

                        // Page numbers are added after all page layers exist.
                        m_LLMain.PrintPageNumber(objects, null);
                    }
                    else
                    {
                        // Listing layout: preparation matches the graphical branch, but heights
                        // use GuidelineStartY, a page without observations starts from 262, and
                        // layers depend on PageNoOfListing.
                        project.ProjectParameters["NoOfPages"].Contents = String.Format("{0}", ReportPages.Count);
                        GetRehabColour();
                        GeneralPrintSettings.GetSymbolLists(mInspection.TemplatePK);
                        SetNodesAndWaterflow(m_lsID, m_lsInspID.Value);

                        decimal listingMarginBottomFirstPageMM = 95;
                        decimal listingMarginTopFirstPageMM = 44;

                        decimal firstPageListingShift = PipeGraphicStartY1 - ((NoOfObsOnPage1 * ObsLineSpaceMM) - PipeLengthPage1) / 2;
                        decimal lastPageListingShift = PipeGraphicStartYN - ((NoOfObsOnPageN * ObsLineSpaceMM) - PipeLengthPageN) / 2;

                        decimal[] obsMmOnPage = new decimal[ReportPages.Count];
                        decimal obsMm = 0;
                        for (int i = 0; i < ReportPages.Count; i++)
                        {
                            ReportPage rptPage = ReportPages[i];

                            if (mObservationList.Count > 0)
                            {
                                if (rptPage.noOfObsOnPage > 0)
                                {
                                    if (i == 0)
                                    {
                                        // Here the height starts from the first observation's
                                        // GuidelineStartY, not GuidelineEndY; 150 with shift 90
                                        // again gives 142 on page 1.
                                        obsMm = mObservationList[rptPage.printFromIndex].GuidelineStartY - 3 + firstPageListingShift - listingMarginBottomFirstPageMM;
                                    }
                                    else
                                    {
                                        obsMm = mObservationList[rptPage.printFromIndex].GuidelineStartY - 3 + lastPageListingShift - listingMarginTopFirstPageMM;
                                    }
                                }
                                else
                                {
                                    int noOfObsOnPage = (rptPage.pageNo == 1 ? NoOfObsOnPage1 : NoOfObsOnPageN);
                                    decimal obsHeightOnPageMM = noOfObsOnPage * ObsLineSpaceMM;
                                    decimal obsPageMarginMM = (rptPage.pageNo == 1 ? listingMarginBottomFirstPageMM : listingMarginTopFirstPageMM);
                                    // A later page without observations gets 262 - 44 = 218, and
                                    // the first page gets 262 - 95 = 167.
                                    obsMm = 262 - obsPageMarginMM;
                                }
                            }
                            else
                            {
                                obsMm = 0;
                            }

                            obsMmOnPage[i] = obsMm;
                        }

                        decimal[] obsLocationsMicroMm = new decimal[ReportPages.Count];
                        decimal obsLocationMicroMm = 0;
                        for (int i = 0; i < ReportPages.Count; i++)
                        {
                            ReportPage rptPage = ReportPages[i];

                            if (mObservationList.Count > 0)
                            {
                                if (i == 0)
                                {
                                    obsLocationMicroMm = (mObservationList[rptPage.printToIndex].GuidelineStartY + firstPageListingShift - 37) * 1000;
                                }
                                else
                                {
                                    obsLocationMicroMm = (mObservationList[rptPage.printToIndex].GuidelineStartY + lastPageListingShift - 37) * 1000;
                                }
                            }
                            else
                            {
                                obsLocationMicroMm = 0;
                            }

                            obsLocationsMicroMm[i] = obsLocationMicroMm;
                        }

                        // set heights of the empty line spaces
                        ObjectReportContainer graphIntro =
                            (ObjectReportContainer)objects["ReportContainer01"];
                        String fixedHeightString = "";
                        String fixedHeightStringHeader = "";

                        if (graphIntro != null)
                        {
                            SubItemTable containerIntroTable =
                                (SubItemTable)graphIntro.SubItems[2];
                            if (containerIntroTable != null)
                            {
                                SubItemTable headerDataContainer = (SubItemTable)containerIntroTable.SubItems[0];

                                TableLineHeader headerLine1 = headerDataContainer.Lines.Header["HeaderLineTop2"];
                                if (headerLine1 != null)
                                {
                                    fixedHeightString = "Groe:";
                                    for (int i = ReportPages.Count - 1; i >= 0; i--)
                                    {
                                        fixedHeightStringHeader = String.Concat("seite ", i + 1, " = ",
                                            (obsMmOnPage[i] * 1000).ToString(m_ci), " mu,",
                                            fixedHeightString, "}");
                                        fixedHeightString = fixedHeightStringHeader;
                                    }

                                    headerLine1.ReservedSpace.Bottom = fixedHeightStringHeader;
                                    TableFieldText fieldText = (TableFieldText)headerLine1.Fields[1];
                                    fieldText.Contents = String.Format("{0}",
                                        ("Scale: 1:" + GraphicScale));
                                }

                                TableLineHeader headerLine = headerDataContainer.Lines.Header["Description"];
                                if (headerLine != null)
                                {
                                    fixedHeightString = "Groe:";
                                    for (int i = ReportPages.Count - 1; i >= 0; i--)
                                    {
                                        fixedHeightStringHeader = String.Concat("seite ", i + 1, " = ",
                                            (obsMmOnPage[i] * 1000).ToString(m_ci), " mu,",
                                            fixedHeightString, "}");
                                        fixedHeightString = fixedHeightStringHeader;
                                    }

                                    headerLine.ReservedSpace.Bottom = fixedHeightStringHeader;
                                    TableFieldText fieldText = (TableFieldText)headerLine.Fields[1];
                                    fieldText.Contents = String.Format("{0}",
                                        ("Scale: 1:" + GraphicScale));
                                }

                                // Listing lines use a single fixed height for all pages: the
                                // spacing times 1000 inside an LF expression, so an 8 mm spacing
                                // gives {LF 8000}.
                                TableLineData headerDataLine = headerDataContainer.Lines.Data["Data"];
                                fixedHeightString = "{LF " + (ObsLineSpaceMM * 1000).ToString(m_ci) + "}";
                                foreach (TableFieldText field in headerDataLine.Fields)
                                {
                                    field.FixedHeight = fixedHeightString;
                                }

                                TableLineData statusDataLine = headerDataContainer.Lines.Data["Data2"];
                                fixedHeightString = "{LF " + (ObsLineSpaceMM * 1000).ToString(m_ci) + "}";
                                foreach (TableFieldText field in statusDataLine.Fields)
                                {
                                    field.FixedHeight = fixedHeightString;
                                }

                                SetReportContainerColumnWidth(headerDataContainer);
                            }
                        }

                        for (int k = 0; k < ReportPages.Count; k++)
                        {
                            ReportPage page = ReportPages[k];

                            Layer layerPage = new Layer(project.Layers);
                            layerPage.Name = "page" + (k + 1);
                            // A listing layer is shown when PageNoOfListing equals its page
                            // number.
                            layerPage.Condition = "PageNoOfListing = " + (k + 1);

                            // Listing pipe length spans the observation lines and ignores the
                            // graphic scale. Example: 5 observations at 8 mm give (5 - 1) * 8 = 32
                            // mm, which is below 42, so the arrow is aligned with the start.
                            decimal length = (page.noOfObsOnPage - 1) * ObsLineSpaceMM;
                            decimal start = (page.pageNo == 1 ? PipeGraphicStartY1 : PipeGraphicStartYN);

                            // No pipe rectangle is added in this layout, but the flow arrow
                            // placement rule is the same as in the graphical branch.
                            decimal graphicSizeMM = 32;
                            decimal graphicWidthMM = 3;
                            ObjectDrawing waterFlowArrow = new ObjectDrawing(objects);
                            decimal graphicLeftPosMM = PipeGraphicStartX - 10;
                            decimal graphicTopPosMM;
                            if (length >= graphicSizeMM + 10)
                            {
                                graphicTopPosMM = start + (length - graphicSizeMM) / 2;
                            }
                            else
                            {
                                graphicTopPosMM = start;
                            }

                            waterFlowArrow.Position.Set((int)(graphicLeftPosMM * 1000), (int)(graphicTopPosMM * 1000),
                                (int)(graphicWidthMM * 1000), (int)(graphicSizeMM * 1000));
                            if (WaterFlowSymbol == 1)
                            {
                                waterFlowArrow.Source.FileInfo.FileName = Path.Combine(
                                    GeneralPrintSettings.CommonResourcesPath, @"Symbols\", "water_flow_platin.emf");
                            }
                            else
                            {
                                waterFlowArrow.Source.FileInfo.FileName = Path.Combine(
                                    GeneralPrintSettings.CommonResourcesPath, @"Symbols\", "water_nrw_platin.emf");
                            }

                            waterFlowArrow.LayerId = Convert.ToInt32(layerPage.LayerId);

                            decimal pageLengthMM = (page.pageNo == 1 ? PipeLengthPage1 : PipeLengthPageN);
                            int noOfObsOnPage = (page.pageNo == 1 ? NoOfObsOnPage1 : NoOfObsOnPageN);
                            obsMm = noOfObsOnPage * ObsLineSpaceMM;
                            decimal lengthToGraphicPageTop = (obsMm - pageLengthMM) / 2;

                            decimal printTextPositionLeftMicroMM = PipeGraphicStartX * 1000;
                            decimal printTextPositionTopMicroMM =
                                (start - lengthToGraphicPageTop) * 1000;

                            // For each observation on the page, only PrintObservationGuidelines is
                            // called; the symbol and text printing of the graphical branch is not
                            // used here.
                            if (page.noOfObsOnPage != 0)
                            {
                                for (int j = page.printFromIndex; j <= page.printToIndex; j++)
                                {
                                    PrintObservationGuidelines(project, j, Convert.ToInt32(layerPage.LayerId),
                                        printTextPositionLeftMicroMM, printTextPositionTopMicroMM, true);
                                }
                            }

                            if (k == 0)
                            {
                                if (mInspection.InspectionDir == 2)
                                    PrintStartNodeSymbol(-10, project, Convert.ToInt32(layerPage.LayerId), start);
                                else
                                    PrintStartNodeSymbol(0, project, Convert.ToInt32(layerPage.LayerId), start);
                            }

                            if (AbandonedIndex < 0)
                            {
                                if (k == ReportPages.Count - 1)
                                {
                                    if (mInspection.InspectionDir == 2)
                                        PrintEndNodeSymbol(0, project, Convert.ToInt32(layerPage.LayerId), start + length);
                                    else
                                        PrintEndNodeSymbol(-10, project, Convert.ToInt32(layerPage.LayerId), start + length);
                                }
                            }

                            if (SecPrintOptions.printSmallPictures)
                            {
                                if (k == 0)
                                {
                                    PrintSmallPictures(project, Convert.ToInt32(layerPage.LayerId), 95500);
                                }
                            }
                        }

                        m_LLMain.PrintPageNumber(objects, null);
                    }
                }

                // Writes the DOM edits into the opened file, either the base template or its copy,
                // which the designer or printer then loads through AutoProjectFile.
                project.Save();
            }

            // The designer opens the saved base template without the file selection dialog. A
            // ListLabelException is swallowed, and m_LL is disposed either way.
            if (designTemplate)
            {
                try
                {
                    m_LL.AutoShowSelectFile = false;
                    m_LL.DesignerWorkspace.Caption = "ValvaRia - Reporting-Texteditor";
                    m_LL.Design();
                }
                catch (ListLabelException)
                {
                }
                finally
                {
                    m_LL.Dispose();
                }
            }
            else
            {
                // run report
                if (!createPreview)
                {
                    // Direct print suppresses both dialogs and sets the export target to cutelabel
                    // before Print. On a ListLabelException the method returns false, and the
                    // finally still disposes m_LL and deletes the copied template.
                    try
                    {
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;

                        m_LL.ExportOptions.Add(LlExportOption.ExportTarget, @"cutelabel");

                        m_LL.Print();
                    }
                    catch (ListLabelException)
                    {
                        return false;
                    }
                    finally
                    {
                        m_LL.Dispose();
                        if (File.Exists(outputfile)) File.Delete(outputfile);
                    }
                }
                else
                {
                    // Exceptions from the preview export are not caught here, and the finally
                    // disposes m_LL before they propagate.
                    try
                    {
                        // The preview folder is created on demand, and the report is exported
                        // quietly there as tmp_<random>.lst, with ExportQuiet given "pdf".
                        string previewPath = GeneralPrintSettings.OutputPreviewPath;
                        if (!Directory.Exists(previewPath))
                        {
                            Directory.CreateDirectory(previewPath);
                        }

                        string outputfilePreview = "tmp_" + rndNr + ".lst";
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;

                        m_LL.ExportOptions.Add(LlExportOption.ExportTarget, @"cutelabel");
                        m_LL.ExportOptions.Add(LlExportOption.ExportFile, outputfilePreview);
                        m_LL.ExportOptions.Add(LlExportOption.ExportPath, previewPath);
                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "pdf");

                        // No progress box is shown while the preview is produced.
                        m_LL.AutoBoxType = LlBoxType.None;
                        m_LL.Print();

                        // The produced preview file is opened to read its page count, which is
                        // added to previewPageNumber. Its name is appended to both the overall and
                        // the per-object preview lists before the file is closed.
                        var previewFile = new PreviewFile(Path.Combine(previewPath, outputfilePreview));
                        PrintSettings.previewPageNumber += previewFile.Count;
                        PrintSettings.previewFilesList.Add(previewFile.Filename);
                        PrintSettings.previewFilesListPerObject.Add(previewFile.Filename);
                        previewFile.Dispose();
                    }
                    finally
                    {
                        m_LL.Dispose();
                    }

                    // and delete temp print file
                    if (File.Exists(outputfile)) File.Delete(outputfile);
                    // Side files named like the copy with .lst replaced by .json, .mlst or .pdf
                    // are removed when present.
                    if (File.Exists(outputfile.Replace(".lst", ".json"))) File.Delete(outputfile.Replace(".lst", ".json"));
                    if (File.Exists(outputfile.Replace(".lst", ".mlst"))) File.Delete(outputfile.Replace(".lst", ".mlst"));
                    if (File.Exists(outputfile.Replace(".lst", ".pdf"))) File.Delete(outputfile.Replace(".lst", ".pdf"));
                }
            }

            // Also returned when design failed inside List & Label, since those errors
            // are caught above.
            return true;
        }
    }
}
