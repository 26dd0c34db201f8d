/*
 * Renames KEK file records called HEADER_IPF.txt to a name read from inside each header file. The
 * handler reads the export config and the standard model from the context and resolves the
 * project's ScanEx module folder only when at least one such record exists. For each record it
 * opens the header file under that folder and the record's FilePath, then takes text from the
 * first row containing IPF_FILE. A record keeps its name when its file yields no such row or
 * cannot be read, and a read failure is logged as a warning through the stored context.
 */
using System;
using System.IO;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.KEK;
using System.Linq;
using TORLATIX.Core.LOGIC;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ExportHandlers
{
    public class Interlis2020IpfFilesRenamingHandler: DataExchangeHandler
    {
        private DataExchangeExportConfig m_config;
        /// <summary>
        /// Kept so that GetIpfFileName can log warnings.
        /// </summary>
        private DataExchangeContext m_context;

        public Interlis2020IpfFilesRenamingHandler(DataExchangeHandler successor)
            : base(successor)
        {

        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            m_config = context.GetConfig<DataExchangeExportConfig>();
            var standardModel = context.GetStandardModel<InterlisStandardModel>();
            string scanExPath = null;
            // With no KEK model or no file list, nothing is renamed.
            if (standardModel.DataSectionModel.VsaKekModel?.FileDataModel != null)
            {
                var headerFiles = standardModel.DataSectionModel.VsaKekModel.FileDataModel
                    .Where(x => x.FileName.Equals("HEADER_IPF.txt")).ToList();

                if (headerFiles.Count() > 0)
                {
                    V9FileStructure structure = new V9FileStructure(m_config.ProjectPath);
                    scanExPath = structure.ModuleScanExPath;
                }

                foreach (var fileData in headerFiles)
                {
                    string newName = GetIpfFileName(fileData, scanExPath);
                    if (!string.IsNullOrEmpty(newName))
                    {
                        fileData.FileName = newName;
                    }
                }
            }
        }

        private string GetIpfFileName(FileData fileData, string scanExPath)
        {
            string filePath = null;
            try
            {
                filePath = Path.Combine(scanExPath, fileData.FilePath, fileData.FileName);
                foreach (string row in System.IO.File.ReadAllLines(filePath))
                {
                    if (row.Contains("IPF_FILE"))
                    {
                        // The marker may appear anywhere in the row, but the result is always the
                        // row text after its first nine characters.
                        return row.Substring(9);
                    }
                }

                return null;
            }
            catch (Exception)
            {
                m_context.LogWarning(string.Format("File {0} not exists", filePath));
                return null;
            }
        }
    }
}
