/*
 * Numeric codes exchanged with the remote API.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class TylerEnums
    {
        /// <summary>
        /// HandleResponse lets only Ok (and values outside this list) through; ConnectionError is
        /// also raised locally for HTTP failures and a missing service URL.
        /// </summary>
        public enum StatusCodes
        {
            ConnectionError = -1,
            Ok = 0,
            Error = 1,
            Unauthorized = 2,
            InvalidCredentials = 3
        }

        /// <summary>
        /// WorkOrderUpdate holds one of these; a default WorkOrderStatus is 0, which matches no
        /// member here.
        /// </summary>
        public enum WorkOrderStatus
        {
            Rejected = 1,
            New = 2,
            Submitted = 3,
            Approved = 4,
            InProgress = 5,
            OnHold = 6,
            WorkComplete = 7,
            AccountingComplete = 8,
            Canceled = 9
        }
    }
}
