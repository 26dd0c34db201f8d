/*
 * Describes a picture to upload: file name, code, meta class, origin, the parameters found and
 * storage details.
 */
using TORLATIX.ValvaRia.AI.SDK.Models;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.AI.SDK.Context
{
    public class UploadPictureContext
    {
        public UploadPictureContext() { }

        public class Origin
        {
            public string App { get; set; }
            public string License { get; set; }
         
        }

        public string FileName { get; set; }
        public string Code { get; set; }
        public string MetaClass { get; set; }
        public Origin Source { get; set; }
        /// <summary>
        /// Stamped once in local time when the object is constructed; the private setter keeps
        /// callers from changing it.
        /// </summary>
        public DateTime CreationTime { get; private set; } = DateTime.Now;

        public List<ExportParameter> FoundParameters { get; set; } = new List<ExportParameter>();

        public bool DeleteImageAfterUpload { get; set; } = true;

        /// <summary>
        /// Starts at 0 until a size is assigned.
        /// </summary>
        public long SpaceUsed { get; set; } = 0;
    }
}
