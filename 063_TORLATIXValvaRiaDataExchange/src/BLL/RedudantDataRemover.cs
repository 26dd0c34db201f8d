/*
 * Strips elements from the import's temporary XML file for one known source. GetStandardType picks
 * MiraculixMiniCam only from the file's name prefix and schema type. RemoveDataFromTempFile acts
 * only on that type. DeleteElementsWithPrefix then rewrites the file without any element whose
 * name starts with minicam.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.Core;
using System.Xml.XPath;
using System.Xml;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    public class RedudantDataRemover
    {
        private readonly FileName m_fileName;
        private const string MIRACULIX = "Miraculix";
        private const string MIRACULIX_MINI_CAM = "minicam";

        public RedudantDataRemover(FileName fileName)
        {
            m_fileName = fileName;
        }

        public void Remove()
        {
            RemoveDataFromTempFile(GetStandardType());
        }

        private RedudantDataRemoverStandardType GetStandardType()
        {
            // Both tests are case-sensitive: the prefix must equal "minicam" exactly and the
            // schema type must contain "Miraculix". Anything else is Unknown and leaves the file
            // as it is.
            if (!string.IsNullOrWhiteSpace(m_fileName.CnamePrefix)
                && m_fileName.CnamePrefix.Equals(MIRACULIX_MINI_CAM)
                && m_fileName.SchemaType.Contains(MIRACULIX))
                return RedudantDataRemoverStandardType.MiraculixMiniCam;
            return RedudantDataRemoverStandardType.Unknown;
        }

        private void RemoveDataFromTempFile(RedudantDataRemoverStandardType standardType)
        {
            if (standardType == RedudantDataRemoverStandardType.MiraculixMiniCam)
                RemoveFromMiraculixMiniCam();
        }

        private void RemoveFromMiraculixMiniCam()
        {
            RedudantDataRemover.DeleteElementsWithPrefix(m_fileName.TmpDataFilename, MIRACULIX_MINI_CAM);
        }

        public static void DeleteElementsWithPrefix(string filename, string elementNamePrefix)
        {
            var document = new XmlDocument();
            document.PreserveWhitespace = false;
            document.Load(filename);

            var xmlElems = document.SelectNodes("//*");
            if (xmlElems != null)
            {
                for (var i = 0; i < xmlElems.Count; i++)
                {
                    // The element name is lowercased before the comparison, so the given prefix
                    // matches only if it is lowercase itself. The name includes any namespace
                    // prefix. Removing an element also removes everything inside it.
                    if (xmlElems[i].Name.ToLowerInvariant().StartsWith(elementNamePrefix))
                    {
                        var parent = xmlElems[i].ParentNode;
                        if (parent != null)
                        {
                            parent.RemoveChild(xmlElems[i]);
                        }
                    }
                }
            }

            var writerSettings = new XmlWriterSettings();
            writerSettings.Indent = true;
            // The source file is overwritten in place, now indented.
            using (var writer = System.Xml.XmlWriter.Create(filename, writerSettings))
            {
                document.Save(writer);
            }
        }
    }
}
