/*
 * Holds a file's key, type, name and path plus two Interlis identifiers, which TargetName packs
 * into one "KEK:tid:objid" string and unpacks again; it yields null unless both are set.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Infrastructure
{
    class FileProxy
    {        
        public Guid Pk { get; set; }
        public string FileType { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string InterlisTID { get; set; }
        public string InterlisOBJID { get; set; }
        public string TargetName
        {
            get
            {
                if (string.IsNullOrEmpty(InterlisTID) || string.IsNullOrEmpty(InterlisOBJID))
                    return null;
                return $"KEK:{InterlisTID}:{InterlisOBJID}";
            }
            set
            {
                // A null, empty or non-"KEK:" value clears both identifiers. "KEK:7:42" splits
                // into three parts and sets them. Any other part count, such as "KEK:a:b:c",
                // leaves both unchanged.
                if (string.IsNullOrEmpty(value) || !value.StartsWith("KEK:"))
                {
                    InterlisTID = null;
                    InterlisOBJID = null;
                    return;
                }

                var values = value.Split(new[] { ':' });
                if(values.Length == 3)
                {
                    InterlisTID = values[1];
                    InterlisOBJID = values[2];
                }
            }
        }
    }
}
