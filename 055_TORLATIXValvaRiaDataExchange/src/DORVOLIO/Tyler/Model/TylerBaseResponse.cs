/*
 * Envelope that ExecuteODataQuery parses every OData reply into: HandleResponse throws for a
 * non-Ok Status, passing ErrorMessages as exception details, and otherwise Value is returned as
 * the typed payload.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class TylerBaseResponse<T>
    {

        public TylerEnums.StatusCodes Status { get; set; }

        public List<TylerBaseResponseMessage> ErrorMessages { get; set; }

        public List<TylerBaseResponseMessage> WarningMessages { get; set; }

        public List<TylerBaseResponseMessage> SuccessMessages { get; set; }

        public T Value { get; set; }
    }
}
