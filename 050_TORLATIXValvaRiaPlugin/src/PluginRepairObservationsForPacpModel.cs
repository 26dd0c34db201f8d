using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Plugin model to remove empty info periods for PACP,WRc and AGL templates.
    /// </summary>
    public class PluginRepairObservationsForPacpModel : BasePluginModel
    {
        /// <summary>
        /// Gets or sets the user database.
        /// </summary>
        public UserDatabase CurrentUserDatabase
        {
            // The only data this model carries, and it is null until the caller sets it.
            get;
            set;
        }
    }
}
