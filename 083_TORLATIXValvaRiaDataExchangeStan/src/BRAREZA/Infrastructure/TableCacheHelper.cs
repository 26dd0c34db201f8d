/*
 * Holds two fixed Guid keys, SECINSPPk and NODINSPPk, parsed once when the class is first used.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure
{
    public static class TableCacheHelper
    {
        public static readonly Guid SECINSPPk = Guid.Parse("9a02c9d3-d23d-4335-b0c9-745115b73d09");
        public static readonly Guid NODINSPPk = Guid.Parse("484d74ef-8253-441b-986d-482d227dc080");
    }
}
