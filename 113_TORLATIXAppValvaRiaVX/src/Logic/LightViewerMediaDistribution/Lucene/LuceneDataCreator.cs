/*
 * Builds the Light Viewer data set in a fresh temporary folder. The constructor wipes and
 * recreates <temp>/TORLATIX/LightViewer and opens a Lucene index in its App_Data subfolder. It
 * bundles that index with both databases, the output paths and a progress callback into a
 * CreatorContext. Run pushes this context through a fixed chain of creators and then restores the
 * application's current project. Dispose closes the index, so it has to come after Run.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.MediaDistribution;
using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene
{
    internal class LuceneDataCreator : IDisposable
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.LuceneDataCreator";
        private readonly TORLATIX.ValvaRia.MediaDistribution.MediaDistribution m_mediaDistribution;

        #region Path Structure
        public const string AppDataFolderName = "App_Data";
        public const string SystemFoledName = "System";
        public const string ProjectsFolderName = "Projects";
        public const string PdfFolderName = "Reports";
        #endregion

        private CreatorContext m_context { get; set; }

        public LuceneDataCreator(TORLATIX.ValvaRia.MediaDistribution.MediaDistribution mediaDistribution, UserDatabase userDatabase)
        {
            m_mediaDistribution = mediaDistribution;
            // Every instance uses the same fixed folder under the user's temp path, and any
            // earlier contents are deleted just below.
            var distributionPath = Path.Combine(Path.GetTempPath(), "TORLATIX", "LightViewer");

            ClearDistributionPath(distributionPath);

            var indexPath = Path.Combine(distributionPath, AppDataFolderName);
            var luceneContext = new LuceneContext(indexPath);

            // ShowProgress forwards each message to the media distribution in green;
            // PdfDistributionPath matches the Reports folder that InitializeStructure creates.
            m_context = new CreatorContext(luceneContext, m_mediaDistribution.SystemDatabase, userDatabase)
            {
                DistributionPath = distributionPath,
                PdfDistributionPath = Path.Combine(distributionPath, AppDataFolderName, PdfFolderName),
                ShowProgress = msg => m_mediaDistribution.ShowProgress(this, msg, Color.Green)
            };

            InitializeStructure();
        }

        private void ClearDistributionPath(string distributionPath)
        {
            if (Directory.Exists(distributionPath))
            {
                // Directory.Delete cannot remove read-only files, so the flag is cleared on the
                // files lying directly in the folder before the recursive delete.
                RemoveReadOnlyAttribute(distributionPath);
                Directory.Delete(distributionPath, true);
            }

            Directory.CreateDirectory(distributionPath);
        }

        private static void RemoveReadOnlyAttribute(string distributionPath)
        {
            var files = Directory.GetFiles(distributionPath);
            foreach (var file in files)
            {
                var fileAttribute = File.GetAttributes(file);
                if ((fileAttribute & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    // Masks out only the ReadOnly bit; for example, ReadOnly|Archive becomes
                    // Archive.
                    fileAttribute = (fileAttribute & (~FileAttributes.ReadOnly));
                    File.SetAttributes(file, fileAttribute);
                }
            }
        }

        /// <summary>
        /// Retrieves bound data for the light viewer for the current project.
        /// </summary>
        /// <returns>True if creation of the data was successful.</returns>
        public bool Run()
        {
            // The null-conditional steps turn a missing context, database, entity set or project
            // into a false result.
            var project = m_context?.UserDatabase?.Entity?.PROJECT?.FirstOrDefault();

            if (project == null)
            {
                return false;
            }

            // Save current project
            var currentProject = TORLATIX.ValvaRia.WCProject.CurrentProject;
            try
            {
                // The first creator gets 0 as its second argument. Each Execute receives a factory
                // for the next creator, which is handed the value i that Execute supplies, and
                // Execute(null) ends the chain. An exception leaves Run without returning true,
                // but the finally block still runs.
                new ProjectInformationCreator(m_context, 0)
                    .Execute(i => new ProjectTemplateCreator(m_context, i))
                    .Execute(i => new SectionDataCreator(m_context, i))
                    .Execute(i => new NodeDataCreator(m_context, i))
                    .Execute(i => new AutorunOperationCreator(m_context, i))
                    .Execute(null);

                m_context.ShowProgress(Core.Translation.Txt(CLASS_NAME, "PreparingDataFinished", "Preparing Light Viewer data finished"));

                return true;
            }
            finally // Reload original project
            {
                // If a project was open before, it is made current again; otherwise any project
                // the creators left open is closed.
                if (currentProject != null)
                {
                    TORLATIX.ValvaRia.WCProject.CurrentProject = currentProject;
                }
                else
                {
                    TORLATIX.ValvaRia.WCProject.CurrentProject?.Close();
                }
            }
        }

        public void Dispose()
        {
            m_context.LuceneContext.Dispose();
        }
        
        private void InitializeStructure()
        {
            // <ROOT> / App_Data
            var appDataFolder = Path.Combine(m_context.DistributionPath, AppDataFolderName);
            // App_Data already exists once LuceneContext has created its index folder there, so
            // normally only Reports is new.
            if (!Directory.Exists(appDataFolder))
            {
                Directory.CreateDirectory(appDataFolder);
            }

            // <ROOT> / App_Data / Reports
            var reportsFolder = Path.Combine(m_context.DistributionPath, AppDataFolderName, PdfFolderName);
            if (!Directory.Exists(reportsFolder))
            {
                Directory.CreateDirectory(reportsFolder);
            }
        }
    }
}
