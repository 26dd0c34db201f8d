/*
 * Holds the lookups that the importer fills and the provider reads: observation codes keyed by
 * integer code ID, and jobs keyed by project ID text.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.BLL.Pipelogix
{
    public class ImportObjects
    {
        public Dictionary<Int32, ObservationCode> ObsCodes = new Dictionary<Int32, ObservationCode>();
        public Dictionary<String, JOB> Jobs = new Dictionary<string, JOB>();
    }

    public class ObservationCode
    {
        public String Code { get; set; }
        public String Description { get; set; }

    }
}
