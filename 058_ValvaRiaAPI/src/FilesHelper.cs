/*
 * Works out which ValvaRia XML format a file or web resource holds by reading its whole text and
 * looking at its root element. Both GetFileType overloads get the full content and hand it to
 * GetFromFullContent. For a local path the content comes through a read-only FileStream, and for
 * an absolute non-file URI it comes from an HTTP GET. Text without an "<?xml" declaration is
 * Unknown. Otherwise an XmlTextReader moves to the first element and maps its local name to a file
 * type. A "wcconfig" root is scanned further by EvaluateWCConfig, and root names that match no
 * case stay Unknown.
 */
using System.Net.Http;
using System.Text;
using System.Xml;
using ValvaRia.API.Shared.Enums;

namespace ValvaRia.API
{
    internal class FilesHelper
    {
        /// <summary>
        /// Opening the FileStream with FileMode.Open throws if the path does not exist, so a
        /// missing file ends in an exception rather than in Unknown.
        /// </summary>
        internal static ValvaRiaFileTypes GetFileType(string localFile)
        {
            ValvaRiaFileTypes fileType = ValvaRiaFileTypes.Unknown;
            using (var fileReadStream = GetFileReadStream(localFile))
            { 
                // StreamReader decodes with a byte order mark when one is present and with UTF-8
                // otherwise, and the whole text is read before it is classified.
                using (var readStream = new StreamReader(fileReadStream))
                {
                    fileType = GetFromFullContent(readStream.ReadToEnd());
                    readStream.Close();
                }
                fileReadStream.Close();
            }

            return fileType;
        }

        /// <summary>
        /// Only absolute URIs are handled. A relative URI matches neither branch and returns
        /// Unknown. In the HTTP branch the download is awaited synchronously through Result, and
        /// any exception, network errors included, leaves the type Unknown.
        /// </summary>
        internal static ValvaRiaFileTypes GetFileType(Uri uri)
        {
            ValvaRiaFileTypes fileType = ValvaRiaFileTypes.Unknown;

            // HTTP(s) path to files
            if (uri.IsAbsoluteUri && !uri.IsFile)
            {
                using (var client = new HttpClient())
                {
                    try
                    {
                        fileType = GetFromFullContent(client.GetStringAsync(uri).Result);
                    }
                    catch { }
                }
            }
            // local HD path to files
            else if (uri.IsAbsoluteUri && uri.IsFile)
            {
                using (var fileReadStream = GetFileReadStream(uri))
                {
                    using (var readStream = new StreamReader(fileReadStream))
                    {
                        fileType = GetFromFullContent(readStream.ReadToEnd());
                        readStream.Close();
                    }
                    fileReadStream.Close();
                }
            }
            return fileType;
        }

        private static ValvaRiaFileTypes GetFromFullContent(string fullContent)
        {
            // This is a plain substring test, so the declaration may appear anywhere in the text.
            // A document with a matching root but no declaration is still reported as Unknown.
            if (fullContent.Contains("<?xml"))
            {
                return GetXmlFileType(fullContent);
            }
            return ValvaRiaFileTypes.Unknown;
        }

        /// <summary>
        /// The text is parsed from the string itself, so a declaration naming any encoding
        /// does not have to match a byte encoding.
        /// </summary>
        private static ValvaRiaFileTypes GetXmlFileType(string xmlContent)
        {
            ValvaRiaFileTypes result = ValvaRiaFileTypes.Unknown;
            using (var stringReader = new StringReader(xmlContent))
            {
                using (var reader = new XmlTextReader(stringReader))
                {
                    // With no resolver, the reader fetches no external DTDs or entities while it
                    // looks for the root.
                    reader.XmlResolver = null;
                    //<Template ModelVersion=""1.0.0""/>
                    //<WCCat ModelVersion=""1.0.3"">
                    //<Catalog ModelVersion=""1.0.3"">
                    //<wcconfig fileversion="2.6.0.1">
                    //<schema id="WCCat">
                    do
                    {
                    } while (!reader.EOF && reader.MoveToContent() != XmlNodeType.Element);

                    // found root element
                    if (reader.EOF is false)
                    {
                        // Names are compared case-sensitively. For example, a root of <Catalog
                        // ModelVersion="1.0.3"> gives SekCatalogXml while <WCCat> gives
                        // CatalogXml, and <catalog> gives Unknown.
                        switch (reader.LocalName)
                        {
                            case "Template":
                                result = ValvaRiaFileTypes.TemplateXml;
                                break;
                            case "WCCat":
                                result = ValvaRiaFileTypes.CatalogXml;
                                break;
                            case "Catalog":
                                result = ValvaRiaFileTypes.SekCatalogXml;
                                break;
                            case "wcconfig":
                                result = EvaluateWCConfig(reader);
                                break;
                            case "schema":
                                // A schema root counts only when its id attribute is exactly
                                // "WCCat". Other schema roots stay Unknown.
                                if (reader.GetAttribute("id") == "WCCat")
                                {
                                    result = ValvaRiaFileTypes.SchemaXml;
                                }
                                break;
                        }
                    }
                    reader.Close();
                }
                stringReader.Close();
            }

            return result;
        }

        /// <summary>
        /// Reads on from the root through the rest of the document and returns OSDConfigXml at the
        /// first node whose name is one of the six listed. If none appears before EOF, the result
        /// is Unknown.
        /// </summary>
        private static ValvaRiaFileTypes EvaluateWCConfig(XmlTextReader reader)
        {
            var fileType = ValvaRiaFileTypes.Unknown;
            while (!reader.EOF)
            {
                // Right after Read the reader is on a node, not an attribute, so MoveToElement
                // returns false and the name check runs for every node that Read reaches.
                if (reader.Read() && !reader.MoveToElement())
                {
                    switch (reader.LocalName)
                    {
                        case "ObjectdataSEC":
                        case "ObjectdataLAT":
                        case "ObjectdataNOD":
                        case "ProjectbarSEC":
                        case "ProjectbarLAT":
                        case "ProjectbarNOD":
                            fileType = ValvaRiaFileTypes.OSDConfigXml;
                            break;
                    }
                    if (fileType != ValvaRiaFileTypes.Unknown) break;
                }
            }
            return fileType;
        }

        /// <summary>
        /// For a non-file URI this returns an empty stream, whose empty text classifies as Unknown.
        /// </summary>
        private static Stream GetFileReadStream(Uri uri)
        {
            if (uri.IsFile)
                return new FileStream(uri.LocalPath, FileMode.Open, FileAccess.Read);
            
            return new MemoryStream();
        }

        /// <summary>
        /// A relative path is resolved against the process's current directory.
        /// </summary>
        private static Stream GetFileReadStream(string localFile)
        {
            return new FileStream(localFile, FileMode.Open, FileAccess.Read);
        }
    }
}
