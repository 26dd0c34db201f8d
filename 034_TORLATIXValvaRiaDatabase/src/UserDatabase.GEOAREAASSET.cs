/*
 * Wraps a GEOAREAASSET entity in a GeoAreaAsset business object for UserDatabase. The wrapper's
 * ObjectState, or the caught exception, goes into CurrentState before DetectError runs. This
 * wrapping is the only operation offered here, so the entity must already be loaded.
 */
using TORLATIX;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase
    {
        public TORLATIX.ValvaRia.Business.GeoAreaAsset NewGeoAreaAsset(GEOAREAASSET obj)
        {
            GeoAreaAsset i = null;
            try
            {
                i = new GeoAreaAsset(obj);
                CurrentState = i.ObjectState;
                // Callbacks are attached only when the constructor succeeds. On an exception, i
                // stays null and is returned as null.
                InstallCallBacks(i);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewGeoAreaAsset()", obj);
            return i;
        }
        /// <summary>
        /// Actually this Create methode is cast a GEOAREAASSET entity into a GeoAreaAsset business object
        /// </summary>
        public TORLATIX.ValvaRia.Business.GeoAreaAsset Cast(GEOAREAASSET obj)
        {
            return NewGeoAreaAsset(obj);
        }
    }
}
