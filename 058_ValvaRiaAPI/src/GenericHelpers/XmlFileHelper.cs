using System.Text;

namespace ValvaRia.API.GenericHelpers
{
    internal class XmlFileHelper
    {
        /// <summary>
        /// Reads an XML file from its start up to the end of the last of the given end tags
        /// found, so a large file's header can be read without loading its body.
        /// </summary>
        internal static string GetXmlHeaders(string xmlFile, params string[] endTags)
        {
            var text = new StringBuilder();
            var pending = endTags.ToList();
            var end = 0;
            using (var reader = new StreamReader(xmlFile))
            {
                var buffer = new char[4096];
                int read;
                while (pending.Count > 0 && (read = reader.Read(buffer, 0, buffer.Length)) > 0)
                {
                    text.Append(buffer, 0, read);
                    var content = text.ToString();
                    foreach (var tag in pending.ToArray())
                    {
                        var index = content.IndexOf(tag);
                        if (index >= 0)
                        {
                            end = Math.Max(end, index + tag.Length);
                            pending.Remove(tag);
                        }
                    }
                }
            }
            return text.ToString(0, end);
        }
    }
}
