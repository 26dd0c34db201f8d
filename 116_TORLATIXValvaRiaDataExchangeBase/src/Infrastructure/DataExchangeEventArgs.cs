/*
 * Event data carrying an arbitrary payload and a flag handlers set to mark it handled.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public class DataExchangeEventArgs : EventArgs
    {
        public DataExchangeEventArgs()
        {
        }

        public bool IsHandled { get; set; }
        public object Data { get; set; }
    }
}
