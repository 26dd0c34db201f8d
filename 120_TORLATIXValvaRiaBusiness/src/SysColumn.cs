using System;
using System.Linq;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper around a column definition of a system template (SYSCOL), the system
    /// counterpart of <see cref="UserColumn"/>.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class SysColumn : BaseObjects<SysColumn, SYSCOL>
    {
        /// <summary>A new unsaved column with no template or program view yet.</summary>
        public SysColumn(Guid? boundTableDir = null, string boundColumn = "Bound Column", string caption = "New Column")
            : base(true)
        {
            m_object = new SYSCOL[1];
            m_object[0] = new SYSCOL();
            m_object[0].COL_PK = Guid.NewGuid();
            m_object[0].COL_Bound_TableDir_REF = boundTableDir;
            m_object[0].COL_Bound_Column = boundColumn;
            m_object[0].COL_Caption = caption;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        public SysColumn(Guid template, Guid programView, Guid? boundTableDir = null, string boundColumn = "Bound Column", string caption = "New Column")
            : base(true)
        {
            m_object = new SYSCOL[1];
            m_object[0] = new SYSCOL();
            // The primary key must be set before CreateEntityKey, which builds the key from it.
            m_object[0].COL_PK = Guid.NewGuid();
            m_object[0].COL_Template_FK = template;
            m_object[0].COL_ProgView_FK = programView;
            m_object[0].COL_Bound_TableDir_REF = boundTableDir;
            m_object[0].COL_Bound_Column = boundColumn;
            m_object[0].COL_Caption = caption;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        public SysColumn()
        {
        }

        public SysColumn(SYSCOL obj)
            : base(obj)
        {
        }

        public SysColumn(SYSCOL[] obj)
            : base(obj)
        {
        }

        public SysColumn(Exception err)
            : base(err)
        {
        }

        public static SYSCOL[] SYSCOLS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>The first column bound to the table and column; either criterion is left out when it is empty.</summary>
        public static SYSCOL FindByBinding(WCSYSEntities ent, Guid? boundTableDir, string boundColumn)
        {
            return ent.SYSCOL.Where(x => (!boundTableDir.HasValue || x.COL_Bound_TableDir_REF == boundTableDir) && (string.IsNullOrEmpty(boundColumn) || x.COL_Bound_Column == boundColumn)).FirstOrDefault();
        }

        /// <summary>The column of a template's program view bound to the table and column.</summary>
        public static SYSCOL FindByTemplateAndProgViewAndBinding(WCSYSEntities ent, Guid template, Guid programView, Guid? boundTableDir, string boundColumn)
        {
            return ent.SYSCOL.Where(x => x.COL_Template_FK == template && x.COL_ProgView_FK == programView
                && (!boundTableDir.HasValue || x.COL_Bound_TableDir_REF == boundTableDir) && (string.IsNullOrEmpty(boundColumn) || x.COL_Bound_Column == boundColumn)).FirstOrDefault();
        }
    }
}
