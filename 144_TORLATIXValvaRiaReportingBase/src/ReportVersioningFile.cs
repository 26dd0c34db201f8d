/*
 * Pairs a source template path with the destination path it is copied to; both are fixed at
 * construction.
 */
using System;
using System.Linq;
using System.IO;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public class ReportVersioningFile
    {
        public string SourceFile { get; private set; }
        public string DestinationFile { get; private set; }

        public ReportVersioningFile(string sourceFileTemplate, string destinationFileTemplate)
        {
            SourceFile = sourceFileTemplate;
            DestinationFile = destinationFileTemplate;
        }

        public bool DestFileExists()
        {
            return File.Exists(DestinationFile);
        }

        /// <summary>
        /// Returns the source path from the first token found, checked in the order PRJ-, SEC-,
        /// NOD-, LAT-, WOR-, at a position after the start; for example "C:\R\X_PRJ-Overview.lst"
        /// gives "PRJ-Overview.lst". Falls back to the type name when no token is found or the path
        /// has no underscore.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrWhiteSpace(SourceFile) || !SourceFile.Contains("_"))
                return base.ToString();

            string[] tokens = new[] { "PRJ-", "SEC-", "NOD-", "LAT-", "WOR-" };
            foreach (string token in tokens)
            {
                int index = this.SourceFile.IndexOf(token, StringComparison.Ordinal);
                if (index > 0)
                {
                    return this.SourceFile.Substring(index);
                }
            }

            return base.ToString();
        }

        /// <summary>
        /// Returns the source file name without its directory or extension.
        /// </summary>
        public string GetSourceTemplateName()
        {
            return Path.GetFileNameWithoutExtension(SourceFile);
        }
    }
}
