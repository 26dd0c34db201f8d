/*
 * Event data carrying the deleted GIS objects; the constructor stores the caller's list reference,
 * and the property can be reassigned.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.SDK.GIS
{
    public class DeletedEntitiesEventArgs : EventArgs
    {
        public DeletedEntitiesEventArgs(List<IGisObject> deleted)
        {
            DeletedEntities = deleted;
        }
        public List<IGisObject> DeletedEntities { get; set; }
    }
}
