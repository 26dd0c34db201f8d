/*
 * Sets up the environment and options a report print run needs, as one part of the PrintSettings
 * class. SetEnvironmentVariables builds the working folders, under the machine temp folder when it
 * exists or else under the common reports folder, and empties them. SetDatabaseVariables stores
 * the databases and project root, which GetProject then uses to load the project, its country, its
 * language and the source report folder. Setup reuses one instance per project and skips reloading
 * template columns when the template and section flag have not changed. Template and catalog
 * lookups fall back to the default job's references, and node symbols are resolved by
 * comma-separated wildcard patterns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Units;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using Range = TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Range;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    /// <summary>
    /// Contains the settings needed to print a report
    /// </summary>
    public partial class PrintSettings
    {
        #region 设置环境变量

        /// <summary>
        /// Reads the shared resource, data, config and reports folders from the application
        /// environment, then derives every output folder from them.
        /// </summary>
        protected void SetEnvironmentVariables()
        {
            var env = TORLATIXCommon.Application.Environment;
            CommonResourcesPath = env.ResourcesPath;
            CommonDataRoot = env.DataRoot;
            CommonConfigPath = env.ConfigPath;
            CommonReportsPath = env.ReportsPath;
            var tempPath = Path.GetTempPath(); //获取当前电脑的临时路径
            // When the temp folder exists, report and preview output go under its TORLATIX\Common
            // subfolder, and otherwise under the reports folder. The source preview folder is
            // always under the reports folder.
            if (Directory.Exists(tempPath))
            {
                OutputReportPath = PathCombineCreate(tempPath, "TORLATIX", "Common", "ReportFiles");
                SourcePreviewPath = PathCombineCreate(CommonReportsPath, "Preview");
                OutputPreviewPath = PathCombineCreate(tempPath, "TORLATIX", "Common", "ReportPreview");
            }
            else
            {
                OutputReportPath = PathCombineCreate(CommonReportsPath, "ReportFiles");
                SourcePreviewPath = PathCombineCreate(CommonReportsPath, "Preview");
                OutputPreviewPath = PathCombineCreate(CommonReportsPath, "ReportPreview");
            }
            #region Global ValvaRia 报表设置文件保存路径

            // The XML option file paths are only combined, not created, so the Reporting folder
            // and files may not exist yet.
            XmlOptionsPath = Path.Combine(CommonConfigPath, "Reporting", "ValvaRiaReporting.xml");
            XmlLegendOptionsPath = Path.Combine(CommonConfigPath, "Reporting", "ValvaRiaReportingClassificationLegend.xml");

            #endregion
            // The pictures folder is nested in the preview output folder, so it can only be built
            // after OutputPreviewPath is set.
            TemporaryPicturesPath = PathCombineCreate(OutputPreviewPath, "pictures");

            #region DeleteFile

            // Runs after all paths are set, so each call empties files left by an earlier run in
            // the report, preview and picture folders.
            BaseReport.DeleteFilesInDirectory(OutputReportPath);
            BaseReport.DeleteFilesInDirectory(OutputPreviewPath);
            BaseReport.DeleteFilesInDirectory(TemporaryPicturesPath);

            #endregion
        }
        /// <summary>
        /// Joins the parts and creates the folder when missing, including any missing parent
        /// folders, since Directory.CreateDirectory builds the whole chain. An existing folder is
        /// left as it is, and the combined path is returned either way.
        /// </summary>
        protected string PathCombineCreate(params string[] parts)
        {
            var p = Path.Combine(parts);
            if (!Directory.Exists(p))
            {
                Directory.CreateDirectory(p);
            }
            return p;
        }

        #endregion
        #region 项目数据库/报表文件路径

        /// <summary>
        /// Only stores the references without checking them. GetProject reads ProjectDatabase and
        /// ProjectRootFolder, so this must run before it.
        /// </summary>
        protected void SetDatabaseVariables(UserDatabase projectDb, SystemDatabase sysDb, MetaDatabase metaDb, string projRootFolder)
        {
            ProjectRootFolder=projRootFolder;
            ProjectDatabase = projectDb;
            SystemDatabase = sysDb;
            MetaDatabase = metaDb;
        }

        #endregion
        #region 节点

        /// <summary>
        /// ASSIGN icon to node according to the user defined symbols
        /// </summary>
        private int AssignNodeSymbolByField(Guid tplPK, Guid nodePK, string sOpcode)
        {
            string userDefinedSymbolString = "";
            // 2 is the symbol number returned whenever no user-defined symbol key is found.
            const int defaultSymbolNumber = 2;
            int symbolNumber = defaultSymbolNumber;
            SysTemplate tpl = null;
            if (tpl?.Data?.TPL_DefaultNodSymbolField == null)
            {
                return symbolNumber;
            }
            var symbolColumn = tpl.Data.TPL_DefaultNodSymbolField;
            string symbolColumnUpper = symbolColumn.ToUpperInvariant();
            if (nodePK != Guid.Empty)
            {
                var node = ProjectDatabase.FindNodeByPK(nodePK);

                foreach (var symbol in NodeSymbolListByField)
                {
                    if (symbol.SYM_Bound_Column.ToUpperInvariant() != symbolColumnUpper)
                    {
                        // wrong column
                        continue;
                    }
                    if (SymbolMatch(symbol.SYM_Bound_Value, node[symbolColumn].ToString()))
                    {
                        userDefinedSymbolString = symbol.SYM_Key;
                        break; //first match assigned
                    }
                }
                symbolNumber = ConvertNodeSymbolKeyToNumber(userDefinedSymbolString, defaultSymbolNumber);
            }

            if (symbolNumber == 2 && sOpcode != "")
            {
                // 如果仍然没有指定任何符号，请尝试根据obscode搜索。
                symbolNumber = AssignNodeSymbolByObscode(sOpcode);
            }

            return symbolNumber;
        }

        /// <summary>
        /// Assigns the node symbol by obscode
        /// </summary>
        /// <returns>下面的用户定义符号列表与obscode匹配的第一个符号</returns>
        private int AssignNodeSymbolByObscode(string obscode)
        {
            string userDefinedSymbolString = "";
            // List order decides the result: the first symbol whose obscode pattern matches wins.
            // With no match the key stays empty and the default 2 is returned.
            foreach (USRSYMBOL symbol in NodeSymbolListByObscode)
            {
                if (SymbolMatch(symbol.SYM_ObsCode_Value, obscode))
                {
                    userDefinedSymbolString = symbol.SYM_Key;
                    break;//first match assigned
                }
            }
            return ConvertNodeSymbolKeyToNumber(userDefinedSymbolString, 2);
        }

        /// <summary>
        /// 转换节点的图标进某个整数数值
        /// </summary>
        private int ConvertNodeSymbolKeyToNumber(string symbolKey, int defaultSymbolNumber)
        {
            // The prefix test is case-insensitive. For example, "pic_7" passes and Substring(4)
            // gives "7", so the result is 7. A key without the prefix, including an empty key,
            // returns the given default.
            if (symbolKey.ToUpperInvariant().StartsWith("PIC_"))
            {
                // A tail that is not an integer, such as the empty tail of "PIC_", makes
                // Convert.ToInt32 throw a FormatException.
                return Convert.ToInt32((symbolKey.Substring(4)));
            }
            return defaultSymbolNumber;
        }

        /// <summary>
        /// Determines whether the symbol string pattern matches the obscode -
        /// If more code formats with "," needs to be true - if ONE code format in codeList matches the obscode
        /// M*,M?M =true
        /// </summary>
        /// <param name="codeList"></param>
        /// <param name="oCode"></param>
        public bool SymbolMatch(string codeList, string oCode)
        {
            string strProcCode;
            int Star;
            bool bFirstMatch = false;
            // Both the code and each pattern are upper-cased, so matching ignores case.
            string strOrgCode = oCode.ToUpperInvariant();
            string strOld = strOrgCode;
            // Each comma-separated pattern is tried in turn, and the first one that matches
            // returns true.
            foreach (string codeString in codeList.Split(new[] { ',' }))
            {
                string result = codeString.ToUpperInvariant().Trim();
                // Pattern state is reset here so a failed pattern leaves nothing behind for the
                // next one.
                strOld = strOrgCode; // init strOld for each new codeString
                bFirstMatch = false;
                // An empty code never enters this loop, so it matches no pattern and the method
                // returns false.
                while (strOld.Length > 0)
                {
                    int pStar = result.IndexOf("*");
                    if (pStar >= 0)
                    {
                        // On the first pass a leading literal only sets bFirstMatch. The next pass
                        // searches for that literal in the code, drops everything up to its end
                        // and drops the pattern up to the star. For example, "M*" against "MH"
                        // leaves an empty pattern and returns true.
                        if (pStar != 0)
                        {
                            strProcCode = result.Substring(0, pStar);
                            Star = strProcCode.Length;
                            if (bFirstMatch)
                            {
                                int p = strOld.IndexOf(strProcCode);
                                if (p < 0) { break; }
                                strOld = strOld.Substring(p + Star);
                                result = result.Substring(pStar + 1);
                                if (result.Length == 0)
                                {
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            // A leading star removes only the star from the pattern and keeps the
                            // code whole, because Substring(0) changes nothing, so the rest of the
                            // pattern is then matched against the full code.
                            strOld = strOld.Substring(pStar);
                            result = result.Substring(pStar + 1);
                        }
                        bFirstMatch = true;
                    }
                    else
                    {
                        // After a star, the remaining literal must equal the end of the code. For
                        // example, "*AB" against "XAB" compares "AB" with the last two characters,
                        // "AB", and matches. Likewise "A*C" against "ABC" leaves "C" to compare
                        // with the tail of "BC".
                        if (bFirstMatch)
                        {
                            if (result.Trim() != strOld.Substring(result.Length > strOld.Length ? 0 : strOld.Length - result.Length).Trim())
                            {
                                break;
                            }
                            return true;
                        }

                        // A pattern without any star needs an exact, trimmed match, so "mh"
                        // matches "MH" but not "MHX".
                        if (result.Trim() != strOld.Trim()) { break; }
                        return true;
                    }
                }

            }
            return false;
        }
        #endregion
        #region 打印设置
        /// <summary>
        /// 根据项目进行设置信息
        /// </summary>
        public void GetProject()
        {
            // Without a project ID or a database nothing is loaded, and Project, Country, Language
            // and SourceReportPath keep their earlier values.
            if (ProjectID == Guid.Empty)
            {
                return;
            }

            if (ProjectDatabase == null)
            {
                return;
            }

            // Takes the first PROJECT row whose key equals ProjectID and wraps it in a Project.
            Project = new Project(ProjectDatabase.ExecuteFunc(context =>
                    context.PROJECT.FirstOrDefault(t => t.PRJ_PK == ProjectID)));
            if (Project == null)
            {
                Project = new Project();
                return;
            }
            // 获取国家、语言
            Country = CoreLib.DataField(Project.Data.PRJ_Country);
            Language = CoreLib.DataField(Project.Data.PRJ_Language);

            var fullRootFolder = ProjectRootFolder;
            // A root that starts with two backslashes (a network share) or has a colon as its
            // second character (a drive letter) is used as it is. Any other root is resolved
            // against the folder of the executing assembly, so "..\Data" becomes the full path of
            // a Data folder beside that folder.
            if ((!ProjectRootFolder.Substring(0, 2).Equals("\\\\")) && (!ProjectRootFolder.Substring(1, 1).Equals(":")))
            {
                var assemblyPath = Path.GetDirectoryName((new Uri(Assembly.GetExecutingAssembly().CodeBase)).LocalPath);
                fullRootFolder = Path.GetFullPath(Path.Combine(assemblyPath, ProjectRootFolder));
            }
                
               //报表生成 拼接
            SourceReportPath = Path.Combine(fullRootFolder, "Misc", "Report");
        }       
        /// <summary>
        ///设置打印布局
        /// </summary>
        private void SetPrintingVariables()
        {
            // Fixed page layout values. Only the height depends on the paper setting: 264 for A4
            // and 250 otherwise.
            StartX = 15;
            StartY = 12;
            Width = 180;
            Height = PaperA4 ? 264 : 250;
        }
        /// <summary>
        /// 决定用该打印哪个对象
        /// Get all Ids to print according to print radio buttons selection.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<MainObjectID> GetIdsToPrint()
        {
            // Print-all and print-current both return the full list unchanged. Any selection other
            // than a range also falls through to the full list.
            if (OptGeneral.PrintAll || OptGeneral.PrintCurrent)
            {
                return MainObjectIDs;
            }
            else if(OptGeneral.PrintRange)
            {
                return GetIdsFromRange(MainObjectIDs);
            }
            return MainObjectIDs;
        }
        /// <summary>
        /// 决定用该打印哪个对象
        /// </summary>
        /// <param name="startIDs"></param>
        /// <returns></returns>
        private IEnumerable<MainObjectID> GetIdsFromRange(IEnumerable<MainObjectID> startIDs)
        {
            // An empty range input gives an empty list, so nothing is printed rather than
            // everything.
            if (string.IsNullOrEmpty(OptGeneral.RangeInput))
            {
                return new List<MainObjectID>();
            }

            var range = Range.Parse(OptGeneral.RangeInput);

            // Range positions are 1-based, while LINQ indexes are 0-based. For example, the range
            // "2-3" keeps the second and third objects (with PrintRangeUseRowNumber, the grid's row
            // numbers), else those whose sort order is 2 or 3. The filter is deferred, so it runs
            // when the caller enumerates.
            return startIDs.Where((id, index) => range.Contains(PrintRangeUseRowNumber ? index + 1 : id.SortOrder));
        }
        /// <summary>
        /// Gets a value indicating whether this instance is demo mode or not 【是否是演示】
        /// </summary>
        public virtual bool IsDemoMode()
        {
            // Tests bit 512 of the project status. With no project or no data the lifted nullable
            // comparison is false, so demo mode is off.
            return (Project?.Data?.PRJ_Status & 512) == 512;
        }
        #endregion
        #region 初始化

        /// <summary>
        /// 设置当前打印输出信息
        /// </summary>
        public static PrintSettings Setup(PrintSettings current_printSettings, bool isSection,
                        Guid templatePK, Guid projectPK, UserDatabase projectDb, SystemDatabase sysDb, MetaDatabase metaDb, string projRootFolder,
            bool isStrang, bool hasGroup, string projectUnit, V9FileStructure directory, Guid templateSecPk, Guid templateLatPk, Guid templateNodPk, Func<int, bool> hasLicenseFor)
        {
            // Returns the given instance when it belongs to the same project, and otherwise a new
            // one built from the passed databases.
            PrintSettings printSettings = SettingsForProject(current_printSettings, projectPK, projectDb, sysDb, metaDb, projRootFolder, hasLicenseFor);//判断是否是当前项目
            // These assignments run on every call, even when the cached template columns are kept
            // below.
            printSettings.IsStrang = isStrang;
            printSettings.HasGroup = hasGroup;
            printSettings.ProjectUnit = projectUnit;
            printSettings.FileStructure = directory;
            // An empty key is stored as null, so GetCurrentSectionTpl, GetCurrentLateralTpl and
            // GetCurrentNodeTpl fall back to the default job's template.
            printSettings.TemplateSecPk = templateSecPk == Guid.Empty ? (Guid?)null : templateSecPk;
            printSettings.TemplateLatPk = templateLatPk == Guid.Empty ? (Guid?)null : templateLatPk;
            printSettings.TemplateNodPk = templateNodPk == Guid.Empty ? (Guid?)null : templateNodPk;
            // SysObject获取默认的报表设置项
            if (templatePK == Guid.Empty)
            {
                // With no template given, the default job supplies the section or node template,
                // depending on isSection.
                var job = printSettings.GetDefaultJob();
                templatePK = CoreLib.DataField(isSection ? job.JOB_DefSectionTpl_REF : job.JOB_DefNodeTpl_REF);
            }

            // Skip the calculation if the method is called multiple times with the same setting.
            if (printSettings.m_setupTemplatePK == templatePK && printSettings.m_setupIsSection == isSection)
            {
                return printSettings;
            }

            // 管段
            if (isSection)
            {
                // Each call fills only the section or the node column list. The other list keeps
                // whatever an earlier call loaded.
                printSettings.SectionTemplateColumns = printSettings.GetTemplateUSRCOL(templatePK);
            }
            // 节点
            else
            {
                printSettings.NodeTemplateColumns = printSettings.GetTemplateUSRCOL(templatePK);
            }

            // The key pair is recorded only after the columns are loaded, so a repeat call with
            // the same template and flag returns early.
            printSettings.m_setupTemplatePK = templatePK;
            printSettings.m_setupIsSection = isSection;
            return printSettings;
        }

        /// <summary>
        /// 和当前的项目保持同步
        /// </summary>
        private static PrintSettings SettingsForProject(PrintSettings current_printSettings, Guid projectPK, UserDatabase projectDb, SystemDatabase sysDb,
            MetaDatabase metaDb, string projRootFolder, Func<int, bool> hasLicenseFor)
        {
            // A reused instance keeps its own databases, root folder and license callback, and the
            // ones passed to this call are not applied.
            if (isSettingsSameProject(current_printSettings, projectPK))
            {
                return current_printSettings;
            }

            return new PrintSettings(projectPK, projectDb, sysDb, metaDb, projRootFolder, hasLicenseFor);
        }

        private static bool isSettingsSameProject(PrintSettings current_printSettings, Guid projectPK)
        {
            // A null instance counts as a different project, so a new PrintSettings is created.
            if (current_printSettings == null)
            {
                return false;
            }

            if (current_printSettings.ProjectID != projectPK)
            {
                return false;
            }

            return true;
        }


        #endregion
        #region 报表配置

        /// <summary>
        /// Das aktuell ausgewählte Reportkonfigurationsprofil für Berichtspfad, 
        /// Wenn das SecTemplate nicht ausgewählt wurde, verwende den Standardwert
        /// </summary>
        public WCTemplate GetCurrentSectionTpl()
        {
            // An explicitly chosen section template takes precedence over the default job's
            // reference. If both are null, null is returned.
            var tplId = TemplateSecPk ?? GetDefaultJob().JOB_DefSectionTpl_REF;
            if (tplId != null)
            {
                return TemplateCatalogProvider.GetWCTemplate((Guid)tplId);
            }

            return null;
        }
        public CatalogHelper GetDefaultSectionCat()
        {
            // Catalogs have no per-call override and come only from the default job. A null
            // reference returns null.
            var tplId = GetDefaultJob().JOB_DefSectionCat_REF;
            if (tplId != null)
            {
                return CatalogHelper.GetCatalogHelper((Guid)tplId);
            }
            return null;
        }

        /// <summary>
        /// Das aktuell ausgewählte Reportkonfigurationsprofil für Berichtspfad, 
        /// Wenn das LatTemplate nicht ausgewählt wurde, verwende den Standardwert
        /// </summary>
        public WCTemplate GetCurrentLateralTpl()
        {
            // Same precedence as for sections: the chosen lateral template first, then the job
            // default, then null.
            var tplId = TemplateLatPk ?? GetDefaultJob().JOB_DefLateralTpl_REF;
            if (tplId != null)
            {
                return TemplateCatalogProvider.GetWCTemplate((Guid)tplId);
            }

            return null;
        }
        public CatalogHelper GetDefaultLateralCat()
        {
            // The lateral catalog comes only from the default job's reference.
            var tplId = GetDefaultJob().JOB_DefLateralCat_REF;
            if (tplId != null)
            {
                return CatalogHelper.GetCatalogHelper((Guid)tplId);
            }
            return null;
        }

        /// <summary>
        /// Das aktuell ausgewählte Reportkonfigurationsprofil für Berichtspfad, 
        /// Wenn der NodTemplate-Attribute nicht ausgewählt wurde, verwende den Standardwert
        /// </summary>
        public WCTemplate GetCurrentNodeTpl()
        {
            // Same precedence for nodes: the chosen node template first, then the job default,
            // then null.
            var tplId = TemplateNodPk ?? GetDefaultJob().JOB_DefNodeTpl_REF;
            if (tplId != null)
            {
                return TemplateCatalogProvider.GetWCTemplate((Guid)tplId);
            }

            return null;
        }
        public CatalogHelper GetDefaultNodeCat()
        {
            // The node catalog comes only from the default job's reference.
            var tplId = GetDefaultJob().JOB_DefNodeCat_REF;
            if (tplId != null)
            {
                return CatalogHelper.GetCatalogHelper((Guid)tplId);
            }
            return null;
        }
        #endregion
        #region 保存报表自定义配置
        /// <summary>
        /// Aktualisiert die Einstellungen für die Inklinationsklasse.
        /// </summary>
        public void SaveUserDefinedClassesToPrintSettings(double valueClassA, double valueClassB, double valueClassC,
            string projectUnit)
        {
            // Tolerances are converted from the project unit and always stored in millimeters. A
            // NaN, infinite or very large value makes the double-to-decimal cast throw an
            // OverflowException.
            OptSectionInclination.ClassATolerance =
                (double)UnitConverter.Convert((decimal)valueClassA, projectUnit, LengthUnit.Millimeter);
            OptSectionInclination.ClassBTolerance =
                (double)UnitConverter.Convert((decimal)valueClassB, projectUnit, LengthUnit.Millimeter);
            OptSectionInclination.ClassCTolerance =
                (double)UnitConverter.Convert((decimal)valueClassC, projectUnit, LengthUnit.Millimeter);
        }

        /// <summary>
        /// Aktualisiert die Einstellungen für die Inklinationsklasse.
        /// </summary>
        public void SaveUserDefinedClassesToPrintSettings(ValvaRiaInclination inclination)
        {
            // Same conversion, but each value is converted from the unit stored on the inclination
            // object itself.
            OptSectionInclination.ClassATolerance = (double)UnitConverter.Convert(
                (decimal)inclination.ClassATolerance, inclination.ProjectUnit, LengthUnit.Millimeter);
            OptSectionInclination.ClassBTolerance = (double)UnitConverter.Convert(
                (decimal)inclination.ClassBTolerance, inclination.ProjectUnit, LengthUnit.Millimeter);
            OptSectionInclination.ClassCTolerance = (double)UnitConverter.Convert(
                (decimal)inclination.ClassCTolerance, inclination.ProjectUnit, LengthUnit.Millimeter);
        }

        /// <summary>
        /// Gib true zurück, wenn ein Bild im aktuellen Projektordner vorhanden ist, andernfalls false.
        /// </summary>
        /// <param name="objectId">Wenn Null angegeben wird, wird ein Bild des Projekts verwendet. 仍然使用项目的图片</param>
        /// <returns></returns>
        public bool IsValvaRiaDrawImagePresent(Guid? objectId = null)
        {
            // Present means FindDrawImage returned a non-empty path for the project root and the
            // object ID. A null ID is passed on as null.
            return !string.IsNullOrEmpty(
                ValvaRiaDrawHelper.FindDrawImage(ProjectRootFolder, objectId?.ToString()));
        }
        #endregion
    }
}
