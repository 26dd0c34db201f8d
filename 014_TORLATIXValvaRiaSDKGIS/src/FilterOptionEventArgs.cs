/*
 * Event data that holds one FilterOptions value for its handlers.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using System;

namespace TORLATIX.ValvaRia.SDK.GIS
{
    public class FilterOptionEventArgs : EventArgs
    {
        public FilterOptions SelectedOption { get; set; }
    }
}
