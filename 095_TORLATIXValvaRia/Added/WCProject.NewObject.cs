using System;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia
{
    public partial class WCProject
    {
        /// <summary>
        /// A new object of the type with the project's defaults, made by the object creator: a
        /// section (or lateral), an inspection of the parent section or node, an observation of
        /// the parent inspection, else an object of the type on its own, which is added to the project's database, or to
        /// its meta database for the meta model's objects (participants ...): its callers save it with the database's
        /// commit (the lists' save, the meta editor's paste, the work order positions).
        /// </summary>
        public EntityObject NewObject(Type type, EntityObject parent = null, bool lateral = false)
        {
            if (type == typeof(SECTION))
                return ObjectCreator.NewSection(lateral);
            if (type == typeof(SECINSP) && parent is SECTION section)
                return ObjectCreator.NewInspection(section);
            if (type == typeof(NODINSP) && parent is NODE node)
                return ObjectCreator.NewInspection(node);
            if ((type == typeof(SECOBS) || type == typeof(NODOBS)) && (parent is SECINSP || parent is NODINSP))
                return ObjectCreator.NewObservation(parent);
            EntityObject created = ObjectCreator.New(type);
            if (m_UserDatabase.Insert(created) == null)
                MetaDatabase?.Insert(created);
            return created;
        }
    }
}
