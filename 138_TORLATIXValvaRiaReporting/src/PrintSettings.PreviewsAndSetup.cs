/*
 * Merges report preview files into one document and exports it as PDF, and also sets up paths,
 * default options, node symbols, colours and units for printing. MergePreviewFiles and
 * MergePreviewFilesPerObject read the coverFilesList, previewFilesList and
 * previewFilesListPerObject lists, which DeletePreviewFiles later empties. SetEnvironmentVariables
 * must run before any database lookup, because it stores the databases and paths that GetProject,
 * GetParentType and the symbol methods read. Node symbols are found first by a template field and
 * then by an observation code, and both use SymbolMatch to match comma-separated wildcard
 * patterns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Reflection;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Properties;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class PrintSettings
    {
        /// <summary>
        /// Merge preview files
        /// </summary>
        /// <returns></returns>
        public string MergePreviewFiles(string destFile = "")
        {
            // sourceFile ends up as the first cover file, or the first preview file if there are
            // no cover files, or stays empty when both lists are empty; it is the return value.
            // Cover files always come before preview files in the merged document.
            string sourceFile = "";
            string nextFile = "";
            if (coverFilesList.Count > 0)
            {
                sourceFile = coverFilesList[0];
                // The first file is opened with a second argument of false and becomes the
                // document that every later file is appended to; the try/finally ensures it is
                // disposed even if an append or conversion throws.
                combit.ListLabel18.PreviewFile previewFile = new combit.ListLabel18.PreviewFile(sourceFile, false);
                try
                {
                for (int i = 1; i < coverFilesList.Count; i++)
                {
                    nextFile = coverFilesList[i];
                    combit.ListLabel18.PreviewFile previewFile1 = new combit.ListLabel18.PreviewFile(nextFile);
                    // Each appended file is disposed right after Append, so only the merged
                    // document stays open across the loops.
                    previewFile.Append(previewFile1);
                    previewFile1.Dispose();
                }

                if (previewFilesList.Count > 0)
                {
                    for (int i = 0; i < previewFilesList.Count; i++)
                    {
                        nextFile = previewFilesList[i];
                        combit.ListLabel18.PreviewFile previewFile2 = new combit.ListLabel18.PreviewFile(nextFile);
                        previewFile.Append(previewFile2);
                        previewFile2.Dispose();
                    }
                }

                // The PDF export to PdfFilePath happens only when Output equals
                // Resources.OutputPDF; when m_country is exactly "JPN" the "pdf_ja" format is used
                // instead of "pdf".
                if (Output == Resources.OutputPDF)
                {
                    if (m_country.Equals("JPN"))
                    {
                        previewFile.ConvertTo(PdfFilePath, "pdf_ja");
                    }
                    else
                    {
                        previewFile.ConvertTo(PdfFilePath, "pdf");
                    }
                }
                // An empty destFile skips this export. Any existing file at destFile is deleted
                // before ConvertTo writes a new one.
                if (destFile.Length > 0)
                {
                    if (File.Exists(destFile))
                        File.Delete(destFile);
                    if (m_country.Equals("JPN"))
                    {
                        previewFile.ConvertTo(destFile, "pdf_ja");
                    }
                    else
                    {
                        previewFile.ConvertTo(destFile, "pdf");
                    }
                }
                }
                finally
                {
                    previewFile.Dispose();
                }
            }
            else
            {
                // Same steps as the cover branch, but the preview list alone supplies both the
                // first document and the appended files; with no preview files nothing is opened
                // and the method returns an empty string.
                if (previewFilesList.Count > 0)
                {
                    sourceFile = previewFilesList[0];
                    combit.ListLabel18.PreviewFile previewFile = new combit.ListLabel18.PreviewFile(sourceFile, false);
                    try
                    {
                    for (int i = 1; i < previewFilesList.Count; i++)
                    {
                        nextFile = previewFilesList[i];
                        combit.ListLabel18.PreviewFile previewFile2 = new combit.ListLabel18.PreviewFile(nextFile);
                        previewFile.Append(previewFile2);
                        previewFile2.Dispose();
                    }

                    if (Output == Resources.OutputPDF)
                    {
                        if (m_country.Equals("JPN"))
                        {
                            previewFile.ConvertTo(PdfFilePath, "pdf_ja");
                        }
                        else
                        {
                            previewFile.ConvertTo(PdfFilePath, "pdf");
                        }
                    }
                    if (destFile.Length > 0)
                    {
                        if (File.Exists(destFile))
                            File.Delete(destFile);
                        if (m_country.Equals("JPN"))
                        {
                            previewFile.ConvertTo(destFile, "pdf_ja");
                        }
                        else
                        {
                            previewFile.ConvertTo(destFile, "pdf");
                        }
                    }
                    }
                    finally
                    {
                        previewFile.Dispose();
                    }
                }
            }
            
            return sourceFile;
        }

        /// <summary>
        /// Builds one PDF at destFile from previewFilesListPerObject and always uses the "pdf"
        /// format, whatever the country or Output setting.
        /// </summary>
        public void MergePreviewFilesPerObject(string destFile)
        {
            if(!previewFilesListPerObject.Count.Equals(0))
            {
                string sourceFile1 = previewFilesListPerObject[0];
                // The first file is opened through a copy whose path swaps
                // Resources.TemplateStartName for Resources.TemplateTempStartName; if that name is
                // absent from the path, the copy path equals the source path.
                string sourceTempFile1 = sourceFile1.Replace(Resources.TemplateStartName, Resources.TemplateTempStartName);
                File.Copy(sourceFile1, sourceTempFile1);
                string sourceFile = sourceTempFile1;
                combit.ListLabel18.PreviewFile previewFile = null;
                try
                {
                previewFile = new combit.ListLabel18.PreviewFile(sourceFile, false);
                for (int i = 1; i < previewFilesListPerObject.Count; i++)
                {
                    string sourceFile2 = previewFilesListPerObject[i];
                    combit.ListLabel18.PreviewFile previewFile2 = new combit.ListLabel18.PreviewFile(sourceFile2);
                    previewFile.Append(previewFile2);
                    previewFile2.Dispose();
                }

                // destFile is passed to ConvertTo as given, with no delete-before-write step as in
                // MergePreviewFiles.
                string pdfFilePath = destFile;
                previewFile.ConvertTo(pdfFilePath, "pdf");
                }
                finally
                {
                    if (previewFile != null)
                        previewFile.Dispose();
                    // The temporary copy is deleted only after the document that used it has been
                    // disposed.
                    File.Delete(sourceTempFile1);
                }
            }
            
            // The list is cleared whether it was empty or not, but only when no exception escaped
            // the merge, because this line runs after the try/finally.
            previewFilesListPerObject.Clear();
        }

        /// <summary>
        /// Deletes the files named in the cover and preview lists and empties both lists;
        /// previewFilesListPerObject is only emptied, so its files stay on disk.
        /// </summary>
        public void DeletePreviewFiles()
        {
            for (int i = 0; i < coverFilesList.Count; i++)
                File.Delete(coverFilesList[i]);
            coverFilesList.Clear();

            for (int i = 0; i < previewFilesList.Count; i++)
                File.Delete(previewFilesList[i]);
            previewFilesList.Clear();

            previewFilesListPerObject.Clear();
        }

        /// <summary>
        /// Converts millimetres to pixels as mm / 10 / 2.54 * dpi, which turns mm into inches and
        /// then multiplies by dots per inch; the cast truncates toward zero. Example: 25.4 mm at
        /// 300 dpi gives 2.54 / 2.54 = 1 inch, so 300 pixels, and 10 mm at 96 dpi gives 37.79, so
        /// 37.
        /// </summary>
        public int ConvertMMToPixel(float mm, int dpi)
        {
            int pixel = 0;

            pixel = (int)((mm / 10 / 2.54) * dpi);

            return pixel;
        }

        /// <summary>
        /// Returns Resources.SectionTypeLateral only when the parent inspection and its section are
        /// both valid and the section's OBJ_Type equals that value; every other case, including a
        /// missing inspection or section, returns Resources.SectionTypeCollector.
        /// </summary>
        public string GetParentType(Guid parentInspID)
        {
            SecInspection pInspection = m_commonUserDatabase.FindSecInspectionByPK(parentInspID);
            if (BaseObjects.IsValid(pInspection))
            {
                Guid pSectionPK = pInspection.Data.INS_Section_FK;
                Section pSection = m_commonUserDatabase.FindSectionByPK(pSectionPK);
                if (BaseObjects.IsValid(pSection))
                {
                    // A null OBJ_Type becomes an empty string, so Equals is never called on null
                    // and the result falls to collector.
                    string parentType = pSection.Data.OBJ_Type ?? "";
                    if (parentType.Equals(Resources.SectionTypeLateral))
                        return Resources.SectionTypeLateral;
                    else
                        return Resources.SectionTypeCollector;
                }
                else
                    return Resources.SectionTypeCollector;
            }
            else
                return Resources.SectionTypeCollector;
        }

        /// <summary>
        /// Scans every row of m_tblClass and keeps the colour of the last row whose inclusive range
        /// [CLA_LowScale, CLA_HighScale] holds gradeValue, so on overlapping ranges later rows win.
        /// Example: rows 0–1 and 1–2 with grade 1 return the second row's colour. No match, or an
        /// empty table, returns 0.
        /// </summary>
        public int GetObservationColourRGB(decimal gradeValue)
        {
            int observationColourPalette = 0;
            if (m_tblClass.Rows.Count > 0)
            {
                for (int i = 0; i < m_tblClass.Rows.Count; i++)
                {
                    // A DBNull bound counts as 0, so a row with both bounds null matches only a
                    // grade of exactly 0.
                    decimal lowScale = Convert.IsDBNull(m_tblClass.Rows[i]["CLA_LowScale"]) ? 0 : (decimal)m_tblClass.Rows[i]["CLA_LowScale"];
                    decimal highScale = Convert.IsDBNull(m_tblClass.Rows[i]["CLA_HighScale"]) ? 0 : (decimal)m_tblClass.Rows[i]["CLA_HighScale"];

                    if (gradeValue >= lowScale && gradeValue <= highScale)
                    {
                        observationColourPalette = (int)m_tblClass.Rows[i]["CLA_Colour_RGB"];
                    }
                }
            }
            return observationColourPalette;
        }

        public string GetPropertiesSettings()
        {
            return Settings.Default.reportOptionsXML;
        }

        public void SetPropertiesSettings(string newSettings)
        {
            // Save is called straight away so the new options XML persists beyond the current
            // session, not just in memory.
            Settings.Default.reportOptionsXML = newSettings;
            Settings.Default.Save();
        }

        /// <summary>
        /// The databases and folders must be stored before ReadInspIDList and GetProject run, since
        /// GetProject queries m_commonUserDatabase.
        /// </summary>
        public void SetEnvironmentVariables(UserDatabase userDB, SystemDatabase sysDB, MetaDatabase metaDB, string resourcesPath, string dataRoot, string configPath, string reportsPath)
        {
            m_commonUserDatabase = userDB;
            m_commonSystemDatabase = sysDB;
            m_commonMetaDatabase = metaDB;
            m_commonResourcesPath = resourcesPath;
            m_commonDataRoot = dataRoot;
            m_commonConfigPath = configPath;
            m_commonReportsPath = reportsPath;

            string tempPath = Path.GetTempPath();
            // When the system temp folder exists, report and preview output go to nested folders
            // under it, which are created here if missing. Otherwise they go under the reports
            // path and are not created, and the source preview path is the same in both branches.
            if (Directory.Exists(tempPath))
            {
                m_outputReportPath = Path.Combine(tempPath, Resources.TempCompanyFolder, Resources.TempApplicationFolder, Resources.ReportFolderName);
                if (!Directory.Exists(m_outputReportPath))
                    Directory.CreateDirectory(m_outputReportPath);

                m_sourcePreviewPath = Path.Combine(m_commonReportsPath, Resources.OutputPreview);

                m_outputPreviewPath = Path.Combine(tempPath, Resources.TempCompanyFolder, Resources.TempApplicationFolder, Resources.PreviewFolderName);
                if (!Directory.Exists(m_outputPreviewPath))
                    Directory.CreateDirectory(m_outputPreviewPath);
            }
            else
            {
                m_outputReportPath = Path.Combine(m_commonReportsPath, Resources.ReportFolderName);
                m_sourcePreviewPath = Path.Combine(m_commonReportsPath, Resources.OutputPreview);
                m_outputPreviewPath = Path.Combine(m_commonReportsPath, Resources.PreviewFolderName);
            }

            ReadInspIDList();
            GetProject();
        }

        /// <summary>
        /// Resets every print option to its default: all objects, A4 portrait, preview output,
        /// empty PDF paths and standards, empty template column arrays and fresh option objects.
        /// The database references are reset to null, so SetEnvironmentVariables must be called
        /// again before any lookup.
        /// </summary>
        private void InitializePrintSettings()
        {
            m_printAll = true;
            m_paperA4 = true;
            m_output = Resources.OutputPreview;
            m_paperPortrait = true;
            m_printPage = true;
            m_pdfFolderPath = "";
            m_pdfFilePath = "";

            SectionTemplateColumns = new USRCOL[0];
            NodeTemplateColumns = new USRCOL[0];
            LateralTemplateColumns = new USRCOL[0];
            ProjectTemplateColumns = new USRCOL[0];

            m_xmlInspIDList = "";
            m_xmlOptions = "";

            m_listOfStandards = new List<string>();
            m_listOfSecInspStandard = new List<string>();
            m_listOfNodInspStandard = new List<string>();
            m_listOfLsInspStandard = new List<string>();
            m_defNodInspStandard = "";
            m_defSecInspStandard = "";

            m_listOfSecInspXMLNode = new List<SecInspXMLNode>();
            m_listOfNodeInspXMLNode = new List<NodeInspXMLNode>();
            m_listOfLsInspXMLNode = new List<SecInspXMLNode>();
            m_currentSecInspXMLNode = new List<SecInspXMLNode>();
            m_currentNodeInspXMLNode = new List<NodeInspXMLNode>();
            m_currentLsInspXMLNode = new List<SecInspXMLNode>();

            m_optionCoverPage = new OptionCoverPage();
            m_optionTableOfContents = new OptionTableOfContents();
            m_optionProjectInformation = new OptionProjectInformation();
            m_optionLegendOfClassification = new OptionLegendOfClassification();
            m_optionNodeLegendOfClassification = new OptionLegendOfClassification();
            m_optionSectionProfile = new OptionProfileReport();
            m_optionSectionSummary = new OptionSummary();
            m_optionSectionInspection = new OptionSectionInspection();
            m_optionSectionInspectionPictures = new OptionSectionInspectionPictures();
            m_optionSectionDrawings = new OptionSectionInspectionPictures();
            m_optionInclination = new OptionInclination();
            m_optionNodeInspection = new OptionNodeInspection();
            m_optionNodeInspectionPictures = new OptionNodeInspectionPictures();
            m_optionNodeDrawings = new OptionNodeInspectionPictures();
            m_optionLateralProfile = new OptionProfileReport();
            m_optionLateralSummary = new OptionSummary();
            m_optionSatelliteInspection = new OptionSatelliteInspection();
            m_optionSatelliteInspectionPictures = new OptionSatelliteInspectionPictures();
            m_optionSatelliteDrawings = new OptionSatelliteInspectionPictures();

            m_tblClass = new DataTable();

            m_commonUserDatabase = null;
            m_commonSystemDatabase = null;
            m_commonResourcesPath = "";
            m_commonDataRoot = "";
            m_commonConfigPath = "";
            m_commonReportsPath = "";
        }

        /// <summary>
        /// Chooses a node symbol number in two stages, first from the template's default node
        /// symbol field and then, if the result is still 2, from the observation code sOpcode. 2 is
        /// also the result when neither stage finds anything.
        /// </summary>
        private int AssignNodeSymbolByField(Guid tplPK, Guid nodePK, string sOpcode)
        {
            string boundValue = "";
            Node node;
            string symbolKey = "";
            int symbolNumber = 2;
            SysTemplate template = GetTemplate(tplPK);
            string symbolField = template.Data.TPL_DefaultNodSymbolField;
            if (nodePK != Guid.Empty)
            {
                node = m_commonUserDatabase.FindNodeByPK(nodePK);
                // Only entries whose bound column equals the template field, ignoring case, are
                // tested; the node's value in that field is matched against the entry's bound
                // value list, and the first match wins.
                for (int i = 0; i < m_nodeSymbolListByField.Length; i++)
                {
                    if (m_nodeSymbolListByField[i].SYM_Bound_Column.ToUpper() == symbolField.ToUpper())
                    {
                        boundValue = m_nodeSymbolListByField[i].SYM_Bound_Value;
                        if (SymbolMatch(boundValue, node[symbolField].ToString()))
                        {
                            symbolKey = m_nodeSymbolListByField[i].SYM_Key;
                            break;
                        }
                    }
                }
                // With no match symbolKey stays empty; ConvertNodeSymbolKeyToNumber gets 2 as its
                // second argument.
                symbolNumber = ConvertNodeSymbolKeyToNumber(symbolKey, 2);
            }

            // The obscode fallback also runs when nodePK is empty, and it is skipped when sOpcode
            // is an empty string.
            if (symbolNumber == 2)
            {
                if (!sOpcode.Equals(""))
                    symbolNumber = AssignNodeSymbolByObscode(sOpcode);
            }
            return symbolNumber;
        }

        /// <summary>
        /// Returns the number for the first entry of m_nodeSymbolListByObscode whose
        /// SYM_ObsCode_Value pattern list matches obscode; with no match the empty key goes to
        /// ConvertNodeSymbolKeyToNumber with 2.
        /// </summary>
        private int AssignNodeSymbolByObscode(string obscode)
        {
            string symbolKey = "";
            string obscodeValue = "";
            int symbolNumber = 2;
            for (int i = 0; i < m_nodeSymbolListByObscode.Length; i++)
            {
                obscodeValue = m_nodeSymbolListByObscode[i].SYM_ObsCode_Value;
                if (SymbolMatch(obscodeValue, obscode))
                {
                    symbolKey = m_nodeSymbolListByObscode[i].SYM_Key;
                    break;
                }
            }
            symbolNumber = ConvertNodeSymbolKeyToNumber(symbolKey, 2);
            return symbolNumber;
        }

        /// <summary>
        /// Tests oCode against a comma-separated list of patterns, ignoring case and trimming each
        /// pattern, and returns true as soon as one matches. A pattern without
        /// Resources.SymbolWildcard must equal the whole code. Text before a wildcard must start
        /// the code, the text between wildcards must appear in order, and text after the last
        /// wildcard must end the code. An empty oCode never enters the while loop, so it never
        /// matches.
        /// </summary>
        private bool SymbolMatch(string codeList, string oCode)
        {
            string segment;
            int segmentLength;
            bool afterWildcard = false;
            bool matched = false;
            string code = oCode.ToUpper();
            string[] patterns = codeList.Split(new char[] { ',' });
            foreach (string item in patterns)
            {
                string pattern = item.ToUpper().Trim();
                // code and afterWildcard are reset for each pattern so that a failed pattern
                // leaves no partial state behind.
                code = oCode.ToUpper();
                afterWildcard = false;
                while (code.Length > 0)
                {
                    int wildcardIndex = pattern.IndexOf(Resources.SymbolWildcard);
                    if (wildcardIndex >= 0)
                    {
                        segment = pattern.Substring(0, wildcardIndex);
                        // A segment before the first wildcard is only checked here, not consumed;
                        // the next pass finds the same wildcard with afterWildcard set and then
                        // removes the segment via IndexOf. Example: pattern A{wildcard}B on AXB
                        // checks the prefix A, then leaves code XB and pattern B, then compares
                        // the tail B and matches.
                        if (wildcardIndex != 0)
                        {
                            segmentLength = segment.Length;
                            if (afterWildcard)
                            {
                                int segmentIndex = code.IndexOf(segment);
                                if (segmentIndex >= 0)
                                {
                                    code = code.Substring(segmentIndex + segmentLength);
                                    pattern = pattern.Substring(wildcardIndex + 1);
                                    if (pattern.Length == 0)
                                    {
                                        code = "";
                                        matched = true;
                                    }
                                }
                                else
                                {
                                    code = "";
                                    matched = false;
                                }
                            }
                            else if (!code.StartsWith(segment))
                            {
                                code = "";
                                matched = false;
                            }
                        }
                        else
                        {
                            // A leading wildcard consumes nothing from the code; it only drops the
                            // wildcard from the pattern and allows later segments to be found
                            // anywhere.
                            segmentLength = 0;
                            code = code.Substring(wildcardIndex + segmentLength);
                            pattern = pattern.Substring(wildcardIndex + 1);
                        }
                        afterWildcard = true;
                    }
                    else
                    {
                        if (afterWildcard)
                        {
                            // After a wildcard, the rest of the pattern is compared with the same
                            // number of trailing code characters, or with the whole code if the
                            // pattern is longer. An empty rest compares "" with "", so a trailing
                            // wildcard matches any remainder.
                            if (pattern.Trim() == code.Substring(pattern.Length > code.Length ? 0 : code.Length - pattern.Length).Trim())
                            {
                                code = "";
                                matched = true;
                            }
                            else
                            {
                                code = "";
                                matched = false;
                            }
                        }
                        else
                        {
                            if (pattern.Trim() == code.Trim())
                            {
                                code = "";
                                matched = true;
                            }
                            else
                            {
                                code = "";
                                matched = false;
                            }
                        }
                    }

                    if (matched)
                        break;
                }

                if (matched)
                    break;
            }
            return matched;
        }

        /// <summary>
        /// Loads the project for m_projectID and keeps its root folder, country and language,
        /// turning nulls into empty strings.
        /// </summary>
        private void GetProject()
        {
            m_project = new Project();
            m_project = m_commonUserDatabase.FindProjectByPK(m_projectID);
            m_projectRootFolder = m_project.Data.PRJ_Path ?? "";
            m_country = m_project.Data.PRJ_Country ?? "";
            m_language = m_project.Data.PRJ_Language ?? "";

            string rootFolder = m_projectRootFolder;
            // The root counts as absolute when it starts with Resources.UncPathPrefix or its
            // second character is Resources.DriveSeparator; any other value, including an empty or
            // one-character one, is resolved relative to the folder of the executing assembly.
            if (m_projectRootFolder.Length >= 2 && (m_projectRootFolder.Substring(0, 2).Equals(Resources.UncPathPrefix) || m_projectRootFolder.Substring(1, 1).Equals(Resources.DriveSeparator)))
            {
                rootFolder = m_projectRootFolder;
            }
            else
            {
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                string localPath = new Uri(codeBase).LocalPath;
                string assemblyFolder = Path.GetDirectoryName(localPath);
                rootFolder = Path.GetFullPath(Path.Combine(assemblyFolder, m_projectRootFolder));
            }
            // Project reports are read from the project data folder's report folder under the
            // resolved root.
            m_sourceReportPath = Path.Combine(rootFolder, Resources.ProjectDataFolder, Resources.ProjectReportFolder);
        }

        /// <summary>
        /// Sets the printable area origin and size from the paper choice; only the height differs,
        /// 264 for A4 and 250 otherwise, and the units are whatever the drawing code that reads
        /// these fields expects.
        /// </summary>
        private void SetPrintingVariables()
        {
            if (!m_paperA4)
            {
                m_startX = 15;
                m_startY = 12;
                m_width = 180;
                m_height = 250;
            }
            else
            {
                m_startX = 15;
                m_startY = 12;
                m_width = 180;
                m_height = 264;
            }
        }
    }
}
