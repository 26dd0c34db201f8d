/*
 * Wraps USRCOL entity rows, the column definitions, in the BaseObjects container, and links each
 * column to its template, program view, CatPro and table dir records. Get methods resolve those
 * links through the shared OnFindCallBack, which takes a type and a key. List methods read value
 * lists through OnSelectCallBack, so both callbacks must be assigned before those methods return
 * anything. The two Find methods first scan entities already tracked by the context, so
 * uncommitted additions and deletions take priority. Only after that do they query the store,
 * through a LINQ query or through USRCOLS with a criteria string.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;

using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable()]
    [DataContractAttribute()]
    [DefaultPropertyAttribute("Name")]
    public sealed class UserColumn : BaseObjects<UserColumn, USRCOL>
    {
        #region Constants

        #region Column Names

        /// <summary>
        /// Each constant is an entity property name as text, used to build criteria strings, sort
        /// strings and field lookups.
        /// </summary>
        public const string COL_PK = "COL_PK";
        public const string COL_TEMPLATE_FK = "COL_Template_FK";
        public const string COL_PROGVIEW_FK = "COL_ProgView_FK";
        public const string COL_COLUMN_REF = "COL_Column_REF";
        public const string COL_BASEDON_REF = "COL_BasedOn_REF";
        public const string COL_BOUND_TABLEDIR_REF = "COL_Bound_TableDir_REF";
        public const string COL_BOUND_COLUMN = "COL_Bound_Column";
        public const string COL_CAPTION = "COL_Caption";
        public const string COL_TOOLTIP = "COL_ToolTip";
        public const string COL_SUBVIEWORFIELD = "COL_SubViewOrField";
        public const string COL_VIRTUALEXPRESSION = "COL_VirtualExpression";
        public const string COL_MAPPING_ID = "COL_Mapping_ID";
        public const string COL_EXPORT_ID = "COL_Export_ID";
        public const string COL_CATEGORY = "COL_Category";
        public const string COL_GROUPLEVEL = "COL_GroupLevel";
        public const string COL_ACCESSLEVEL = "COL_AccessLevel";
        public const string COL_DATATYPE = "COL_DataType";
        public const string COL_LENGTH = "COL_Length";
        public const string COL_MINLENGTH = "COL_MinLength";
        public const string COL_TEXTRANGE = "COL_TextRange";
        public const string COL_RANGEFROM = "COL_RangeFrom";
        public const string COL_RANGETO = "COL_RangeTo";
        public const string COL_STEPS = "COL_Steps";
        public const string COL_PRECISION = "COL_Precision";
        public const string COL_UNIT = "COL_Unit";
        public const string COL_MULTIPLIER = "COL_Multiplier";
        public const string COL_STATEBITS = "COL_StateBits";
        public const string COL_VISIBLE = "COL_Visible";
        public const string COL_READONLY = "COL_ReadOnly";
        public const string COL_MANDATORY = "COL_Mandatory";
        public const string COL_VIRTUAL = "COL_Virtual";
        public const string COL_VALUETRANSFER = "COL_ValueTransfer";
        public const string COL_TRANSFERTO = "COL_TransferTo";
        public const string COL_HASEXTENDED = "COL_HasExtended";
        public const string COL_DEFAULT = "COL_Default";
        public const string COL_INPUTFMT = "COL_InputFmt";
        public const string COL_DISPLAYFMT = "COL_DisplayFmt";
        public const string COL_PASSWORDCHAR = "COL_PasswordChar";
        public const string COL_EVALOBJSYMBOL = "COL_EvalObjSymbol";
        public const string COL_EVALOBJCOLOR = "COL_EvalObjColor";
        public const string COL_DATASOURCETYPE = "COL_DataSourceType";
        public const string COL_DATASOURCE = "COL_DataSource";
        public const string COL_DATASOURCEDISPLAY = "COL_DataSourceDisplay";
        public const string COL_DATASOURCEFIELD = "COL_DataSourceField";
        public const string COL_DATASOURCEFILTER = "COL_DataSourceFilter";
        public const string COL_DATASOURCESORTFIELD = "COL_DataSourceSortField";
        public const string COL_DATASOURCEVARIANT = "COL_DataSourceVariant";
        public const string COL_IMPORTMAP = "COL_ImportMap";
        public const string COL_EXPORTMAP = "COL_ExportMap";
        public const string COL_TABINDEX = "COL_TabIndex";
        public const string COL_ROWINDEX = "COL_RowIndex";
        public const string COL_COLINDEX = "COL_ColIndex";
        public const string COL_CONTROLTYPE = "COL_ControlType";
        public const string COL_CONTROLINITVALUE1 = "COL_ControlInitValue1";
        public const string COL_CONTROLINITVALUE2 = "COL_ControlInitValue2";
        public const string COL_CONTROLINITVALUE3 = "COL_ControlInitValue3";
        public const string COL_TEXTALIGN = "COL_TextAlign";
        public const string COL_LEFT = "COL_Left";
        public const string COL_TOP = "COL_Top";
        public const string COL_WIDTH = "COL_Width";
        public const string COL_HEIGHT = "COL_Height";
        public const string COL_FONT1 = "COL_Font1";
        public const string COL_FONT2 = "COL_Font2";
        public const string COL_FONT3 = "COL_Font3";
        public const string COL_FORECOLOR = "COL_ForeColor";
        public const string COL_BACKCOLOR = "COL_BackColor";
        public const string COL_CONDITION = "COL_Condition";
        public const string COL_COLORCONDITION = "COL_ColorCondition";
        public const string COL_MODIFIED = "COL_Modified";
        public const string COL_SORTORDER = "COL_SortOrder";
        public const string COL_SYSDATA = "COL_SysData";
        public const string COL_DELETED = "COL_Deleted";
        public const string COL_TIMESTAMP = "COL_TimeStamp";
        public const string V_COL_HASVALUELIST = "V_COL_HasValueList";
        public const string V_COL_PROGVIEWTYPE = "V_COL_ProgViewType";
        public const string V_COL_SOURCE = "V_COL_Source";
        public const string V_COL_ISSTANDALONE = "V_COL_IsStandalone";

        #endregion

        #region SortOrder-By Strings

        public static class SortOrderBy
        {
            /// <summary>
            /// All three values carry the T0 alias, the same alias used by the criteria built in
            /// FindByTemplateAndProgViewAndBinding, so any of them can be passed as orderBy to
            /// USRCOLS.
            /// </summary>
            public const string Default = "T0.COL_SortOrder";
            public const string Column = "T0.COL_Bound_Column";
            public const string Caption = "T0.COL_Caption";
        }

        #endregion

        #endregion

        #region Constructors

        #region (Public) UserColumn()

        public UserColumn
        (
            Guid? boundTableDir = null,
            string boundColumn = "Bound Column",
            string caption = "New Column"
        )
            : base(true)
        {
            // Creates a detached column with a fresh key, an optional table dir link and
            // placeholder binding and caption text. The template and program view links are left
            // unassigned. CreateEntityKey runs only after COL_PK is set.
            m_object = new USRCOL[1];
            m_object[0] = new USRCOL();
            m_object[0].COL_PK = Guid.NewGuid();
            m_object[0].COL_Bound_TableDir_REF = boundTableDir;
            m_object[0].COL_Bound_Column = boundColumn;
            m_object[0].COL_Caption = caption;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region (Public) UserColumn(Template)

        public UserColumn
        (
            Guid template,
            Guid programView,
            Guid? boundTableDir = null,
            string boundColumn = "Bound Column",
            string caption = "New Column"
        )
            : base(true)
        {
            // Same steps as the binding-only constructor, but the template and program view links
            // are set before the entity key is created.
            m_object = new USRCOL[1];
            m_object[0] = new USRCOL();
            m_object[0].COL_PK = Guid.NewGuid();
            m_object[0].COL_Template_FK = template;
            m_object[0].COL_ProgView_FK = programView;
            m_object[0].COL_Bound_TableDir_REF = boundTableDir;
            m_object[0].COL_Bound_Column = boundColumn;
            m_object[0].COL_Caption = caption;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region (Public) UserColumn(Empty)

        /// <summary>
        /// C# overload resolution picks this constructor for plain new UserColumn(), not the
        /// all-optional one. No record, key or placeholder text is created unless an argument is
        /// passed.
        /// </summary>
        public UserColumn()
        {
        }

        #endregion

        #region (Public) UserColumn(Object)

        public UserColumn(USRCOL obj)
            : base(obj)
        {
        }

        #endregion

        #region (Public) UserColumn(Objects)

        public UserColumn(USRCOL[] obj)
            : base(obj)
        {
        }

        #endregion

        #region (Public) UserColumn(Exception)

        public UserColumn(Exception err)
            : base(err)
        {
        }

        #endregion

        #endregion

        #region Methods

        #region (Public) FindByBinding

        /// <summary>
        /// A null boundTableDir or an empty boundColumn acts as a wildcard, and the column name is
        /// compared without regard to case. For example, a null table dir with "price" matches a
        /// column bound as "Price" in any table dir.
        /// </summary>
        public static USRCOL FindByBinding
        (
            WCUSEREntities ent,
            Guid? boundTableDir,
            string boundColumn
        )
        {
            USRCOL r;

            // Only Added and Deleted entries are scanned here, so edits held in Modified entries
            // are not checked. The first tracked match decides the result: if it is a pending
            // deletion, the method returns null without looking at later entries or querying the
            // store.
            foreach (ObjectStateEntry change in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(x => x.Entity.GetType().Equals(typeof(USRCOL))))
            {
                r = (USRCOL) change.Entity;

                if ((!boundTableDir.HasValue || r.COL_Bound_TableDir_REF == boundTableDir) && (string.IsNullOrEmpty(boundColumn) || boundColumn.Equals(r.COL_Bound_Column, StringComparison.OrdinalIgnoreCase)))
                {
                    return change.State == EntityState.Deleted ? null : r;
                }
            }

            // Runs only when no tracked entry matched. It applies the same wildcard rules as a
            // LINQ query against the store and returns the first row or null.
            return ent.USRCOL.Where(x => (!boundTableDir.HasValue || x.COL_Bound_TableDir_REF == boundTableDir) && (string.IsNullOrEmpty(boundColumn) || boundColumn.Equals(x.COL_Bound_Column, StringComparison.OrdinalIgnoreCase))).FirstOrDefault();
        }

        #endregion

        #region (Public) FindByTemplateAndProgViewAndBinding

        public static USRCOL FindByTemplateAndProgViewAndBinding
        (
            WCUSEREntities ent,
            Guid template,
            Guid programView,            
            Guid? boundTableDir,
            string boundColumn
        )
        {
            #region Check tracked entities first

            // Unlike FindByBinding, this scans every tracked state except Detached, so in-memory
            // edits win over stored values. A match that is marked Deleted yields null straight
            // away.
            foreach (ObjectStateEntry change in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(x => x.Entity.GetType().Equals(typeof(USRCOL))))
            {
                USRCOL r = (USRCOL) change.Entity;

                // The template and program view must match exactly. A null table dir or an empty
                // column name skips those tests, and the column name is compared
                // case-insensitively.
                if (r.COL_Template_FK == template && r.COL_ProgView_FK == programView && (!boundTableDir.HasValue || r.COL_Bound_TableDir_REF == boundTableDir) && (string.IsNullOrEmpty(boundColumn) || boundColumn.Equals(r.COL_Bound_Column, StringComparison.OrdinalIgnoreCase)))
                {
                    return change.State == EntityState.Deleted ? null : r;
                }
            }
            #endregion

            #region Build where criteria

            // Builds a criteria string over the T0 alias with GUID literals, for example
            // (T0.COL_Template_FK = GUID'…') AND (T0.COL_ProgView_FK = GUID'…'). Optional clauses
            // are appended only for the binding parts supplied.
            string where = "";

            where += "(T0.COL_Template_FK = GUID'" + template + "')";
            where += " AND (T0.COL_ProgView_FK = GUID'" + programView + "')";

            if (boundTableDir.HasValue)
            {
                where += " AND (T0.COL_Bound_TableDir_REF = GUID'" + boundTableDir + "')";
            }

            // Single quotes in the column name are doubled, so O'Neil becomes 'O''Neil' in the
            // literal. This clause uses plain equality, while the tracked-entity check above
            // ignores case.
            if (!string.IsNullOrEmpty(boundColumn))
            {
                where += " AND (T0.COL_Bound_Column = '" + boundColumn.Replace("'", "''") + "')";
            }
            #endregion

            // Passes no sort order and -1 for skip and take to USRCOLS, then keeps only the first
            // result, or null when none match.
            return USRCOLS(ent, where, null, -1, -1).FirstOrDefault();
        }

        #endregion

        #region (Public) Delete

        /// <summary>
        /// An options value of 1 or lower, including 0 and negatives, routes to DeleteUndo. Values
        /// from 2 upward route to BaseObjects.Delete, and all arguments pass through unchanged.
        /// </summary>
        public static ObjectState Delete
        (
            ObjectContext ent,
            BaseObjects obj,
            DateTime undoPoint,
            string user,
            string workstation,
            int options,
            Guid? reference = null
        )
        {
            if (options <= 1)
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            else
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
        }

        #endregion

        #region (Public, Primary) SetTemplate

        /// <summary>
        /// Only a valid template is stored. An invalid argument leaves the existing non-nullable
        /// COL_Template_FK untouched rather than clearing it, unlike SetCatPro and SetTableDir.
        /// </summary>
        public void SetTemplate(UserTemplate obj)
        {
            if (IsValid(this) && IsValid(obj))
            {
                this.Data.COL_Template_FK = obj.PrimaryKey;
            }
        }

        #endregion

        #region (Public, Primary) GetTemplate

        /// <summary>
        /// Returns null when no OnFindCallBack is assigned, when this object is invalid, or when
        /// the found object has a Deleted value set.
        /// </summary>
        public UserTemplate GetTemplate()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                Guid pk = this.Data.COL_Template_FK;
                BaseObjects obj = OnFindCallBack(typeof(UserTemplate), pk);

                if (!obj.Deleted.HasValue)
                    return (UserTemplate) obj;
            }

            return null;
        }

        #endregion

        #region (Public, Primary) SetProgView

        /// <summary>
        /// The program view link changes only when both objects are valid. Passing an invalid view
        /// leaves the previous link in place.
        /// </summary>
        public void SetProgView(ProgView obj)
        {
            if (IsValid(this) && IsValid(obj))
            {
                this.Data.COL_ProgView_FK = obj.PrimaryKey;
            }
        }

        #endregion

        #region (Public, Primary) GetProgView

        /// <summary>
        /// Returns null without calling the callback when COL_ProgView_FK has no value. A found
        /// view with Deleted set is also reported as null.
        /// </summary>
        public ProgView GetProgView()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (this.Data.COL_ProgView_FK.HasValue)
                {
                    Guid pk = this.Data.COL_ProgView_FK.Value;
                    BaseObjects obj = OnFindCallBack(typeof(ProgView), pk);

                    if (!obj.Deleted.HasValue)
                        return (ProgView) obj;
                }
            }

            return null;
        }

        #endregion

        #region (Public, Primary) SetCatPro

        /// <summary>
        /// An invalid or absent CatPro clears COL_BasedOn_REF to null. A valid one stores its
        /// primary key.
        /// </summary>
        public void SetCatPro(CatPro obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    this.Data.COL_BasedOn_REF = obj.PrimaryKey;
                }
                else
                {
                    this.Data.COL_BasedOn_REF = null;
                }
            }
        }

        #endregion

        #region (Public, Primary) GetCatPro

        /// <summary>
        /// Resolves COL_BasedOn_REF through OnFindCallBack. Returns null when the link is empty,
        /// when no callback is assigned, or when the record found has Deleted set.
        /// </summary>
        public CatPro GetCatPro()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (this.Data.COL_BasedOn_REF.HasValue)
                {
                    Guid pk = this.Data.COL_BasedOn_REF.Value;
                    BaseObjects obj = OnFindCallBack(typeof(CatPro), pk);

                    if (!obj.Deleted.HasValue)
                        return (CatPro) obj;
                }
            }

            return null;
        }

        #endregion

        #region (Public) SetTableDir

        /// <summary>
        /// Passing an invalid table dir removes the binding by setting COL_Bound_TableDir_REF to
        /// null. A valid one stores its primary key.
        /// </summary>
        public void SetTableDir(TableDir obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    this.Data.COL_Bound_TableDir_REF = obj.PrimaryKey;
                }
                else
                {
                    this.Data.COL_Bound_TableDir_REF = null;
                }
            }
        }

        #endregion

        #region (Public) GetTableDir

        /// <summary>
        /// Looks up the bound table dir through OnFindCallBack. The result is null when there is no
        /// link or callback, or when the record found is marked deleted.
        /// </summary>
        public TableDir GetTableDir()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (this.Data.COL_Bound_TableDir_REF.HasValue)
                {
                    Guid pk = this.Data.COL_Bound_TableDir_REF.Value;
                    BaseObjects obj = OnFindCallBack(typeof(TableDir), pk);

                    if (!obj.Deleted.HasValue)
                        return (TableDir) obj;
                }
            }

            return null;
        }

        #endregion

        #region (Public) USRLISTS

        public USRLIST[] USRLISTS
        (
            string criteria = null,
            string orderBy = null,
            int skip = 0,
            int take = 0
        )
        {
            // Runs only when a select callback exists, COL_DataSource names a list, and
            // COL_DataSourceType converts through CoreLib.ToInt to below 65536. Otherwise null is
            // returned, not an empty array.
            if (OnSelectCallBack != null && !string.IsNullOrEmpty(this.Data.COL_DataSource) && CoreLib.ToInt(this.Data.COL_DataSourceType, 0) < 65536)
            {
                if (!string.IsNullOrEmpty(criteria))
                {
                    // Existing criteria are joined with AND. For example, criteria X becomes (X) AND
                    // (T0.LIST_Name = '...'). A null or empty criteria string leaves only the list
                    // name clause.
                    criteria = "(" + criteria + ") AND ";
                }

                // Doubles single quotes in the list name before embedding it, so A'B is written as
                // 'A''B'. The caller's criteria text is not escaped.
                criteria += "(T0.LIST_Name = '" + this.Data.COL_DataSource.Replace("'", "''") + "')";

                // The callback is asked for UserListItem data with the combined criteria and the
                // unchanged sort and paging values, and its result is cast to USRLIST[].
                return (USRLIST[]) OnSelectCallBack(typeof(UserListItem), criteria, orderBy, skip, take);
            }

            return null;
        }

        #endregion

        #region (Public) GetWorkingList

        public USRLIST[] GetWorkingList
        (
            object systemDatabase,
            Guid? variant
        )
        {
            // Uses the same gate as USRLISTS and also requires a non-null systemDatabase. The
            // callback receives the raw list name and the variant instead of a criteria string.
            if (OnSelectCallBack != null && systemDatabase != null && !string.IsNullOrEmpty(this.Data.COL_DataSource) && CoreLib.ToInt(this.Data.COL_DataSourceType, 0) < 65536)
            {
                return (USRLIST[]) OnSelectCallBack(typeof(UserListItem), this.Data.COL_DataSource, systemDatabase, variant);
            }

            return null;
        }

        #endregion

        #endregion

        #region Static-Methods

        #region (Public, Static) UserColumn.USRCOLS

        public static USRCOL[] USRCOLS
        (
            WCUSEREntities ent,
            string criteria,
            string orderBy,
            int skip,
            int take
        )
        {
            // Returns the USRCOL entities themselves. FindByTemplateAndProgViewAndBinding relies
            // on this to run its criteria query.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion

        #endregion
    }
}
