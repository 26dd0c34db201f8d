/*
 * Carries the message parts of a failed response, along with validation messages grouped by key in
 * ModelState.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class ResponseFailedEventArgs : EventArgs
    {
        public string Message { get; set; }
        public string MessageDetail { get; set; }
        public string MessageContent { get; set; }
        public string Error_description { get; set; }
        public Dictionary<string, IEnumerable<string>> ModelState { get; set; }
    }
}
