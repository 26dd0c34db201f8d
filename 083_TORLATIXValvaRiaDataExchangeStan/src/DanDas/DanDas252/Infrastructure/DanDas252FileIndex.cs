using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.Infrastructure
{
    /// <summary>
    /// The files found under a DanDas 2.5.2 import folder, as DanDas252FileIndexHandler sorts them:
    /// the node and pipe group XML files, the PDF documents and every other file by its lower-case
    /// name.
    /// </summary>
    public class DanDas252FileIndex
    {
        public string RootDirectory { get; set; }
        public List<string> KnudeGroupXmlFiles { get; } = new List<string>();
        public List<string> LedningGroupXmlFiles { get; } = new List<string>();
        public List<string> PdfFiles { get; } = new List<string>();
        public Dictionary<string, string> MediaFilesByName { get; } = new Dictionary<string, string>();
    }
}
