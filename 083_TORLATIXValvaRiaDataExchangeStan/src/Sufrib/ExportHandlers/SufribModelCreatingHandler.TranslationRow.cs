/*
 * Holds one translation row, private to SufribModelCreatingHandler. The row maps an OpCodeMain and
 * OpCodeChar1 pair to an integer Class and four optional EN strings, and the row's flags tell
 * which of those strings are present.
 */
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.IO.Compression;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Models;
using TORLATIX.ValvaRia.Database;
using System.Data.SqlTypes;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ExportHandlers
{
    public partial class SufribModelCreatingHandler : ModelCreatingHandler
    {
        private class NEN3399_EN13508_ObsTranslation
        {
            public string OpCodeMain { get; set; }
            public string OpCodeChar1 { get; set; }
            /// <summary>
            /// Class is a non-nullable int, so it defaults to 0 when a row does not set it.
            /// </summary>
            public int Class { get; set; }
            public string ENChar1 { get; set; }
            public string ENChar2 { get; set; }
            public string ENQuant1 { get; set; }
            public string ENQuant2 { get; set; }

            /// <summary>
            /// Each Set flag is true when its string is non-null, so an empty string still counts
            /// as set. Only null means the value is absent.
            /// </summary>
            public bool SetChar1 { get { return ENChar1 != null; } }
            public bool SetChar2 { get { return ENChar2 != null; } }
            public bool SetQuant1 { get { return ENQuant1 != null; } }
            public bool SetQuant2 { get { return ENQuant2 != null; } }
        }
    }
}
