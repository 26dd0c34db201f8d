using System;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;

namespace TORLATIX.App.ValvaRia.MetaDB.Report
{
    public class MetaDbPrintSettings : PrintSettings
    {

        /// <summary>
        /// The base receives an empty Guid and no databases.
        /// </summary>
        public MetaDbPrintSettings()
            : base(Guid.Empty, null, null, null, null)
        {
        }
    }
}
