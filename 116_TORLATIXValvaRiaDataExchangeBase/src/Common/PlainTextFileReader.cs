/*
 * Reads a whole text file as lines, or opens a reader on it. Both members are virtual, so a
 * subclass can replace the file access.
 */
using System.IO;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public class PlainTextFileReader
    {
        public virtual string[] ReadLines(string path, Encoding encoding)
        {
            return File.ReadAllLines(path, encoding);
        }

        public virtual StreamReader GetStream(string path, Encoding encoding)
        {
            return new StreamReader(path, encoding);
        }
    }
}
