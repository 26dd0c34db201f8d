/*
 * Holds an imported file reference with its key, type, name and path, and links it to an Interlis
 * object through a TargetName of the form "KEK:tid:objid".
 */
using System;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Infrastructure
{
    internal class FileProxy
    {
        public Guid Pk { get; set;}

        public string FileType { get; set; }

        public string FileName { get; set; }

        public string FilePath { get; set; }

        public string InterlisTID { get; set; }

        public string InterlisOBJID { get; set; }

        public string TargetName
        {
            get
            {
                // Null unless both parts are set; "12" and "AB" give "KEK:12:AB".
                if (String.IsNullOrEmpty(this.InterlisTID) || String.IsNullOrEmpty(this.InterlisOBJID))
                {
                    return null;
                }
                return String.Format("KEK:{0}:{1}", this.InterlisTID, this.InterlisOBJID);
            }
            set
            {
                // Text without the "KEK:" prefix clears both ids. With the prefix, exactly three
                // colon-separated parts are required, so "KEK:12:AB" sets TID "12" and OBJID "AB",
                // while "KEK:12" leaves the previous ids untouched.
                if (String.IsNullOrEmpty(value) || ! value.StartsWith("KEK:"))
                {
                    InterlisTID = null;
                    InterlisOBJID = null;
                    return;
                }
                var split = value.Split(':');
                if (split.Length == 3)
                {
                    this.InterlisTID = split[1];
                    this.InterlisOBJID = split[2];
                }
            }
        }
    }
}
