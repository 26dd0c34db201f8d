/*
 * Event payload wrapping a single Error model for error event subscribers.
 */
using TORLATIX.ValvaRia.AI.SDK.Models;
using System;

namespace TORLATIX.ValvaRia.AI.SDK.Events
{
    public class ErrorEventArgs : EventArgs
    {
        public Error Error { get; set; }
    }
}
