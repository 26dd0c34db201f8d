/*
 * Finds rehab method catalogs stored as XML files and reads their header data.
 * RehabCatalogProvider gathers files from the project's Module\Rehab folder and from the shared
 * MethodCatalogs folder, where a project file hides a shared file of the same name regardless of
 * case. It parses the REHABILITATION block of each file into a RehabCatalogHeader and caches the
 * list. GetCatalogForVariant picks a header from the job's default catalog name, or from a name
 * built from the variant's GAEB standard. LoadCatalog reads a whole catalog into a DataSet for the
 * CSV export.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

#endregion

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    /// <summary>
    /// Holds the fields read from a catalog's REHABILITATION block plus the file's full path and
    /// name.
    /// </summary>
    public class RehabCatalogHeader
    {
        public Guid Pk;
        public string Language;
        public string Country;
        public string BaseType;
        public string CustomType;
        public string Description;
        public string Version;

        public string FileName;
        public string File;
        private string m_name = "";

        public RehabCatalogHeader(FileInfo fileInfo)
        {
            File = fileInfo.FullName;
            FileName = fileInfo.Name;

            m_name = FileName;
            // The last four characters are cut as the extension, e.g. "Rehab_DE.xml" gives
            // "Rehab_DE" and then "DE", and "Custom_Rehab.xml" gives "Custom"; the prefix and
            // suffix checks ignore case.
            m_name = m_name.Substring(0, m_name.Length - 4);
            if (m_name.ToUpperInvariant().StartsWith("REHAB_"))
            {
                m_name = m_name.Substring(6);
            }
            else if (m_name.ToUpperInvariant().EndsWith("_REHAB"))
            {
                m_name = m_name.Substring(0, m_name.Length - 6);
            }
        }

        public string Name
        {
            // For example "DE" with Version "2.1" shows as "DE (v2.1)"; a missing version gives
            // "DE (v)".
            get { return m_name + " (v" + Version + ")"; }
        }
    }

    public class RehabCatalogProvider
    {
        private string _projectPath;
        private List<RehabCatalogHeader> _headers = new List<RehabCatalogHeader>(0);
        private readonly string _catalogsPath = Path.Combine(TORLATIXCommon.Application.Environment.CatalogPath, "MethodCatalogs");

        public RehabCatalogProvider(string projectPath)
        {
            _projectPath = projectPath;
        }

        public static DataSet LoadCatalog(RehabCatalogHeader header)
        {
            DataSet ds = new DataSet();
            // The schema is read first so that columns get its types instead of inferred strings;
            // the export reads key columns with Field<Guid>.
            ds.ReadXmlSchema(Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCMETA.xsd"));
            ds.ReadXml(header.File);

            return ds;
        }

        public RehabCatalogHeader GetCatalogForVariant(JOBVAR jobVariant)
        {
            // Headers load on first use; if none were found, the folders are scanned again on each
            // call.
            if (_headers.Count == 0)
            {
                GetCatalogHeaders();
            }

            // Only a job that is not marked deleted counts; without one there is no catalog.
            JOB job = WCProject.CurrentProject.UserDatabase.ExecuteFunc(
                (context) => context.JOB.FirstOrDefault((j) => j.JOB_PK == jobVariant.JV_Job_FK && j.JOB_Deleted == null));

            if (job is null)
                return null;

            string currentRehabCatalogName = job.JOB_DefRehabCatalog;
            if (string.IsNullOrEmpty(currentRehabCatalogName))
            {
                // For example, GAEB standard "DE" gives "Rehab_DE".
                currentRehabCatalogName = "Rehab_" + jobVariant.JV_GAEBStandard;
            }
            else
            {
                currentRehabCatalogName = CoreLib.PartOf(1, currentRehabCatalogName, "/", false);
            }

            // The match is exact and case-sensitive. Project files were added to the list first,
            // so they win over a shared file of the same name.
            return _headers.FirstOrDefault(header => Path.GetFileNameWithoutExtension(header.FileName) == currentRehabCatalogName);
        }

        public List<RehabCatalogHeader> GetCatalogHeaders()
        {
            // A non-empty list is returned as it is, so the folders are scanned once per provider.
            if (_headers.Count > 0)
            {
                return _headers;
            }

            List<FileInfo> fileInfos = new List<FileInfo>();

            List<string> fileNames = new List<string>();

            if (!string.IsNullOrEmpty(_projectPath))
            {
                // If a project path is set, its Module\Rehab folder must exist, or GetFiles
                // throws.
                DirectoryInfo di = new DirectoryInfo(Path.Combine(_projectPath, @"Module\Rehab"));
                fileInfos.AddRange(di.GetFiles("*.xml"));
                // Names are upper-cased so the shared files below can be compared with them
                // regardless of case.
                fileNames.AddRange(fileInfos.Select((t) => t.Name.ToUpperInvariant()));
            }

            DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(TORLATIXCommon.Application.Environment.CatalogPath, "MethodCatalogs"));
            fileInfos.AddRange(dirInfo.GetFiles("Rehab_*.xml").Where((t) => !fileNames.Contains(t.Name.ToUpperInvariant())));
            // A shared name that fits both patterns, such as "Rehab_X_Rehab.xml", is added only
            // once.
            fileInfos.AddRange(dirInfo.GetFiles("*_Rehab.xml").Where((t) => !fileNames.Contains(t.Name.ToUpperInvariant()) && !fileInfos.Any((f) => f.FullName == t.FullName)));

            foreach (FileInfo fileInfo in fileInfos)
            {
                // Files without a REHABILITATION element or with an invalid PK return null and are
                // left out.
                RehabCatalogHeader header = ParseCatalogHeader(fileInfo);
                if (header != null)
                    _headers.Add(header);
            }
            return _headers;
        }

        private RehabCatalogHeader ParseCatalogHeader(FileInfo file)
        {
            RehabCatalogHeader header = null;
            using (XmlReader rehabFile = XmlReader.Create(file.FullName))
            {
                if (!rehabFile.ReadToFollowing("REHABILITATION"))
                    return null;

                header = new RehabCatalogHeader(file);

                // This moves past the REHABILITATION start tag. The loop then reads its children
                // until the next node with that name, normally the end tag.
                rehabFile.Read();
                while (rehabFile.Name != "REHABILITATION")
                {
                    // ReadElementContentAsString already moves past an element, so only other
                    // nodes are stepped over here.
                    if (rehabFile.NodeType != XmlNodeType.Element)
                    {
                        rehabFile.Read();
                        continue;
                    }

                    switch (rehabFile.Name)
                    {
                        case "REHA_PK":
                            Guid pk;
                            // An unreadable PK rejects the whole file, not just this field.
                            if (Guid.TryParse(rehabFile.ReadElementContentAsString(), out pk))
                                header.Pk = pk;
                            else
                                return null; // wrong pk element
                            break;
                        case "REHA_Language":
                            header.Language = rehabFile.ReadElementContentAsString();
                            break;
                        case "REHA_Country":
                            header.Country = rehabFile.ReadElementContentAsString();
                            break;
                        case "REHA_BaseType":
                            header.BaseType = rehabFile.ReadElementContentAsString();
                            break;
                        case "REHA_CustomType":
                            header.CustomType = rehabFile.ReadElementContentAsString();
                            break;
                        case "REHA_Description":
                            header.Description = rehabFile.ReadElementContentAsString();
                            break;
                        case "REHA_Version":
                            header.Version = rehabFile.ReadElementContentAsString();
                            break;
                        default:
                            // Other nodes are stepped into rather than skipped, so their child
                            // elements are also checked against the cases above.
                            rehabFile.Read();
                            break;
                    }
                }
            }
            return header;
        }
    }
}
