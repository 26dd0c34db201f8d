/*
 * Wraps one catalog data row and answers lookups against sibling tables in the same DataSet:
 * profiles, code classes, base codes, extension codes, ratings and parameters, mostly filtered by
 * this row's CAT_PK key. Column exceptions registered on the instance become one selection
 * expression over the CLX table. The Excluding and Including methods filter code arrays with that
 * expression. NotifyKey raises the exception event for a matching key, and m_notify silences it
 * while filtering runs. GenerateObservationText picks the code definition for an observation,
 * reads the record's values by reflection through a static per-type map, and formats them into the
 * code's text placeholders. Three dictionaries index parameter and extension rows by foreign key
 * the first time they are asked for, and then stay for the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated for COM, so COM clients reach
    /// this type only through the interfaces it implements, such as ICatalog, under the fixed GUID.
    /// </summary>
    [ComVisible(true), Guid("DC32469E-0B3A-4ee8-B5A3-2E7DD6C7A261"),
     ClassInterface(ClassInterfaceType.None)]
    public class Catalog : CatalogRow, ICatalog, IComparable
    {
        #region Local Classes
        /// <summary>
        /// Object type codes as static fields. They are not readonly, so any code in the process
        /// can reassign them for every user.
        /// </summary>
        public static class ObjectTypes
        {
            /// <summary>
            /// SECTION
            /// </summary>
            public static string SECTION = "SEC";
            /// <summary>
            /// NODE
            /// </summary>
            public static string NODE = "NOD";
            /// <summary>
            /// LATERAL
            /// </summary>
            public static string LATERAL = "LAT";
        }
        /// <summary>
        /// Base standard identifiers as mutable static strings. Each value equals its documented
        /// text.
        /// </summary>
        public static class BaseTypes
        {
            /// <summary>
            /// EN13508
            /// </summary>
            public static string EN = "EN13508";
            /// <summary>
            /// DIN31051
            /// </summary>
            public static string DIN = "DIN31051";
            /// <summary>
            /// DAS
            /// </summary>
            public static string DAS = "DAS";
            /// <summary>
            /// WRC
            /// </summary>
            public static string WRC = "WRC";
            /// <summary>
            /// BRAREZA
            /// </summary>
            public static string BRAREZA = "BRAREZA";
            /// <summary>
            /// WSA
            /// </summary>
            public static string WSA = "WSA";
        }
        /// <summary>
        /// Custom standard identifiers as mutable static strings. The field names are shortened,
        /// but the values are the full identifiers.
        /// </summary>
        public static class CustomTypes
        {
            /// <summary>
            /// DWA-M149
            /// </summary>
            public static string DWA = "DWA-M149";
            /// <summary>
            /// ATV-M98
            /// </summary>
            public static string ATV98 = "ATV-M98";
            /// <summary>
            /// ATV-M143
            /// </summary>
            public static string ATV143 = "ATV-M143";
            /// <summary>
            /// ISYBAU-96
            /// </summary>
            public static string ISY96 = "ISYBAU-96";
            /// <summary>
            /// ISYBAU-2001
            /// </summary>
            public static string ISY01 = "ISYBAU-2001";
            /// <summary>
            /// ISYBAU-2006
            /// </summary>
            public static string ISY06 = "ISYBAU-2006";
            /// <summary>
            /// AUSTRIA
            /// </summary>
            public static string AUSTRIA = "AUSTRIA";
            /// <summary>
            /// DAS4
            /// </summary>
            public static string DAS4 = "DAS4";
            /// <summary>
            /// DAS 5
            /// </summary>
            public static string DAS5 = "DAS5";
            /// <summary>
            /// DAS5-REHAB
            /// </summary>
            public static string DAS5R = "DAS5-REHAB";
            /// <summary>
            /// DANDAS
            /// </summary>
            public static string DANDAS = "DANDAS";
            /// <summary>
            /// ITALY 
            /// </summary>
            public static string ITALY = "ITALY";
            /// <summary>
            /// MSCC-3
            /// </summary>
            public static string MSCC3 = "MSCC-3";
            /// <summary>
            /// MSCC-4
            /// </summary>
            public static string MSCC4 = "MSCC-4";
            /// <summary>
            /// PACP-4
            /// </summary>
            public static string PACP4 = "PACP-4";
            /// <summary>
            /// MACP-4
            /// </summary>
            public static string MACP4 = "MACP-4";
            /// <summary>
            /// 05-2006
            /// </summary>
            public static string WSA05 = "05-2006";
            /// <summary>
            /// VSA
            /// </summary>
            public static string VSA = "VSA";
        }
        #endregion
        #region codeclass shortCuts
        /// <summary>
        /// True only when a key is given, a CLASS row with that key exists, and its Icon_ID is
        /// exactly "CLS_ICO_OPER". A null key or an unknown class yields false.
        /// </summary>
        public bool IsServiceCodeClass(Guid? classId)
        {
            if (classId.HasValue)
            {
                CodeClass cls = CodeClassByKey(classId.Value);
                // For an unknown key the null-conditional gives null, which never equals the
                // literal, so the result is false rather than an exception.
                return cls?.Icon_ID == "CLS_ICO_OPER";
            }

            return false;
        }

        /// <summary>
        /// Same pattern as IsServiceCodeClass, but it tests for "CLS_ICO_STRUCT". A null or unknown
        /// key yields false.
        /// </summary>
        public bool IsStructuralCodeClass(Guid? classId)
        {
            if (classId.HasValue)
            {
                CodeClass cls = CodeClassByKey(classId.Value);
                return cls?.Icon_ID == "CLS_ICO_STRUCT";
            }

            return false;

        }
        #endregion
        
        /// <summary>
        /// Registered column exceptions, with at most one entry per pair of column key and
        /// exception type. RegisterException and RemoveException keep it up to date, and
        /// InExCriteria and CheckException read it.
        /// </summary>
        private List<ColumnException> m_exceptions = new List<ColumnException>();

        /// <summary>
        /// A DataRowBuilder comes from DataTable row creation, so the owning table creates
        /// instances instead of callers constructing them directly.
        /// </summary>
        public Catalog(DataRowBuilder builder) : base(builder)
        {
        }

        #region Profile
        public static string ITEM_PROPERTY = "Description";

        /// <summary>
        /// Collects the CPX link rows whose CPX_Catalog_FK equals this catalog's key. Key is copied
        /// to a local first, so the predicate compares against one Guid value instead of reading
        /// CAT_PK again for every row tested.
        /// </summary>
        CatalogProfile[] Profiles_Raw()
        {
            Guid key = Key;
            List<Func<DataRow, bool>> predicates = new List<Func<DataRow, bool>>
            {
                datarow => datarow.Field<Guid>("CPX_Catalog_FK") == key,
            };
            
            return Filter_and_Sort<CatalogProfile>(Table.DataSet.Tables["CPX"], predicates);
        }
        [ReadOnly(true)]
        public int ProfileCount => Profiles_Raw().Length;

        /// <summary>
        /// Takes the CPX link rows for this catalog and copies Format, ExportType and SortOrder
        /// from each matching CATPRO row onto the link row, then sorts them. Any exception during
        /// the lookup or the sort makes the method return an empty array instead of throwing.
        /// </summary>
        public CatalogProfile[] Profiles(CatalogSortOrder order = CatalogSortOrder.Default)
        {
            try
            {
                var profiles = Profiles_Raw();
                for (int i = 0; i < profiles.Length; i++)
                {
                    Guid key = profiles[i].Field<Guid>("CPX_Profile_FK");
                    CatalogProfile catpro = 
                        Filter_GetFirst<CatalogProfile>(Table.DataSet.Tables["CATPRO"], datarow => datarow.Field<Guid>("PRO_PK") == key);
                    // A link row with no CATPRO partner keeps whatever Format, ExportType and
                    // SortOrder it already had.
                    if (catpro != null)
                    {
                        // BeginEdit and EndEdit group the three assignments into one edit.
                        // AcceptChanges then commits them, so the copied values do not show up as
                        // pending modifications in the DataSet's change tracking.
                        profiles[i].BeginEdit();
                        profiles[i].Format = catpro["PRO_Format"].ToString();
                        profiles[i].ExportType = catpro["PRO_ExportType"].ToString();
                        profiles[i].SortOrder = catpro["PRO_SortOrder"].ToInt(0);
                        profiles[i].EndEdit();
                        profiles[i].AcceptChanges();
                    }
                }

                switch (order)
                {
                    case CatalogSortOrder.ByItem:
                        // ByItem orders by Format and ByCode by ExportType, both with
                        // culture-sensitive string comparison. Any other value falls through to
                        // the profiles' own IComparable order.
                        Array.Sort(profiles, delegate(CatalogProfile profile1, CatalogProfile profile2) { return profile1.Format.CompareTo(profile2.Format); });
                        break;
                    case CatalogSortOrder.ByCode:
                        Array.Sort(profiles, delegate(CatalogProfile profile1, CatalogProfile profile2) { return profile1.ExportType.CompareTo(profile2.ExportType); });
                        break;
                    default:
                        // Array.Sort without a comparer needs the elements to implement
                        // IComparable. If they do not, it throws InvalidOperationException, which
                        // the catch turns into an empty result.
                        Array.Sort(profiles);
                        break;
                }
                return profiles;
            }
            catch (Exception)
            {
            }
            return new CatalogProfile [] { };
        }

        /// <summary>
        /// Returns this catalog's CPX row flagged CPX_IsStart, filled in from CATPRO the same way
        /// Profiles does. With no flagged row, it returns the first profile in default order, or
        /// null when there are none. Any exception yields null.
        /// </summary>
        public CatalogProfile StartProfile()
        {
            try
            {
                Guid key = Key;
                CatalogProfile profile = Filter_GetFirst<CatalogProfile>(Table.DataSet.Tables["CPX"], 
                    dr => dr.Field<Guid>("CPX_Catalog_FK") == key && dr.Field<bool>("CPX_IsStart"));
                if (profile == null)
                {
                    CatalogProfile[] profiles = Profiles();
                    // The fallback profiles were already filled in by Profiles(), so no further
                    // copying is needed here.
                    return profiles.Length > 0 ? profiles[0] : null;
                }
                
                key = profile.Field<Guid>("CPX_Profile_FK");
                // A flagged row whose CATPRO row is missing leaves catpro null, so the next
                // indexer access throws and the method returns null.
                DataRow catpro = Filter_GetFirst<CatalogProfile>(Table.DataSet.Tables["CATPRO"], dr => dr.Field<Guid>("PRO_PK") == key);
                profile.BeginEdit();
                profile.Format = catpro["PRO_Format"].ToString();
                profile.ExportType = catpro["PRO_ExportType"].ToString();
                profile.SortOrder = catpro["PRO_SortOrder"].ToInt(0);
                profile.EndEdit();
                profile.AcceptChanges();
                return profile;
            }
            catch (Exception)
            {
            }
            return null;
        }

        #endregion


        #region Code Classes
        /// <summary>
        /// The whole CLASS table of the shared DataSet, covering the rows of every catalog. Filters
        /// must add the catalog key themselves.
        /// </summary>
        [ReadOnly(true)]
        DataTable CodeClassChilds => Table.DataSet.Tables["CLASS"];

        /// <summary>
        /// Keeps the CLASS rows whose CLASS_Catalog_FK is this key, and optionally drops virtual
        /// ones through the CLASS_IsVirtual filter. The sort expression comes from
        /// CodeClass.SortableFieldName for the requested order.
        /// </summary>
        public CodeClass[] CodeClasses(bool nonVirtual = false, CatalogSortOrder order = CatalogSortOrder.Default)
        {
            Guid key = Key;
            var contraints = new List<Func<DataRow, bool>> { datarow => datarow.Field<Guid>("CLASS_Catalog_FK") == key };
            if (nonVirtual)
            {
                contraints.Add(getNonVirtualFilter("CLASS_IsVirtual"));
            }

            return Filter_and_Sort<CodeClass>(CodeClassChilds, contraints, order, CodeClass.SortableFieldName(order));
        }
        /// <summary>
        /// Looks up by CLASS_PK across the entire table. No catalog-key condition is applied here.
        /// </summary>
        public CodeClass CodeClassByKey(Guid key)
        {
            return Filter_GetFirst<CodeClass>(CodeClassChilds, "CLASS_PK", key);
        }
        #endregion

        [ReadOnly(true)]
        DataTable BaseCodeChilds => Table.DataSet.Tables["BASECODE"];
        public BaseCode BaseCodeByKey(Guid key)
        {
            // The search uses only BC_PK. Rows of other catalogs in the same table can be
            // returned.
            return Filter_GetFirst<BaseCode>(BaseCodeChilds, "BC_PK", key);
        }

        public BaseCode BaseCodeByCode(string code)
        {
            // Searches BC_Code across all catalogs' rows, with no catalog-key condition.
            return Filter_GetFirst<BaseCode>(BaseCodeChilds,  "BC_Code", code);
        }

        [ReadOnly(true)]
        DataTable CharExtChilds => Table.DataSet.Tables["CHAREXT"];

        public CharExt CharExtByKey(Guid key)
        {
            return Filter_GetFirst<CharExt>(CharExtChilds, "CE_PK", key);
        }

        public CharExt CharExtByCode(string code)
        {
            // Only one row is returned even when several rows share the code. CharExtListByCode
            // returns all of them.
            return Filter_GetFirst<CharExt>(CharExtChilds, "CE_Code", code);
        }

        /// <summary>
        /// Returns every CHAREXT row with the given CE_Code in table order. Field&lt;string&gt;
        /// yields null for DBNull, so a null code matches rows whose code is empty in the database.
        /// The cast to CharExt requires the table to hold CharExt rows.
        /// </summary>
        public List<CharExt> CharExtListByCode(string code)
        {
            List<CharExt> charExts = CharExtChilds.AsEnumerable().Where(row => row.Field<string>("CE_Code") == code).Select(row => (CharExt) row).ToList();
            return charExts;
        }

        /// <summary>
        /// Same filtering as CodeClasses, applied to BASECODE with BC_Catalog_FK and BC_IsVirtual.
        /// </summary>
        public BaseCode[] BaseCodes(bool nonVirtual = false, CatalogSortOrder order = CatalogSortOrder.Default)
        {
            Guid key = Key;
            var contraints = new List<Func<DataRow, bool>> { datarow => datarow.Field<Guid>("BC_Catalog_FK") == key };
            if (nonVirtual)
            {
                contraints.Add(getNonVirtualFilter("BC_IsVirtual"));
            }

            return Filter_and_Sort<BaseCode>(BaseCodeChilds, contraints, order, BaseCode.SortableFieldName(order));
        }
        #region Ratings

        /// <summary>
        /// DataTable.Select takes a filter expression that quotes the key, plus a sort string from
        /// Rating.SortableFieldName. The cast succeeds only if Select returns an array of Rating
        /// rows. A missing table, a bad expression or a failed cast all end in the catch and give
        /// an empty array.
        /// </summary>
        public Rating[] Ratings(CatalogSortOrder order = CatalogSortOrder.Default)
        {
            try
            {
                return (Rating[])Table.DataSet.Tables["RATING"].Select($"RAT_Catalog_FK = '{Key}'", Rating.SortableFieldName(order));
            }
            catch (Exception)
            {
            }
            return new Rating [] { };
        }

        /// <summary>
        /// Same pattern as Ratings, over RATOBJ with RAO_Catalog_FK.
        /// </summary>
        public RatingObject[] RatingObjects(CatalogSortOrder order = CatalogSortOrder.Default)
        {
            try
            {
                return (RatingObject[])Table.DataSet.Tables["RATOBJ"].Select($"RAO_Catalog_FK = '{Key}'", RatingObject.SortableFieldName(order));
            }
            catch (Exception)
            {
            }
            return new RatingObject[] { };
        }

        /// <summary>
        /// Same pattern as Ratings, over RATOVR with RAV_Catalog_FK.
        /// </summary>
        public RatingOverall[] RatingOveralls(CatalogSortOrder order = CatalogSortOrder.Default)
        {
            try
            {
                return (RatingOverall[])Table.DataSet.Tables["RATOVR"].Select($"RAV_Catalog_FK = '{Key}'", RatingOverall.SortableFieldName(order));
            }
            catch (Exception)
            {
            }
            return new RatingOverall[] { };
        }

        /// <summary>
        /// Same pattern as Ratings, over RATPARAM with RAP_Catalog_FK.
        /// </summary>
        public RatingParam[] RatingParams(CatalogSortOrder order = CatalogSortOrder.Default)
        {
            try
            {
                return (RatingParam[])Table.DataSet.Tables["RATPARAM"].Select($"RAP_Catalog_FK = '{Key}'", RatingParam.SortableFieldName(order));
            }
            catch (Exception)
            {
            }
            return new RatingParam[] { };
        }
        #endregion

        /// <summary>
        /// Orders catalogs by SortOrder through subtraction. For example, 3 against 7 gives -4, so
        /// the first sorts earlier. Passing anything other than a Catalog throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object compareWith)
        {
            return SortOrder - ((Catalog)compareWith).SortOrder;
        }
        

        /// <summary>
        /// Produces the sort string for DataTable.Select. ByCode sorts by five columns in priority
        /// order. Any other enum value returns "", which Select treats as no sort.
        /// </summary>
        public static string SortableFieldName(CatalogSortOrder order)
        {
            switch (order)
            {
                case CatalogSortOrder.Default:
                    return "CAT_SortOrder";
                case CatalogSortOrder.ByCode:
                    return "CAT_Country, CAT_Language, CAT_BaseType, CAT_CustomType, CAT_ObjectType";
                case CatalogSortOrder.ByItem:
                    return "CAT_Description";
            }
            return "";
        }

        /// <summary>
        /// Linear scan that returns the first catalog whose key equals key, or null if none does. A
        /// null array throws.
        /// </summary>
        public static Catalog Find(Catalog[] all, Guid key)
        {
            foreach (var cat in all)
            {
                if (cat.Key.Equals(key))
                    return cat;
            }
            return null;
        }

        /// <summary>
        /// This hides object.GetType rather than overriding it. Calls through a Catalog-typed
        /// reference return typeof(Catalog) even for derived instances, while calls through an
        /// object reference still reach the runtime type.
        /// </summary>
        public Type GetType()
        {
            return typeof(Catalog);
        }

        [ReadOnly(true)]
        public override Guid Key => this.Field<Guid>("CAT_PK");

        [ReadOnly(true)]
        public long Ordinal => this["CAT_Ordinal"].ToLong(0);

        [ReadOnly(true)]
        public string Country => this["CAT_Country"].ToString(-1);

        [ReadOnly(true)]
        public string Language => this["CAT_Language"].ToString(-1);

        [ReadOnly(true)]
        public string ObjectType => this["CAT_ObjectType"].ToString(-1);

        [ReadOnly(true)]
        public string BaseType => this["CAT_BaseType"].ToString(-1);

        [ReadOnly(true)]
        public string CustomType => this["CAT_CustomType"].ToString(-1);

        [ReadOnly(true)]
        public string Version => this["CAT_Version"].ToString(-1);

        [ReadOnly(true)]
        public DateTime Created => this["CAT_Created"].ToDateTime().Value;
        
        [ReadOnly(true)]
        public string Description => this["CAT_Description"].ToString(-1);
        
        [ReadOnly(true)]
        public string Publisher => this["CAT_Publisher"].ToString(-1);
        
        [ReadOnly(true)]
        public string Copyright => this["CAT_Copyright"].ToString(-1);
        
        [ReadOnly(true)]
        public bool IsCustom => this["CAT_IsCustom"].ToBool();
        
        [ReadOnly(true)]
        public bool IsInstalled => this["CAT_IsInstalled"].ToBool();

        [ReadOnly(true)]
        public bool AllowEdit => this["CAT_AllowEdit"].ToBool();

        [ReadOnly(true)]
        public long Style => this["CAT_Style"].ToLong(0);

        [ReadOnly(true)]
        public override int SortOrder => this["CAT_SortOrder"].ToInt(0);

        /// <summary>
        /// The setter writes straight into the row, so the DataRow's change tracking marks the row
        /// as modified.
        /// </summary>
        public override decimal SysData
        {
            get => this["CAT_SysData"].ToDecimal(4);
            set => this["CAT_SysData"] = value;
        }

        internal override long Control
        {
            get => this["CAT_Control"].ToLong(0);
            set => this["CAT_Control"] = value;
        }

        /// <summary>
        /// This value lives only in this object and not in a row column. DataSet operations such as
        /// saving, merging or copying rows do not carry it.
        /// </summary>
        ConstructionType m_Construction;
        public ConstructionType Construction
        {
            get => m_Construction;
            set => m_Construction = value;
        }

        /// <summary>
        /// Joins five fields with underscores in the fixed order base, custom, country, language,
        /// object type. For example, EN13508, DWA-M149, XX, xx and SEC give
        /// "EN13508_DWA-M149_XX_xx_SEC".
        /// </summary>
        [ReadOnly(true)]
        public string Name => BaseType + "_" + CustomType + "_" + Country + "_" + Language + "_" + ObjectType;

        #region Column Exceptions

        private event Catalog_ColumnException m_columnException;
        /// <summary>
        /// Exposes the event's delegate directly. Assigning through the setter replaces every
        /// existing subscriber instead of adding one.
        /// </summary>
        public Catalog_ColumnException ColumnException
        {
            get => m_columnException;
            set => m_columnException = value;
        }
        /// <summary>
        /// False while the Excluding and Including methods run, so NotifyKey stays silent during
        /// bulk filtering. Each of them restores the value in its finally block.
        /// </summary>
        bool m_notify = true;
        /// <summary>
        /// Registrations are matched on column key plus type. A repeat registration updates the
        /// existing entry: the previous Value moves to OldValue and the message is replaced. The
        /// returned object is the live list entry, so later criteria see any changes made to it.
        /// </summary>
        public ColumnException RegisterException(Column column, ColumnExceptionType type, object value, string message)
        {
            ColumnException ce = 
                m_exceptions.Find(delegate(ColumnException _ce) { return (column.Key == _ce._Column.Key) && (type == _ce.Type); });
            if (ce == null)
            {
                ce = new ColumnException(column, type, value, message);
                m_exceptions.Add(ce);
            }
            else
            {
                ce.OldValue = ce.Value;
                ce.Value = value;
                ce.Message = message;
            }
            return ce;
        }

        /// <summary>
        /// Does nothing when no entry matches the column key and type.
        /// </summary>
        public void RemoveException(Column column, ColumnExceptionType type)
        {
            ColumnException ce =
                m_exceptions.Find(delegate(ColumnException _ce) { return (column.Key == _ce._Column.Key) && (type == _ce.Type); });
            if (ce != null)
                m_exceptions.Remove(ce);
        }

        /// <summary>
        /// For each registered exception, the column's list class turns the stored value into a
        /// list item key. The method then selects CLX rows for that column and list item, and
        /// returns the first exception whose rows reference key through the foreign key that fits
        /// the sender's type. CodeClass and any other type never match, so they get null.
        /// </summary>
        private ColumnException CheckException(Type type, Guid key)
        {
            string inExCriteria = "";
            CLX[] CLXs = null;
            foreach (ColumnException ce in m_exceptions)
            {
                try
                {
                    Guid li = ce._Column.ListClass().ListItemByItem(ce.Value).Key;
                    inExCriteria = $"(CLX_Column_FK = '{ce._Column.Key}') AND (CLX_List_FK = '{li}')";
                    CLXs = (CLX[])Table.DataSet.Tables["CLX"].Select(inExCriteria);
                    // type is compared for exact equality, so a type derived from BaseCode or
                    // CharExt falls into neither branch.
                    if ((CLXs.Length > 0) && !type.Equals(typeof(CodeClass))) //classes are always exceptions
                    {
                        if (type.Equals(typeof(BaseCode)))
                        {
                            foreach (CLX clx in CLXs)
                                if (clx.BaseCode_FK == key)
                                    return ce;
                        }
                        else if (type.Equals(typeof(CharExt)))
                        {
                            foreach (CLX clx in CLXs)
                                if (clx.CharExt_FK == key)
                                    return ce;
                        }
                    }
                }
                catch (CatalogError ex)
                {
                    // A CatalogError for one exception is reported and the loop continues with the
                    // next. Other exception types are not caught here.
                    TORLATIX.ValvaRia.Standards.ValvaRiaStandards.GenerateError("Catalog", "CheckException", 1, ex);
                }
            }
            return null;
        }
        /// <summary>
        /// Builds one OR expression with one parenthesised clause per registered exception. For
        /// example, two exceptions give "((col = a) AND (list = b)) OR ((col = c) AND (list = d))".
        /// The trailing " OR " is four characters long, so Substring removes exactly that. With no
        /// usable exceptions the result is "".
        /// </summary>
        private string InExCriteria()
        {
            string result = "";
            foreach (ColumnException ce in m_exceptions)
            {
                try
                {
                    Guid li = ce._Column.ListClass().ListItemByItem(ce.Value).Key;
                    result += $"((CLX_Column_FK = '{ce._Column.Key}') AND (CLX_List_FK = '{li}')) OR ";
                }
                catch (CatalogError ex)
                {
                    // An exception whose value cannot be resolved is reported and left out, so the
                    // expression covers only the remaining ones.
                    TORLATIX.ValvaRia.Standards.ValvaRiaStandards.GenerateError("Catalog", "InExCriteria", 1, ex);
                }
            }
            if (result != "")
                result = result.Substring(0, result.Length - 4);
            return result;
        }

        /// <summary>
        /// Keeps, in source order, the base codes referenced by at least one CLX row matching the
        /// exception expression. With no exceptions registered it returns source itself.
        /// </summary>
        public BaseCode[] Excluding(BaseCode[] source)
        {
            m_notify = false;
            try
            {
                var inExCriteria = InExCriteria();
                if (inExCriteria != "")
                {
                    CLX[] CLXs = (CLX[])Table.DataSet.Tables["CLX"].Select(inExCriteria);
                    // source.Length is the upper bound of the result. Array.Resize trims it to the
                    // r entries actually copied.
                    BaseCode[] result = new BaseCode[source.Length];
                    int r = 0;
                    for (int i = 0; i < source.Length; i++)
                    {
                        foreach (CLX clx in CLXs)
                        {
                            if (clx.BaseCode_FK == source[i].Key)
                            {
                                Array.Copy(source, i, result, r++, 1);
                            }
                        }
                    }
                    Array.Resize(ref result, r);
                    return result;
                }
            }
            catch (CatalogError ce)
            {
                // On a CatalogError the error is reported and source is returned unchanged. Other
                // exceptions propagate once finally has restored m_notify.
                TORLATIX.ValvaRia.Standards.ValvaRiaStandards.GenerateError("Catalog", "Excluding", 1, ce);
            }
            finally
            {
                m_notify = true;
            }

            return source;
        }

        /// <summary>
        /// The complement of Excluding over the same CLX rows: it keeps the codes that no matching
        /// row references. For example, with source [A, B, C] and only B referenced, Including
        /// gives [A, C] and Excluding gives [B].
        /// </summary>
        public BaseCode[] Including(BaseCode[] source)
        {
            m_notify = false;
            try
            {
                var inExCriteria = InExCriteria();
                if (inExCriteria != "")
                {
                    CLX[] CLXs = (CLX[])Table.DataSet.Tables["CLX"].Select(inExCriteria);
                    BaseCode[] result = new BaseCode[source.Length];
                    int r = 0;
                    for (int i = 0; i < source.Length; i++)
                    {
                        // source[i] is read inside the lambda, but Any runs immediately, so it
                        // always sees the current i.
                        if (!CLXs.Any(clx => clx.BaseCode_FK == source[i].Key))
                        {
                            Array.Copy(source, i, result, r++, 1);
                        }
                    }
                    Array.Resize(ref result, r);
                    return result;
                }
            }
            catch (CatalogError ce)
            {
                TORLATIX.ValvaRia.Standards.ValvaRiaStandards.GenerateError("Catalog", "Including", 1, ce);
            }
            finally
            {
                m_notify = true;
            }
            return source;
        }

        /// <summary>
        /// CharExt counterpart of the base-code Excluding. It matches on CLX CharExt_FK instead of
        /// BaseCode_FK.
        /// </summary>
        public CharExt[] Excluding(CharExt[] source)
        {
            m_notify = false;
            try
            {
                var inExCriteria = InExCriteria();
                if (inExCriteria != "")
                {
                    CLX[] CLXs = (CLX[])Table.DataSet.Tables["CLX"].Select(inExCriteria);
                    CharExt[] result = new CharExt[source.Length];
                    int r = 0;
                    for (int i = 0; i < source.Length; i++)
                    {
                        foreach (CLX clx in CLXs)
                        {
                            if (clx.CharExt_FK == source[i].Key)
                            {
                                Array.Copy(source, i, result, r++, 1);
                            }
                        }
                    }
                    Array.Resize(ref result, r);
                    return result;
                }
            }
            catch (CatalogError ce)
            {
                TORLATIX.ValvaRia.Standards.ValvaRiaStandards.GenerateError("Catalog", "Excluding", 1, ce);
            }
            finally
            {
                m_notify = true;
            }
            return source;
        }

        /// <summary>
        /// CharExt counterpart of the base-code Including. It keeps the entries that no matching
        /// CLX row references through CharExt_FK.
        /// </summary>
        public CharExt[] Including(CharExt[] source)
        {
            m_notify = false;
            try
            {
                var inExCriteria = InExCriteria();
                if (inExCriteria != "")
                {
                    CLX[] CLXs = (CLX[])Table.DataSet.Tables["CLX"].Select(inExCriteria);
                    CharExt[] result = new CharExt[source.Length];
                    int r = 0;
                    for (int i = 0; i < source.Length; i++)
                    {
                        if (!CLXs.Any(clx => clx.CharExt_FK == source[i].Key))
                        {
                            Array.Copy(source, i, result, r++, 1);
                        }
                    }
                    Array.Resize(ref result, r);
                    return result;
                }
            }
            catch (CatalogError ce)
            {
                TORLATIX.ValvaRia.Standards.ValvaRiaStandards.GenerateError("Catalog", "Including", 1, ce);
            }
            finally
            {
                m_notify = true;
            }
            return source;
        }

        /// <summary>
        /// Fires only when notifications are on and Style has the eyeExceptions bit set. The
        /// sender's runtime type decides which CLX foreign key CheckException compares. The event
        /// receives the sender, the key and the matching exception, and nothing fires when no
        /// handler is attached.
        /// </summary>
        internal void NotifyKey(object sender, Guid key)
        {
            if (m_notify && ((Style & (long) CatalogStyle.eyeExceptions) > 0))
            {
                ColumnException ce = CheckException(sender.GetType(), key);
                if ((ce!=null) && (m_columnException!=null))
                {
                    m_columnException(sender, key, ce);
                }
            }
        }

        #endregion

        /// <summary>
        /// The CHAREXT table is searched before BASECODE, so a code present in both yields the
        /// extension's AltCode. An unknown code returns null.
        /// </summary>
        public string GetReverseOpCode(string opCode)
        {
            CharExt charExt = CharExtByCode(opCode);
            if (charExt != null)
            {
                return charExt.AltCode;
            }
            BaseCode baseCode = BaseCodeByCode(opCode);
            if (baseCode != null)
            {
                return baseCode.AltCode;
            }
            return null;
        }

        /// <summary>
        /// Same precedence as GetReverseOpCode. It returns null when neither table holds the code.
        /// </summary>
        public Guid? GetOpCodeKey(string opCode)
        {
            Guid? result = null;
            CharExt charExt = CharExtByCode(opCode);
            if (charExt != null)
            {
                result = charExt.Key;
            }
            else
            {
                BaseCode baseCode = BaseCodeByCode(opCode);
                if (baseCode != null)
                {
                    result = baseCode.Key;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 0 for an unknown code, which cannot be told apart from a known code whose
        /// TypeFlags are 0.
        /// </summary>
        public long GetOpCodeTypeFlags(string opCode)
        {
            long result = 0;
            CharExt charExt = CharExtByCode(opCode);
            if (charExt != null)
            {
                result = charExt.TypeFlags;
            }
            else
            {
                BaseCode baseCode = BaseCodeByCode(opCode);
                if (baseCode != null)
                {
                    result = baseCode.TypeFlags;
                }
            }
            return result;
        }

        /// <summary>
        /// Generates "Observation Text", which can be written at an observation on the canvas next to the current observation.
        /// </summary>
        /// <param name="opCode">Operation code used to find the code definition when the observation record carries no code reference.</param>
        /// <param name="obsRecord">Observation, which provides the values for the provided placeholders in the observation text.</param>
        /// <param name="dataProvider">
        /// Provides access to the current ObservationDataSet.Observation and ObservationDataSet.Section tables,
        /// which are used for "atStep" replacements.
        /// The Provider implementation is of choice of the calling code, because there are different implementations of ObservationDataSet,
        /// and the implementation is intended to be "abstracted away" via fetch methods defined in the passed interface value
        /// </param>
        /// <returns>Observation text</returns>
        public string GenerateObservationText(string opCode, object obsRecord, IObservationTextDataProvider dataProvider = null)
        {
            // A null record gives an empty string. So does a record for which neither an extension
            // nor a base code is found, because paramsCache then stays null.
            string result = "";
            if (obsRecord == null)
                return result;
            Param paramLeft=null, paramRight=null;
            string value = string.Empty;
            string cLeft = null;
            string cRight = string.Empty;
            string fmtClock = "";
            float fltVal;

            Dictionary<string, PropertyInfo> propTranslation = null;
            Type type = obsRecord.GetType();
            // Property lookups per record type are cached statically, so reflection runs once per
            // runtime type for the whole process.
            if (Catalog.m_ColIdPropTranslation.ContainsKey(type))
            {
                propTranslation = Catalog.m_ColIdPropTranslation[type];
            }
            else
            {
                propTranslation = new Dictionary<string, PropertyInfo>();

                // GetProperty returns null for a property the record type lacks. Null entries are
                // stored anyway and skipped later by the check on propTranslation values.
                propTranslation.Add("COL_ID_AJ", type.GetProperty("OBS_AtJoint"));
                propTranslation.Add("COL_ID_REMARKS", type.GetProperty("OBS_Memo"));
                propTranslation.Add("COL_ID_CD", type.GetProperty("OBS_CD_Code1"));
                propTranslation.Add("COL_ID_CLK1", type.GetProperty("OBS_ClockPos1"));
                propTranslation.Add("COL_ID_CLK2", type.GetProperty("OBS_ClockPos2"));
                propTranslation.Add("COL_ID_NODE_PART", type.GetProperty("OBS_PartType"));
                // COL_ID_NODE_PART and COL_ID_NP both read OBS_PartType.
                propTranslation.Add("COL_ID_NP", type.GetProperty("OBS_PartType"));
                propTranslation.Add("COL_ID_AT_STEP", type.GetProperty("OBS_AtStep"));
                propTranslation.Add("COL_ID_WATERLEVEL", type.GetProperty("OBS_WaterLevel"));
                propTranslation.Add("COL_ID_GRADE", type.GetProperty("OBS_RateValue"));
                propTranslation.Add("COL_ID_REHAB_PRIO", type.GetProperty("OBS_Priority"));

                // Adds the numbered columns for 1 to 3. For example, i = 2 maps COL_ID_QUANT2 to
                // OBS_Q2_Value and COL_ID_OTHER2 to OBS_O2_Value.
                for (int i = 1; i <= 3; i++)
                {
                    propTranslation.Add("COL_ID_CHAR" + i.ToString(), type.GetProperty("OBS_Char" + i.ToString()));
                    propTranslation.Add("COL_ID_QUANT" + i.ToString(), type.GetProperty("OBS_Q" + i.ToString() + "_Value"));
                    propTranslation.Add("COL_ID_OTHER" + i.ToString(), type.GetProperty("OBS_O" + i.ToString() + "_Value"));
                }

                m_ColIdPropTranslation.Add(type, propTranslation);
            }
            

            
            Param[] paramsCache = null;
            PropertyInfo obsCodeRefPI = type.GetProperty("OBS_Code_REF");

            // A record type without OBS_Code_REF, or with a value that is not a Guid, falls back
            // to Guid.Empty for the key lookup.
            Guid obsCodeRef = 
                obsCodeRefPI?.GetValue(obsRecord) as Guid? ?? Guid.Empty;
            // The record's own code reference takes precedence. Only when no extension is found
            // for it is opCode used, first against CHAREXT and then, below, against BASECODE.
            CharExt charExt = CharExtByKey(obsCodeRef);
            if (charExt == null)
            {
                charExt = CharExtByCode(opCode);
            }

            if (charExt != null)
            {
                // The template is ObsText, or MetaCode when ObsText is blank and MetaCode is not.
                result = charExt.ObsText;
                if (String.IsNullOrWhiteSpace(result) && !String.IsNullOrWhiteSpace(charExt.MetaCode))
                {
                    result = charExt.MetaCode;
                }
                paramsCache = charExt.Params(this);
            }
            else
            {
                BaseCode baseCode = BaseCodeByCode(opCode);
                if (baseCode != null)
                {
                    result = baseCode.ObsText;
                    if (String.IsNullOrWhiteSpace(result) && !String.IsNullOrWhiteSpace(baseCode.MetaCode))
                    {
                        result = baseCode.MetaCode;
                    }

                    paramsCache = baseCode.Params(this);
                }
            }
            if (paramsCache != null)
            {
                foreach (var param in paramsCache)
                {
                    // Reset for each parameter, so a parameter with no mapped property starts from
                    // an empty value.
                    value = string.Empty;
                    if (propTranslation.ContainsKey(param.Column_ID) && propTranslation[param.Column_ID] != null)
                    {
                        object valObject = propTranslation[param.Column_ID].GetValue(obsRecord, null);
                        // Boolean values, and any parameter typed BOL, become a marker when true
                        // and empty when false. Later the marker is cleared but still counts as
                        // non-blank, so a true flag keeps its prefix, unit and suffix text while a
                        // false one removes the placeholder.
                        if (valObject != null && (valObject.GetType().Equals(typeof(Boolean?)) || valObject.GetType().Equals(typeof(Boolean)) || param.DataType.Equals("BOL")))
                        {
                            if (valObject.ToBool())
                            {
                                value = "##SETBOOL##";
                            }
                            else
                            {
                                value = "";
                            }
                        }
                        else if (param.Unit != "%" && valObject != null && !string.IsNullOrEmpty(param.ListClass_ID) && param.ListClass_ID != "LC_ID_CLK")
                        {
                            // only the 1st character of a CD code is considered
                            if (param.ListClass_ID == "LC_ID_CD")
                            {
                                string tmp = valObject.ToString();
                                valObject = string.IsNullOrEmpty(tmp)? valObject : tmp.Substring(0, 1);
                            }
                            // StartProfile runs once for each list-backed parameter. The stored
                            // value is matched against ItemEx and replaced by the item's Caption.
                            // With no list class or no match, the raw string is kept.
                            ListClass listClass = param.ListClass(StartProfile());
                            value = listClass?.ListItems().Where(t => t.ItemEx == Convert.ToString(valObject)).Select(t => t.Caption).FirstOrDefault() ?? Convert.ToString(valObject);
                        }
                        else
                        {
                            value = Convert.ToString(valObject);
                        }
                    }

                    // The entry column is always taken from the data provider, whatever the
                    // property mapping says. Without a provider it is empty. The compare here
                    // ignores case, but the propTranslation lookup above does not.
                    if (param.Column_ID.ToUpperInvariant().Equals("COL_ID_ENTRY"))
                    {
                        value = dataProvider?.GetConnectorNodeKey(obsRecord) ?? string.Empty;
                    }
                    // Parameters without a placeholder are read but add nothing to the text.
                    if (param.Placeholder != null)
                    {
                        // Clock values are held back until every parameter has been seen, so both
                        // positions can be combined into one phrase. They bypass number formatting
                        // and list captions.
                        if (param.Column_ID.ToUpperInvariant().Equals("COL_ID_CLK1"))
                        {
                            paramLeft = param;
                            cLeft = value;
                        }
                        else if (param.Column_ID.ToUpperInvariant().Equals("COL_ID_CLK2"))
                        {
                            paramRight = param;
                            cRight = value;
                        }
                        else
                        {
                            // A blank value skips formatting entirely, and the placeholder is
                            // replaced with an empty string.
                            if (!String.IsNullOrWhiteSpace(value))
                            {
                                if (value == "##SETBOOL##")
                                    value = "";
                                fmtClock = param.DisplayFmt;
                                // With no DisplayFmt, INT uses "0" and DEC with precision p uses
                                // "0." followed by p zeros. For example, precision 2 gives "0.00",
                                // so "12,5" becomes "12.50".
                                if (String.IsNullOrEmpty(fmtClock))
                                {
                                    if (param.DataType == "INT")
                                    {
                                        fmtClock = "0";
                                    }
                                    else if (param.DataType == "DEC" && param.Precision > 0)
                                    {
                                        fmtClock = "0";
                                        fmtClock = fmtClock + "." + new string('0', param.Precision);
                                    }
                                }
                                // Commas become dots so that both separators parse under the
                                // invariant culture. The output of ToString follows the current
                                // culture, however. Text that does not parse keeps its original
                                // form.
                                if (!String.IsNullOrEmpty(fmtClock) &&
                                    float.TryParse(value.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out fltVal))
                                    value = fltVal.ToString(fmtClock);

                                if (param.Prefix != null)
                                {
                                    value = param.Prefix + " " + value;
                                }

                                // The unit is appended only when the value does not already
                                // contain it, so "150mm" with unit mm is not doubled.
                                if (param.Unit != null && !value.Contains(param.Unit))
                                {
                                    value = value + param.Unit;
                                }

                                if (param.Suffix != null)
                                {
                                    value = value + " " + param.Suffix;
                                }

                                // The leading separator joins the value to the text before it. For
                                // example, "Deposit <P>" with "20%" becomes "Deposit , 20%", and
                                // the cleanup below turns that into "Deposit, 20%". An empty value
                                // leaves "Deposit".
                                value = ", " + value;
                            }
                            result = result.Replace(param.Placeholder, value?.Trim());
                            result = result.Replace(" , ", ", ").Replace("  ", " ").Trim();
                        }
                    }
                }
                // Clock placeholders are replaced here, after the loop, so the cleanup inside the
                // loop does not apply to them.
                if (cLeft != null)
                {
                    if (String.IsNullOrEmpty(cLeft))
                    {
                        result = result.Replace(paramLeft.Placeholder, "");
                    }
                    else
                    {
                        string clockStart = paramLeft.Prefix;
                        if (clockStart != null && clockStart.Contains(";"))
                        {
                            // A prefix of the form "A;B" uses A when a second clock position
                            // exists and B when it does not.
                            clockStart = clockStart.Split(';')[(cRight != "" ? 0 : 1)];
                        }
                        List<string> lstClockStrings = new List<string>();
                        lstClockStrings.Add(clockStart);
                        lstClockStrings.Add(cLeft);
                        lstClockStrings.Add(paramLeft.Suffix);
                        if (cRight != "")
                        {
                            lstClockStrings.Add(paramRight.Prefix);
                            lstClockStrings.Add(cRight);
                            lstClockStrings.Add(paramRight.Suffix);
                        }
                        // String.Join treats null entries as empty strings, so a missing prefix or
                        // suffix adds only spaces, and Trim removes them at the ends.
                        result = result.Replace(paramLeft.Placeholder, String.Join(" ", lstClockStrings.ToArray()).Trim());
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps unit column names to the units of quantity and other parameters, picking the code
        /// definition the same way GenerateObservationText does. QUANTn and OTHERn both target
        /// OBS_Un_Value, so if both carry a unit, the second Add throws ArgumentException.
        /// </summary>
        public Dictionary<string, string> GetUnits(Guid obsCodeRef, string opCode)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            Param[] paramsCache = null;

            CharExt charExt = CharExtByKey(obsCodeRef);
            if (charExt == null)
            {
                charExt = CharExtByCode(opCode);
            }

            if (charExt != null)
            {
                paramsCache = charExt.Params(this);
            }
            else
            {
                BaseCode baseCode = BaseCodeByCode(opCode);
                if (baseCode != null)
                {
                    paramsCache = baseCode.Params(this);
                }
            }
            if (paramsCache != null)
            {
                foreach (var param in paramsCache)
                {
                    if (!String.IsNullOrWhiteSpace(param.Unit))
                    {
                        switch (param.Column_ID)
                        {
                            case "COL_ID_QUANT1":
                            case "COL_ID_OTHER1":
                                result.Add("OBS_U1_Value", param.Unit);
                                break;
                            case "COL_ID_QUANT2":
                            case "COL_ID_OTHER2":
                                result.Add("OBS_U2_Value", param.Unit);
                                break;
                            case "COL_ID_QUANT3":
                            case "COL_ID_OTHER3":
                                result.Add("OBS_U3_Value", param.Unit);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Indexes PARAMX by both PX_BaseCode_FK and PX_CharExt_FK on first use. paramX_KF must be
        /// one of those two names, or the result is empty. Rows added afterwards do not appear,
        /// since the cache is built only once.
        /// </summary>
        public Param[] ParamX_KeyField_is(string paramX_KF, Guid key)
        {
            if (m_ParamXCache == null)
            {
                m_ParamXCache = Build_Cache<Param>(Table.DataSet.Tables["PARAMX"], "PX_BaseCode_FK", "PX_CharExt_FK");
            }
            return getFrom_Cache(m_ParamXCache, paramX_KF, key);
        }

        /// <summary>
        /// Returns all CharExt entries defined by the referenced keyfield 
        /// </summary>
        /// <param name="charExt_KF">Name of referenced keyfield : "CE_BaseCode_FK" or "CE_CharExt_REF"</param>
        /// <param name="key">Value of CharExt_KF keyfield</param>
        /// <returns></returns>
        public CharExt[] CharExt_KeyField_is(string charExt_KF, Guid key)
        {
            if (m_CharExtCache == null)
            {
                // The CE_BaseCode_FK index holds only rows with no CE_CharExt_REF. The
                // CE_CharExt_REF index holds every row that has a reference. A row carrying both
                // keys is therefore reachable only through its reference.
                var filterCharExtRegardingDbScreen = new List<Tuple<string, Predicate<DataRow>>>()
                {
                    new Tuple<string, Predicate<DataRow>>("CE_BaseCode_FK", datarow => datarow.IsNull("CE_CharExt_REF")),
                    new Tuple<string, Predicate<DataRow>>("CE_CharExt_REF", null)
                };
                m_CharExtCache = Build_Cache<CharExt>(Table.DataSet.Tables["CHAREXT"], filterCharExtRegardingDbScreen);
            }
            return getFrom_Cache(m_CharExtCache, charExt_KF, key);
        }

        public Param[] Param_KeyField_is(string param_KF, Guid key)
        {
            if (m_ParamCache == null)
            {
                // Indexed only by PARAM_PK. Each list holds every row sharing that key value.
                m_ParamCache = Build_Cache<Param>(Table.DataSet.Tables["PARAM"], "PARAM_PK");
            }
            return getFrom_Cache(m_ParamCache, param_KF, key);
        }
        #region Build and Get Cache for CrossCharConversionTablePossible, CharExt and Param

        /// <summary>
        /// Convenience overload in which every key field is indexed without a row predicate.
        /// </summary>
        private Dictionary<string, Dictionary<Guid, List<T>>> Build_Cache<T>(DataTable dataTable, params string[] keyFields) where T : DataRow
        {
            List<Tuple<string, Predicate<DataRow>>> keyFieldActionList =
                keyFields.Select(keyField => new Tuple<string, Predicate<DataRow>>(keyField, null)).ToList();
            return Build_Cache<T>(dataTable, keyFieldActionList);
        }
        /// <summary>
        /// Creates one Guid-keyed dictionary per key field, then makes a single pass over the
        /// table, offering every row to every index. A row can appear under several key fields. The
        /// foreach cast throws InvalidCastException if the rows are not of type T.
        /// </summary>
        private Dictionary<string, Dictionary<Guid, List<T>>> Build_Cache<T>(DataTable dataTable, List<Tuple<string, Predicate<DataRow>>> keyFieldActionList) where T : DataRow
        {
            Dictionary<string, Dictionary<Guid, List<T>>> tableCache =
                new Dictionary<string, Dictionary<Guid, List<T>>>();

            keyFieldActionList.ForEach(keyFieldAction => {
                tableCache[keyFieldAction.Item1] = new Dictionary<Guid, List<T>>();
            });

            foreach (T datarow in dataTable.AsEnumerable())
            {
                keyFieldActionList.ForEach(keyFieldAction => {
                    addTo_Cache(keyFieldAction.Item1, tableCache[keyFieldAction.Item1], datarow, keyFieldAction.Item2);
                });
            }
            return tableCache;
        }

        /// <summary>
        /// Returns a new array, so callers cannot change the cached lists. An unindexed key field
        /// or an unknown key gives an empty array rather than null.
        /// </summary>
        private T[] getFrom_Cache<T>(Dictionary<string, Dictionary<Guid, List<T>>> tableCache, string keyField, Guid key) where T : DataRow
        {

            T[] result = new T[0];
            if (!tableCache.TryGetValue(keyField, out Dictionary<Guid, List<T>> datarowCache))
            {
                return result; // no cached data with this keyfield
            }
            if (!datarowCache.TryGetValue(key, out List<T> datarows))
            {
                return result;
            }
            return datarows.ToArray();

        }
        /// <summary>
        /// Rows with a null key field, or rejected by the predicate, are left out. The others are
        /// appended to the list for their Guid, and a list is created the first time a key is seen.
        /// </summary>
        private void addTo_Cache<T>(string keyField, Dictionary<Guid, List<T>> datarowCache, T datarow, Predicate<DataRow> predicate) where T : DataRow
        {
            if (datarow.IsNull(keyField))
            {
                return;
            }
            if (predicate != null && !predicate(datarow))
            {
                return;
            }
            Guid key = datarow.Field<Guid>(keyField);
            
            if (!datarowCache.TryGetValue(key, out List<T> dataList))
            {
                dataList = new List<T>();
                datarowCache[key] = dataList;
            }
            dataList.Add(datarow);
        }
        #endregion
        #region Private Fields

        /// <summary>
        /// Each of the three caches is null until its first lookup, and nothing in this class
        /// resets it afterwards.
        /// </summary>
        private Dictionary<string, Dictionary<Guid, List<Param>>> m_ParamXCache;
        private Dictionary<string, Dictionary<Guid, List<CharExt>>> m_CharExtCache;
        private Dictionary<string, Dictionary<Guid, List<Param>>> m_ParamCache;
        /// <summary>
        /// Shared by all Catalog instances and keyed by the record's runtime type. Entries are
        /// added once and never removed.
        /// </summary>
        private static Dictionary<Type, Dictionary<string, PropertyInfo>> m_ColIdPropTranslation = new Dictionary<Type, Dictionary<string, PropertyInfo>>();
        #endregion
    }
}
