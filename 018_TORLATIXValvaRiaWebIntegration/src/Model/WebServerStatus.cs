/*
 * Holds the server time and platform name that the web server reports.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    internal class WebServerStatus
    {
        public DateTime DateTime { get; set; }
        public string Platform { get; set; }
    }
}
