/*
 * Asset of a work order, filled from the $expand=asset option that the work order queries send;
 * CreateWorkOrderListItem copies AssetCode and AssetType from it.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class WorkOrderAsset
    {

        #region Asset Properties
        public int AssetId { get; set; }

        public string AssetCode { get; set; }

        public string AssetDescription { get; set; }

        public string AssetType { get; set; }

        public string AssetTypeDescription { get; set; }

        /// <summary>
        /// Nullable, so an asset without a length stays null.
        /// </summary>
        public decimal? Length { get; set; }
        #endregion

        #region worker order Properties
        public int WorkOrderId { get; set; }


        #endregion


    }
}
