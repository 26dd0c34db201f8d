/*
 * Root model for DANDAS version 2.5.2. It overrides the three group properties of
 * DanDasModelCommon with plain auto-properties, and the 2.5.2 parsing handler fills them with
 * 2.5.2 group instances.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.Entities
{
    public class DanDasModel252 : DanDasModelCommon
    {
        #region DanDasModelCommon Implementation

        public override TVInspektionGroupCommon TVInspektionLedningGroup { get; set; }
        public override TVInspektionGroupCommon TVInspektionStikGroup { get; set; }
        public override Broendrapport2010GroupCommon Broendrapport2010Group { get; set; }

        #endregion
    }
}
