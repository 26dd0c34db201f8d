/*
 * Writes validation output as XML comments. One method adds a comment after the document's last
 * node that lists the context's errors or says OK. The other appends an MD5 checksum of a
 * comment's XML text to a file as a further comment.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public static class ValidationHelper
    {
        public static void AddChecksum(XComment validationResult, string path)
        {
            var settings = new XmlWriterSettings()
            {
                OmitXmlDeclaration = true
            };

            string checksum;
            using (MD5 md5 = MD5.Create())
            {
                using (var stream = new MemoryStream())
                {
                    using (XmlWriter xw = XmlWriter.Create(stream, settings))
                    {
                        validationResult.WriteTo(xw);
                    }
                    // The XmlWriter is disposed before this point so its output is flushed into
                    // the stream. The stream is then rewound so the hash covers it from the start.
                    stream.Position = 0;
                    // The digest becomes uppercase hex without separators: 32 characters for MD5's
                    // 16 bytes.
                    checksum = System.BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
                }
            }

            using (var outFile = new FileStreamProvider().Open(path, FileMode.Append, FileAccess.Write, FileShare.Read, Encoding.GetEncoding("iso-8859-1")))
            {
                outFile.Write(new XComment(checksum).ToString());
            }
        }

        public static void AddValidationResults(XDocument doc, DataExchangeContext context)
        {
            var sb = new StringBuilder();

            if (context.AreErrors)
            {
                sb.Append(" VALIDATION ERRORS \n");

                context.GetErrorList().ToList().ForEach((error) =>
                {
                    sb.Append(error + "\n");
                });
            }
            else
            {
                sb.Append(" VALIDATION OK ");
            }

            // The comment goes after LastNode, so the document must already contain a node.
            doc.LastNode.AddAfterSelf(new XComment(sb.ToString()));
        }
    }
}
