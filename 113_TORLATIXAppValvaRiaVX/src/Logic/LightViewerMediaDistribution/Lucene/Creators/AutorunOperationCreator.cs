/*
 * Copies the media distribution's application executable into the distribution folder as
 * LightViewer.exe, copies the favicon beside it, and writes an AUTORUN.INF naming both, as one
 * step in a creator chain. Execute reports progress through the shared CreatorContext and runs the
 * two copies in order. It writes the INF only when both copies succeed; because && short-circuits,
 * a missing executable also skips the favicon copy. Control then passes to whatever creator the
 * supplied delegate returns for the stored index.
 */
using TORLATIX.ValvaRia.Database;
using System;
using System.IO;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators
{
    internal class AutorunOperationCreator : BaseCreator
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators.AutorunOperationCreator";
        private const string FaviconFileName = "Favicon.ico";
        private const string ValvariaFileName = "ValvaRiaVX.exe";
        private const string LightViewerFileName = "LightViewer.exe";
        private const string AutorunFileName = "AUTORUN.INF";

        /// <summary>
        /// Handed unchanged to the next-creator delegate, so the caller's delegate decides which
        /// creator follows.
        /// </summary>
        private int m_currentIndex;
        private CreatorContext m_context;

        public AutorunOperationCreator(CreatorContext context, int currentIndex)
        {
            m_context = context;
            m_currentIndex = currentIndex;
        }

        public override BaseCreator Execute(Func<int, BaseCreator> nextCreatorToExecute)
        {
            m_context.ShowProgress(
                TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExecuteMessage", "Make light viewer executable"));

            if (CopyAutorunApplication() && CopyFavicon())
            {
                CreateAutoruneFile();
            }

            // A null delegate ends the chain, returning null just as the base Execute does.
            if (nextCreatorToExecute is null)
            {
                return null;
            }

            return nextCreatorToExecute(m_currentIndex);
        }

        private void CreateAutoruneFile()
        {
            var path = Path.Combine(m_context.DistributionPath, AutorunFileName);
            // An existing AUTORUN.INF is left untouched on a rerun, unlike the two copies, which
            // overwrite their targets.
            if (File.Exists(path))
            {
                return;
            }

            File.Create(path).Close();
            using (var stream = new StreamWriter(path))
            {
                stream.WriteLine("[autorun]");
                // The open entry starts LightViewer.exe with a path under a System subfolder as
                // its argument, and the icon entry names the favicon copied into the same folder.
                stream.WriteLine($"open={LightViewerFileName} System\\TORLATIX.ValvaRia.VX.LightViewer.Desktop.exe");
                stream.WriteLine($"icon={FaviconFileName}");
            }
        }

        private bool CopyFavicon()
        {
            var faviconPath = Path.Combine(
                TORLATIXCommon.Application.Environment.MediaDistributionPath, FaviconFileName);

            if (!File.Exists(faviconPath))
            {
                return false;
            }

            var distributionFaviconPath = Path.Combine(
                m_context.DistributionPath, FaviconFileName);

            // File.Copy with overwrite replaces an existing target, so a second run into the same
            // folder succeeds here.
            File.Copy(faviconPath, distributionFaviconPath, true);

            return File.Exists(distributionFaviconPath);
        }

        private bool CopyAutorunApplication()
        {
            var valvariaApplicationPath = Path.Combine(
                TORLATIXCommon.Application.Environment.MediaDistributionPath, ValvariaFileName);

            if (!File.Exists(valvariaApplicationPath))
            {
                return false;
            }

            var autorunApplicationPath = Path.Combine(
                m_context.DistributionPath, LightViewerFileName);

            // Success is judged by the target existing afterwards; an IO error thrown by File.Copy
            // propagates out of Execute.
            File.Copy(valvariaApplicationPath, autorunApplicationPath, true);

            return File.Exists(autorunApplicationPath);
        }
    }
}
