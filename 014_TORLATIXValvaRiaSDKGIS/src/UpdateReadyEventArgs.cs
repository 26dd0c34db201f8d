/*
 * Event data carrying one DataPackage in a public writable field that the constructor sets.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;

namespace TORLATIX.ValvaRia.SDK.GIS
{
    public class UpdateReadyEventArgs : EventArgs
    {
        public DataPackage Package;
        public UpdateReadyEventArgs(DataPackage package)
        {
            Package = package;
        }
    }
}
