using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.LOGIC.EFModelCreation;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// The open project's object creator (new sections, nodes, inspections, observations and jobs
    /// with the project's template and catalog defaults).
    /// </summary>
    public partial class WCProject
    {
        private ObjectCreator m_objectCreator;

        /// <summary>Creates the project's objects with their template and catalog defaults.</summary>
        public ObjectCreator ObjectCreator => m_objectCreator ?? (m_objectCreator = new ObjectCreator(new ObjectCreatrorWcProjectAdapter(this)));
    }
}
