/*
 * Copies report template .lst files from the application's reports folder into a destination
 * report folder, renaming generic templates to the project's current standard name on the way.
 * Both public UpdateReportTemplates overloads decide once whether existing files may be
 * overwritten (forced, or no version marker for the running application version), then run one
 * pipeline: delete backup .lst files, clear the pending list, collect candidates, copy them and
 * remove their side files. Candidates are searched in a fixed order of name patterns, and the
 * first candidate for a destination wins. CreateVersionFingerprint writes the marker, and
 * GetReportUnderlyingType reuses the same search to map a destination name back to its source
 * template.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public class ReportVersioning
    {
        /// <summary>
        /// Used as the translation context for the progress messages shown while copying.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.ReportVersioning";

        /// <summary>
        /// Pending copies for the current run, with at most one entry per DestinationFile; filled
        /// by ExecuteUpdateReportTemplates and read by CopyFiles.
        /// </summary>
        private List<ReportVersioningFile> Reports { get; set; }

        /// <summary>
        /// Folder whose .lst files are deleted at the start of every update; null or empty skips
        /// that step.
        /// </summary>
        public string BackupPath { get; set; }

        public ReportVersioning()
        {
            Reports = new List<ReportVersioningFile>();
        }

        /// <summary>
        /// Marker file inside the report folder, named after the running application version with
        /// the extension .ver; while it exists, non-forced updates do not overwrite existing
        /// templates.
        /// </summary>
        protected string VersionFile(string reportPath)
        {
            return Path.Combine(reportPath, $"{TORLATIXCommon.Application.Version}.ver");
        }

        /// <summary>
        /// Runs six report types in this order; PRJ, SEC, HEADER and WOR use the section catalog
        /// and template, NOD and LAT their own. The order matters because an earlier type keeps a
        /// destination that a later one also produces.
        /// </summary>
        public void UpdateReportTemplates(string destinationReportPath, string projectCountry, string projectLanguage, Guid? sectionCatPk, Guid? sectionTplPk, Guid? nodeCatPk, Guid? nodeTplPk, Guid? lateralCatPk, Guid? lateralTplPk, bool forceUpdate = false)
        {
            // Decided once, before any file is copied, so every report type in this run shares the
            // same overwrite decision.
            bool doUpdate = forceUpdate || CanExecuteReportUpdates(destinationReportPath);
            UpdateReportTemplates(() =>
            {
                ExecuteUpdateReportTemplates(destinationReportPath, projectCountry, projectLanguage, sectionCatPk, sectionTplPk, "PRJ", doUpdate);
                ExecuteUpdateReportTemplates(destinationReportPath, projectCountry, projectLanguage, sectionCatPk, sectionTplPk, "SEC", doUpdate);
                ExecuteUpdateReportTemplates(destinationReportPath, projectCountry, projectLanguage, nodeCatPk, nodeTplPk, "NOD", doUpdate);
                ExecuteUpdateReportTemplates(destinationReportPath, projectCountry, projectLanguage, lateralCatPk, lateralTplPk, "LAT", doUpdate);
                ExecuteUpdateReportTemplates(destinationReportPath, projectCountry, projectLanguage, sectionCatPk, sectionTplPk, "HEADER", doUpdate);
                ExecuteUpdateReportTemplates(destinationReportPath, projectCountry, projectLanguage, sectionCatPk, sectionTplPk, "WOR", doUpdate);
            });
        }

        /// <summary>
        /// True only for a non-empty path whose current version marker is missing; an empty path
        /// therefore never allows overwriting unless the caller forces it.
        /// </summary>
        public bool CanExecuteReportUpdates(string reportPath)
        {
            if (string.IsNullOrEmpty(reportPath))
                return false;

            return !File.Exists(VersionFile(reportPath));
        }

        /// <summary>
        /// Single-type variant of the overload above, using the same overwrite decision and the
        /// same pipeline.
        /// </summary>
        public void UpdateReportTemplates(string destinationReportPath, string projectCountry, string projectLanguage, Guid? catPk, Guid? tplPk, string reportType, bool forceUpdate = false)
        {
            bool doUpdate = forceUpdate || CanExecuteReportUpdates(destinationReportPath);
            UpdateReportTemplates(() =>
            {
                ExecuteUpdateReportTemplates(destinationReportPath, projectCountry, projectLanguage, catPk, tplPk, reportType, doUpdate);
            });
        }

        /// <summary>
        /// Clearing the list first keeps files collected by an earlier run from being copied again;
        /// copying happens only after every candidate has been collected and de-duplicated.
        /// </summary>
        private void UpdateReportTemplates(Action actualUpdate)
        {
            DeleteBackupFiles();
            Reports.Clear();

            actualUpdate();

            FinalizeReportMerge();
        }

        private void FinalizeReportMerge()
        {
            // When nothing was collected, neither progress message is shown.
            if (Reports.Count == 0)
                return;

            ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "BeforeReportVersioning_FinalizeReportMerge", "Copy new report templates"));
            CopyFiles();
            ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "AfterReportVersioning_FinalizeReportMerge", "All new report templates were copied"));
        }

        /// <summary>
        /// Removes every other .ver file in the folder and then creates the current marker if it is
        /// missing; the folder must already exist, since Directory.GetFiles throws otherwise.
        /// </summary>
        public void CreateVersionFingerprint(string destinationReportPath)
        {
            string versionFile = VersionFile(destinationReportPath);

            foreach (var file in Directory.GetFiles(destinationReportPath, "*.ver").Where(f => f != versionFile))
            {
                CoreLib.DeleteFile(file);
            }

            if (File.Exists(versionFile))
                return;

            // File.Create returns an open stream that is disposed at once, so the file is closed
            // as soon as it is created.
            File.Create(versionFile).Dispose();
        }

        private void ExecuteUpdateReportTemplates(string destinationReportPath, string projectCountry, string projectLanguage, Guid? catPk, Guid? tplPk, string reportType, bool doUpdate)
        {
            foreach (var reportFile in EnumerateTemplateFiles(destinationReportPath, projectCountry, projectLanguage, catPk, tplPk, doUpdate, reportType))
            {
                // The first candidate for a destination wins, so earlier search patterns and
                // earlier report types take precedence over later ones.
                if (!Reports.Any(f => f.DestinationFile == reportFile.DestinationFile))
                    Reports.Add(reportFile);
            }
        }

        /// <summary>
        /// Lazy iterator: nothing is read until the caller enumerates it. If no current standard
        /// can be built, it yields nothing. Otherwise it tries six name patterns in order: exact
        /// standard files, catalog base-type files, catalog-specific defaults, country and language
        /// defaults, defaults for a group of countries, and the generic fallback.
        /// </summary>
        private static IEnumerable<ReportVersioningFile> EnumerateTemplateFiles(string destinationReportPath, string projectCountry, string projectLanguage, Guid? catPk, Guid? tplPk, bool doUpdate, string reportType = "*")
        {
            string currentStandard = MakeCurrentStandard(projectCountry, projectLanguage, catPk, tplPk);
            if (string.IsNullOrEmpty(currentStandard))
                yield break;

            //EN_EN_NF_2012_DIN_EN_13508-2_2012_01_PRJ_ADVANCED.lst
            string pattern = $"{currentStandard}_{reportType}*.lst";
            // No prefix is passed here, so files that already carry the current standard name keep
            // their name unchanged.
            foreach (var file in EnumerateTemplateFiles(destinationReportPath, pattern, doUpdate))
                yield return file;

            //#CATEGORIE#_PRJ_ADVANCED.lst
            string prefix = $"#{GetCatalogBaseType(catPk)}#_{reportType}";
            pattern = $"{prefix}*.lst";
            foreach (var file in EnumerateTemplateFiles(destinationReportPath, pattern, doUpdate, prefix, currentStandard))
                yield return file;

            //CN_VR_NF_Default_PRJ_ADVANCED_1.1.lst
            prefix = $"{projectCountry}_{projectLanguage}_{GetCatalogKey(catPk.Value)}_Default_{reportType}";
            pattern = $"{prefix}_*.lst";
            foreach (var file in EnumerateTemplateFiles(destinationReportPath, pattern, doUpdate, prefix, currentStandard))
                yield return file;

            //EN_EN_Default_PRJ_ADVANCED_1.0.lst
            prefix = $"{projectCountry}_{projectLanguage}_Default_{reportType}";
            pattern = $"{prefix}_*.lst";
            foreach (var file in EnumerateTemplateFiles(destinationReportPath, pattern, doUpdate, prefix, currentStandard))
                yield return file;

            //(*Country specific*)_Default_PRJ_ADVANCED_1.0.lst
            Regex regex = new Regex($@"^\(.*\b{projectCountry}\b.*\)_Default_{reportType}");
            // The glob pre-filters the directory; the regex then keeps only the groups that
            // include the project country.
            pattern = $"(*)_Default_{reportType}_*.lst";
            foreach (var file in EnumerateTemplateFiles(destinationReportPath, pattern, doUpdate, null, currentStandard, regex))
                yield return file;

            //_WINCANVX_Default_PRJ_ADVANCED_1.0.lst
            prefix = $"_WINCANVX_Default_{reportType}";
            pattern = $"{prefix}_*.lst";
            foreach (var file in EnumerateTemplateFiles(destinationReportPath, pattern, doUpdate, prefix, currentStandard))
                yield return file;
        }

        /// <summary>
        /// Always scans the application's ReportsPath, never the destination; a missing reports
        /// folder yields nothing. Whatever matched as the prefix is replaced by the current
        /// standard in the file name, and the result is placed in destinationReportPath.
        /// </summary>
        private static IEnumerable<ReportVersioningFile> EnumerateTemplateFiles(string destinationReportPath, string pattern, bool doUpdate, string prefix = null, string currentStandard = "", Regex prefixRegex = null)
        {
            string baseFolder = TORLATIXCommon.Application.Environment.ReportsPath;
            if (!Directory.Exists(baseFolder))
                yield break;

            foreach (var standardFile in Directory.GetFiles(baseFolder, pattern))
            {
                string destinationFileName = new FileInfo(standardFile).Name;
                if (prefixRegex != null)
                {
                    var match = prefixRegex.Match(destinationFileName);
                    if (!match.Success)
                        continue;

                    // Reassigned for every file that matches, so each file is renamed with its own
                    // matched group.
                    prefix = match.Value;
                }

                if (prefix != null)
                    destinationFileName = destinationFileName.Replace(prefix, currentStandard);

                var destinationFile = Path.Combine(destinationReportPath, destinationFileName);
                // Without doUpdate, an existing destination file is never overwritten; only
                // missing templates are added.
                if (!File.Exists(destinationFile) || doUpdate)
                    yield return new ReportVersioningFile(standardFile, destinationFile);
            }
        }

        /// <summary>
        /// Returns null when either PK is missing or either lookup returns empty; otherwise
        /// country, language, catalog key and template key joined by underscores.
        /// </summary>
        private static string MakeCurrentStandard(string projectCountry, string projectLanguage, Guid? catPk, Guid? tplPk)
        {
            if (!catPk.HasValue || !tplPk.HasValue)
                return null;

            var catKey = GetCatalogKey(catPk.Value);
            var tplKey = GetTemplateKey(tplPk.Value);

            if (catKey.Equals(string.Empty) || tplKey.Equals(string.Empty))
                return null;

            return projectCountry + "_" + projectLanguage + "_" + catKey + "_" + tplKey;
        }

        /// <summary>
        /// Looks up the catalog header by PK; on a miss it reports a progress message and returns
        /// an empty string, which makes MakeCurrentStandard return null.
        /// </summary>
        private static string GetCatalogKey(Guid catalogPk)
        {
            var catalog = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(header => header.CAT_PK == catalogPk);

            if (catalog != null)
                return CoreLib.DataField(catalog.CatalogName);

            ProgressNotification.ProgressSimple(null, 1, "ReportTemplates - Catalog PK '{0}' doesn't exist in WCSYS.CDIR", catalogPk.ToString());
            return string.Empty;
        }

        /// <summary>
        /// Returns the template name, or an empty string when the name is null or the template is
        /// not found.
        /// </summary>
        private static string GetTemplateKey(Guid templatePk)
        {
            var wctemplate = TemplateCatalogProvider.GetWCTemplate(templatePk);

            if (wctemplate != null)
                return wctemplate.Name ?? string.Empty;

            ProgressNotification.ProgressSimple(null, 1, "ReportTemplates - Template PK '{0}' doesn't exist in WCSYS.SYSTPL", templatePk.ToString());
            return string.Empty;
        }

        /// <summary>
        /// A null PK returns an empty string without reporting anything, unlike the lookups above.
        /// </summary>
        private static string GetCatalogBaseType(Guid? catPk)
        {
            if (!catPk.HasValue)
                return string.Empty;

            var catalog = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(header => header.CAT_PK == catPk);

            if (catalog != null)
                return CoreLib.DataField(catalog.CAT_BaseType);

            ProgressNotification.ProgressSimple(null, 1, "ReportTemplates - Catalog PK '{0}' doesn't exist in WCSYS.CDIR", catPk.ToString());
            return string.Empty;
        }

        private void CopyFiles()
        {
            // Each file is copied before its side files are removed, so a failed copy leaves the
            // old side files in place.
            foreach (ReportVersioningFile reportVersioningFile in Reports)
            {
                CopySourceToDestination(reportVersioningFile);
                DeleteReportTemplateMiscFiles(reportVersioningFile.DestinationFile);
            }
        }

        private void DeleteBackupFiles()
        {
            if (string.IsNullOrEmpty(BackupPath))
                return;
            CoreLib.DeleteDirectoryFiles(BackupPath, "*.lst");
        }

        /// <summary>
        /// Clears the read-only attribute on the source file itself, then copies it and overwrites
        /// any existing destination.
        /// </summary>
        private void CopySourceToDestination(ReportVersioningFile reportVersioningFile)
        {
            FileInfo fi = new FileInfo(reportVersioningFile.SourceFile);
            fi.IsReadOnly = false;

            fi.CopyTo(reportVersioningFile.DestinationFile, true);
        }

        /// <summary>
        /// Deletes the files next to the destination that share its name with the extensions .~lst,
        /// .lsp and .lsv.
        /// </summary>
        private void DeleteReportTemplateMiscFiles(string lstFile)
        {
            CoreLib.DeleteFile(lstFile.Replace(".lst", ".~lst"));
            CoreLib.DeleteFile(lstFile.Replace(".lst", ".lsp"));
            CoreLib.DeleteFile(lstFile.Replace(".lst", ".lsv"));
        }

        /// <summary>
        /// Maps a report file name back to the full path of the template it came from. The search
        /// runs with an empty destination path, so each DestinationFile is just the renamed file
        /// name, and with doUpdate true, so every candidate is yielded whether or not it exists
        /// anywhere. Returns the first matching source, or null.
        /// </summary>
        public static string GetReportUnderlyingType(string reportFileName, string projectCountry, string projectLanguage, Guid? catPk, Guid? tplPk, string reportType)
        {
            if (string.IsNullOrEmpty(reportFileName))
                return null;

            // Only the file name is compared, so callers may pass a full path.
            reportFileName = Path.GetFileName(reportFileName);

            foreach (var reportVersioningFile in EnumerateTemplateFiles("", projectCountry, projectLanguage, catPk, tplPk, true, reportType))
            {
                if (reportVersioningFile.DestinationFile == reportFileName)
                    return reportVersioningFile.SourceFile;
            }
            
            return null;
        }
    }
}
