using System.Linq;

namespace TORLATIX.ValvaRia
{
    public partial class WCProject
    {
        /// <summary>
        /// A project in line mode ("Strang"): some section or node has both an asset number and a
        /// group, and objects are then named and matched by group and asset number.
        /// </summary>
        public bool IsStrang
        {
            get
            {
                if (m_UserDatabase == null)
                    return false;
                var context = m_UserDatabase.Entity;
                return context.SECTION.Any(x => x.OBJ_AssetNumber != null && x.OBJ_Group != null)
                    || context.NODE.Any(x => x.OBJ_AssetNumber != null && x.OBJ_Group != null);
            }
        }

        /// <summary>Some section or node of the project belongs to a group.</summary>
        public bool HasGroup
        {
            get
            {
                if (m_UserDatabase == null)
                    return false;
                var context = m_UserDatabase.Entity;
                return context.SECTION.Any(x => x.OBJ_Group != null) || context.NODE.Any(x => x.OBJ_Group != null);
            }
        }
    }
}
