/*
 * Builds a list of catalog headers, one for each *.xml file in
 * TemplateCatalogProvider.CatalogDirectory. Each header comes only from the child elements of the
 * first CATALOG element in its file. The list is kept as an XML-serialized table of contents named
 * Catalogs.toc in the same directory. RunReadCatalogHeadersTask uses that toc when it holds
 * entries; otherwise it parses the files in parallel and writes a new toc. ReadCatalogHeaders
 * always parses the files one by one in file-name order and overwrites the toc. A file with no
 * CATALOG element, or with a CAT_PK that is not a valid Guid, yields no header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// This class is used for reading only the headers of catalogs in order to speed up
    /// the reading of many catalogs
    /// </summary>
    public class CatalogHeader
    {
        /// <summary>
        /// Name of the catalog due to the filename
        /// </summary>
        public string CatalogName { get; set; }

        /// <summary>
        /// Id of the catalog
        /// </summary>
        public Guid CAT_PK { get; set; }
        
        /// <summary>
        /// Country of the catalog or NULL
        /// </summary>
        public string CAT_Country { get; set; }

        /// <summary>
        /// Language of the catalog or NULL
        /// </summary>
        public string CAT_Language { get; set; }

        /// <summary>
        /// ObjectType of the catalog as defined by ISYBAU or NULL
        /// </summary>
        public string CAT_ObjectType { get; set; }

        /// <summary>
        /// BaseType of the catalog as defined by ISYBAU or NULL
        /// </summary>
        public string CAT_BaseType { get; set; }

        /// <summary>
        /// CustomType of the catalog or NULL
        /// </summary>
        public string CAT_CustomType { get; set; }

        /// <summary>
        /// Description of the catalog or NULL
        /// </summary>
        public string CAT_Description { get; set; }
        
        /// <summary>
        /// Gets all Template Catalogs headers of the specified directory
        /// </summary>
        public static Task<List<CatalogHeader>> RunReadCatalogHeadersTask()
        {
            // The work runs on a thread-pool thread, so the toc read, any parse and the toc write
            // all happen off the caller's thread.
            return Task.Run(()=>
            {
                // A toc that exists and has entries is returned as stored, so headers change for
                // callers only after the toc is rewritten, for example by ReadCatalogHeaders.
                List<CatalogHeader> catalogHeaders = ReadCatalogsTableOfContents();
                if(catalogHeaders != null && catalogHeaders.Count > 0)
                {
                    return catalogHeaders;
                }
                // Reached when the toc is missing (null) or deserializes to an empty list.
                catalogHeaders = ReadHeadersInParallel();
                SaveCatalogsTableOfContents(catalogHeaders);
                return catalogHeaders;
            });
        }

        public static List<CatalogHeader> ReadCatalogHeaders()
        {
            var directory = TemplateCatalogProvider.CatalogDirectory;
            // Sorting by full path makes the parse order, and so the order of the list and of the
            // toc, follow the file names.
            var files = Directory.EnumerateFiles(
                directory, "*.xml").OrderBy(file => file);
            
            // Headers are added in the loop below, in file order; files that yield no header are
            // skipped, so the count can be lower than the number of files.
            List<CatalogHeader> parallelCatalogHeaders = new List<CatalogHeader>(files.Count());

            
            foreach(var file in files)
            {
                Console.WriteLine("Parsing catalog " + file);
                CatalogHeader catalogHeader = ReadCatalogFile(file);
                if (catalogHeader != null)
                {
                    parallelCatalogHeaders.Add(catalogHeader);
                }
            }
            // The toc is overwritten even when the list is empty, and an empty toc makes
            // RunReadCatalogHeadersTask parse again.
            SaveCatalogsTableOfContents(parallelCatalogHeaders);
            return parallelCatalogHeaders;
        }

        private static void SaveCatalogsTableOfContents(List<CatalogHeader> catalogHeaders)
        {
            string directory = TemplateCatalogProvider.CatalogDirectory;
            string tocFile = Path.Combine(directory, "Catalogs.toc");

            XmlSerializer ser = new XmlSerializer(typeof(List<CatalogHeader>));
            // FileMode.Create truncates an existing Catalogs.toc, so the new list replaces the old
            // one.
            using (FileStream str = new FileStream(tocFile, FileMode.Create))
            {
                ser.Serialize(str, catalogHeaders);
            }
        }

        private static List<CatalogHeader> ReadHeadersInParallel ()
        {
            var directory = TemplateCatalogProvider.CatalogDirectory;
            var files = Directory.EnumerateFiles(directory, "*.xml");
            List<CatalogHeader> parallelCatalogHeaders = new List<CatalogHeader>(files.Count());

            // At most five files are parsed at once.
            ParallelOptions pOpt = new ParallelOptions() { MaxDegreeOfParallelism = 5 };
            Parallel.ForEach(files, pOpt, file =>
            {
                CatalogHeader catalogHeader = ReadCatalogFile(file);
                if (catalogHeader != null)
                {
                    // List<T> is not thread-safe, so adds from the parallel workers are
                    // serialized. The resulting order follows completion, not file name.
                    lock (parallelCatalogHeaders)
                    {
                        parallelCatalogHeaders.Add(catalogHeader);
                    }
                }
            });
            
            return parallelCatalogHeaders;
        }

        private static List<CatalogHeader> ReadCatalogsTableOfContents()
        {
            string directory = TemplateCatalogProvider.CatalogDirectory;
            string tocFile = Path.Combine(directory, "Catalogs.toc");

            if (File.Exists(tocFile))
            {
                XmlSerializer ser = new XmlSerializer(typeof(List<CatalogHeader>));
                using (FileStream str = new FileStream(tocFile, FileMode.Open, FileAccess.Read))
                {
                    // Throws if the toc content does not match the List<CatalogHeader> XML shape.
                    List<CatalogHeader> headers = (List<CatalogHeader>)ser.Deserialize(str);
                    return headers;
                }
            }
            else
            {
                return null;
            }
        }

        private static CatalogHeader ReadCatalogFile(string file)
        {
            CatalogHeader catalogHeader = null;
            using (XmlReader reader = XmlReader.Create(file))
            {
                while (reader.Read())
                {
                    // IsStartElement skips whitespace and comments and checks for a start tag
                    // named CATALOG. Only the first such element is used, because of the break
                    // below.
                    if (reader.IsStartElement("CATALOG"))
                    {
                        catalogHeader = ParseCatalogHeader(reader);
                        if (catalogHeader != null)
                        {
                            // CatalogName comes from the file name without extension; for example,
                            // Pipes.xml gives Pipes.
                            catalogHeader.CatalogName = Path.GetFileNameWithoutExtension(file);
                        }
                        break;
                    }                    
                }
                return catalogHeader;
            }
        }

        private static CatalogHeader ParseCatalogHeader(System.Xml.XmlReader reader)
        {
            // Guards callers that are not positioned on a CATALOG node.
            if (reader.Name != "CATALOG")
                return null;

            var HeaderInfo = new CatalogHeader();

            bool advanced = false;
            // The loop ends on the next node named CATALOG, which is normally the closing tag.
            // When advanced is true, the previous case already consumed its element and left the
            // reader on the following node, so Read is skipped. The first pass always calls Read,
            // to move off the opening CATALOG tag.
            while ((advanced || reader.Read()) && reader.Name != "CATALOG")
            {
                advanced = true;
                switch (reader.Name)
                {
                    case "CAT_PK":
                        Guid guid;
                        // An invalid Guid discards the whole header; ReadCatalogFile then returns
                        // null and the callers skip the file.
                        if (!Guid.TryParse(reader.ReadElementContentAsString(), out guid))
                            return null;
                        HeaderInfo.CAT_PK = guid;
                        break;

                    case "CAT_Country":
                        // ReadElementContentAsString moves the reader past the element, so the
                        // loop condition does not Read again before handling the next node.
                        HeaderInfo.CAT_Country = reader.ReadElementContentAsString();
                        break;

                    case "CAT_Language":
                        HeaderInfo.CAT_Language = reader.ReadElementContentAsString();
                        break;

                    case "CAT_ObjectType":
                        HeaderInfo.CAT_ObjectType = reader.ReadElementContentAsString();
                        break;

                    case "CAT_BaseType":
                        HeaderInfo.CAT_BaseType = reader.ReadElementContentAsString();
                        break;

                    case "CAT_CustomType":
                        HeaderInfo.CAT_CustomType = reader.ReadElementContentAsString();
                        break;

                    case "CAT_Description":
                        HeaderInfo.CAT_Description = reader.ReadElementContentAsString();
                        break;

                    default:
                        // Nodes that are not handled are not consumed, so the next pass must call
                        // Read to move on.
                        advanced = false;
                        break;
                }
            }

            // Header fields whose elements are absent keep their defaults, null for the strings.
            return HeaderInfo;
        }
        
    }
}
