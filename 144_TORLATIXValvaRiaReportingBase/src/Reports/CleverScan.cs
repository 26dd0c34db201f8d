/*
 * Builds a node report around one side-view picture of a node inspection. PrepareDataSet binds the
 * node header, loads the template's columns and looks for a picture named after the inspection ID,
 * first .png and then .jpg. When Decrypt succeeds for a file, a decrypted copy is written beside
 * the original and used instead. The chosen path is passed to the report as a variable, and
 * HasContent is false when no picture exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Database;
using combit.Reporting;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class CleverScan : NodeReportBase
    {
        /// <summary>
        /// Set by PrepareDataSet; HasContent returns it, so it is false until that method has found
        /// a file.
        /// </summary>
        private bool m_pictureExists;
        private string m_pathToFile;
        /// <summary>
        /// Only the most recently created decrypted copy is stored here, for the finalizer.
        /// </summary>
        private string m_temporaryImage;

        public CleverScan(string reportFile, ReportObjectAndInspection objectAndInspection) : 
            base(reportFile, objectAndInspection)
        {
        }

        /// <summary>
        /// The decrypted copy is removed when the finalizer runs or when the process exits,
        /// whichever comes first.
        /// </summary>
        ~CleverScan()
        {
            if (File.Exists(m_temporaryImage))
                File.Delete(m_temporaryImage);
        }

        protected override void PrepareDataSet()
        {
            this.PrepareDataSet_tblNodeHeader(m_LLDataBindingDataMember);

            m_dataset.Tables.Add(m_tblNodeHeader);

            m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.NodeInspectionTemplatePK);

            // Stops at the first path whose file exists, so a .png takes precedence over a .jpg.
            foreach (var fullPath in picturePaths())
            {
                if (DecryptImage.Decrypt(fullPath))
                {
                    int index = fullPath.LastIndexOf('.');
                    if (index == -1)
                        continue;

                    // Puts the marker before the extension: "...\42.png" becomes
                    // "...\42_tmp_.png".
                    string tempPath = fullPath.Insert(index, "_tmp_");
                    using (FileStream fileStream = File.Create(tempPath))
                    {
                        DecryptImage.ImageStream.CopyTo(fileStream);
                        m_temporaryImage = tempPath;
                        // The handler captures this iteration's tempPath, so every copy created
                        // here is removed at process exit, even once m_temporaryImage points to a
                        // later one.
                        AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (File.Exists(tempPath)) File.Delete(tempPath); };
                        m_pathToFile = tempPath;
                    }
                }
                else
                {
                    m_pathToFile = fullPath;
                }

                m_pictureExists = File.Exists(m_pathToFile);
                if (m_pictureExists)
                    break;
            }
        }

        IEnumerable<string> picturePaths()
        {
            var nodeInspID = m_objectAndInspection.NodeInspectionID;
            var path = m_printSettings.FileStructure.PictureNodPath;
            foreach (var ext in new List<string> { ".png", ".jpg" })
            {
                // Joins the folder and file name with a backslash; the inspection ID supplies the
                // base name.
                yield return path + @"\" + nodeInspID.ToString() + ext;
            }
        }

        protected override void AddVariablesReport()
        {
            m_LL.Variables.Add("CustomisedVariables.NodePictureSideViewFilename", m_pathToFile);
        }

        protected override string GetStandardName()
        {
            return m_printSettings.GetStandardName(this.m_objectAndInspection.NodeInspectionTemplatePK, this.m_objectAndInspection.NodeInspectionCatalogPK);
        }

        protected override string GetPreviewFileStart()
        {
            return "PreviewCleverScan";
        }

        /// <summary>
        /// A report without a picture reports no content.
        /// </summary>
        protected override bool HasContent()
        {
            return m_pictureExists;
        }
    }
}
