using System;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper around a user defined field of the sections (SECUDF), the section
    /// counterpart of <see cref="NodeUdf"/>.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class SecUdf : BaseObjects<SecUdf, SECUDF>
    {
        public SecUdf()
        {
        }

        public SecUdf(SECUDF obj)
            : base(obj)
        {
        }

        public SecUdf(SECUDF[] obj)
            : base(obj)
        {
        }

        public SecUdf(Exception err)
            : base(err)
        {
        }

        /// <summary>A new unsaved field with its caption and data type.</summary>
        public SecUdf(string caption = "New User Defined Field", string dataType = "UKN")
            : this(caption, dataType, null, null)
        {
        }

        /// <summary>A new unsaved field of a table and user defined class.</summary>
        public SecUdf(string caption, string dataType, Guid? tdir, Guid? udc)
            : base(true)
        {
            m_object = new SECUDF[1];
            m_object[0] = new SECUDF { UDF_PK = Guid.NewGuid(), UDF_Caption = caption, UDF_DataType = dataType, UDF_TableDir_REF = tdir, UDF_Class_FK = udc };
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        public static SECUDF[] SECUDFS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>The first field with the caption; pending changes are looked at before the store, a deleted one is not found.</summary>
        public static SECUDF FindByCaption(WCUSEREntities ent, string caption)
        {
            return Find(ent, x => x.UDF_Caption == caption);
        }

        /// <summary>The first field of the class (any class when null) with the caption (any when empty).</summary>
        public static SECUDF FindByUserDefinedClassAndCaption(WCUSEREntities ent, Guid? udc, string caption)
        {
            return Find(ent, x => (udc == null || x.UDF_Class_FK == udc) && (string.IsNullOrEmpty(caption) || x.UDF_Caption == caption));
        }

        /// <summary>The field of the table and class with the caption; none for an empty caption.</summary>
        public static SECUDF FindByTableDirAndUserDefinedClassAndCaption(WCUSEREntities ent, Guid tdir, Guid? udc, string caption)
        {
            if (string.IsNullOrEmpty(caption)) return null;
            return Find(ent, x => x.UDF_TableDir_REF == tdir && x.UDF_Class_FK == udc && x.UDF_Caption == caption);
        }

        private static SECUDF Find(WCUSEREntities ent, System.Linq.Expressions.Expression<Func<SECUDF, bool>> match)
        {
            var test = match.Compile();
            foreach (var o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
                         .Where(o => o.Entity is SECUDF && test((SECUDF)o.Entity)))
                return o.State == EntityState.Deleted ? null : (SECUDF)o.Entity;
            return ent.SECUDF.FirstOrDefault(match);
        }
    }
}
