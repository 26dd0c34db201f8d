/*
 * One entry of the envelope's error, warning or success lists; error lists become
 * TylerServiceException.Details. InnerMessage nests another entry, so a chain is walked until it
 * is null.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class TylerBaseResponseMessage
    {
        public string Field { get; set; }

        public int MessageType { get; set; }

        public int Code { get; set; }

        public string Service { get; set; }

        public string Name { get; set; }

        public string DebugDetails { get; set; }

        public string DisplayText { get; set; }

        public TylerBaseResponseMessage InnerMessage { get; set; }
    }
}
