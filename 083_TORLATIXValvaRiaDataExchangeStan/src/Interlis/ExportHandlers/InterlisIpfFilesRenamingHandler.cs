/*
 * Tries to replace the file name of each HEADER_IPF.txt entry in the model's file list with the
 * IPF file name read from that header file. The headers are looked up under the project's ScanEx
 * module path, which is taken from V9FileStructure only when at least one header entry exists. An
 * entry keeps its name when no marker line is found or the file cannot be read, and an unreadable
 * file is logged as a warning.
 */
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ExportHandlers
{
    public class InterlisIpfFilesRenamingHandler : DataExchangeHandler
    {
        private DataExchangeExportConfig m_config;
        private DataExchangeContext m_context;

        public InterlisIpfFilesRenamingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            m_config = context.GetConfig<DataExchangeExportConfig>();
            var model = context.GetStandardModel<InterlisStandardModel>();

            string scanExPath = null;
            var headerFilesData = model.DataSectionModel.VsaKekModel?.FileDataModel?.Where(x => x.FileName.Equals("HEADER_IPF.txt")).ToList();

            // A missing VsaKekModel or file list ends the step with nothing to rename.
            if (headerFilesData == null)
            {
                return;
            }

            if (headerFilesData.Count > 0)
            {
                var projectFileStructure = new V9FileStructure(m_config.ProjectPath);
                scanExPath = projectFileStructure.ModuleScanExPath;
            }

            foreach (var fileData in headerFilesData)
            {
                var newName = GetIpfFileName(fileData, scanExPath);

                if (!string.IsNullOrEmpty(newName))
                {
                    fileData.FileName = newName;
                }
            }
        }

        private string GetIpfFileName(FileData fileData, string scanExPath)
        {
            string filePath = null;

            try
            {
                filePath = Path.Combine(scanExPath, fileData.FilePath, fileData.FileName);
                var lines = File.ReadAllLines(filePath);
                foreach (var line in lines)
                {
                    if (line.Contains("IPF_FILE"))
                    {
                        // Returns the text after the first nine characters of the first line that
                        // contains IPF_FILE, so "IPF_FILE=a.ipf" gives "a.ipf".
                        return line.Substring(9);
                    }
                }
                return null;
            }
            catch (System.Exception)
            {
                m_context.LogWarning($"File {filePath} not exists");
                return null;
            }
        }
    }
}
