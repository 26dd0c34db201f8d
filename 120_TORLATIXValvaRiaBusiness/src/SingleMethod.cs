/*
 * Wraps SINGLEMETHOD rows in a sealed BaseObjects<SingleMethod, SINGLEMETHOD> class whose
 * constructors take one entity, an array or an exception and forward each unchanged to the base.
 * Most of the class is string constants holding field names of the entity. The static
 * SINGLEMETHODS query passes the caller's context, criteria, sort text and paging counts straight
 * to the inherited GetObjects and returns its entity array.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Common;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Sealed, so behaviour can only be extended in BaseObjects or by wrapping, not by subclassing
    /// this type.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class SingleMethod : BaseObjects<SingleMethod, SINGLEMETHOD>
    {
        #region Constructors

        /// <summary>
        /// The parameterless constructor adds no setup beyond what the base class does.
        /// </summary>
        public SingleMethod()
        {
        }//SingleMethod

        public SingleMethod(SINGLEMETHOD obj) : base(obj)
        {
        }//SingleMethod

        public SingleMethod(SINGLEMETHOD[] obj) : base(obj)
        {
        }//SingleMethod

        public SingleMethod(Exception err) : base(err)
        {
        }//SingleMethod
        #endregion
        #region Constants

        /// <summary>
        /// Every value repeats its identifier in the field's mixed-case spelling, for example
        /// SM_VATRATE holds SM_VATRate, so code that needs the exact name should use the value, not
        /// the identifier.
        /// </summary>
        public const string SM_PK = "SM_PK";
        /// <summary>
        /// Names ending in _FK and _REF are kept as written here, such as SM_Rehab_FK,
        /// SM_MethodGroup_FK, SM_Supplier_REF, SM_Equipment_REF and SM_Operator_REF.
        /// </summary>
        public const string SM_REHAB_FK = "SM_Rehab_FK";
        public const string SM_METHODGROUP_FK = "SM_MethodGroup_FK";
        public const string SM_KEY = "SM_Key";
        public const string SM_TYPE = "SM_Type";
        public const string SM_EVALGROUP = "SM_EvalGroup";
        public const string SM_DEFECTGROUP = "SM_DefectGroup";
        public const string SM_PRODUCTGROUP = "SM_ProductGroup";
        public const string SM_STANDARD = "SM_Standard";
        public const string SM_WORKPROC = "SM_WorkProc";
        public const string SM_NUMBER = "SM_Number";
        public const string SM_POSITION = "SM_Position";
        public const string SM_SUBPOSITION = "SM_SubPosition";
        public const string SM_ITEMNO = "SM_ItemNo";
        public const string SM_TEXT1 = "SM_Text1";
        public const string SM_TEXT2 = "SM_Text2";
        public const string SM_TEXT3 = "SM_Text3";
        /// <summary>
        /// Numbered groups such as Quantity1 to Quantity3 and Price1 to Price3 are separate fields,
        /// each with its own constant.
        /// </summary>
        public const string SM_PURCHASEPRICE = "SM_PurchasePrice";
        public const string SM_PURCHASEDATE = "SM_PurchaseDate";
        public const string SM_QUANTITY1 = "SM_Quantity1";
        public const string SM_QUANTITY2 = "SM_Quantity2";
        public const string SM_QUANTITY3 = "SM_Quantity3";
        public const string SM_UNIT = "SM_Unit";
        public const string SM_PRICE1 = "SM_Price1";
        public const string SM_PRICE2 = "SM_Price2";
        public const string SM_PRICE3 = "SM_Price3";
        public const string SM_VATRATE = "SM_VATRate";
        public const string SM_STATUS = "SM_Status";
        public const string SM_OBJECTTYPE = "SM_ObjectType";
        public const string SM_WHOLELENGTH = "SM_WholeLength";
        public const string SM_LENGTHTYPE = "SM_LengthType";
        public const string SM_DEFAULTLENGTH = "SM_DefaultLength";
        public const string SM_DEFAULTLENGTHUNIT = "SM_DefaultLengthUnit";
        public const string SM_ATTRIBUTELIMIT = "SM_AttributeLimit";
        public const string SM_ACCESSIBLE = "SM_Accessible";
        public const string SM_LIFETIME = "SM_Lifetime";
        public const string SM_COLOR = "SM_Color";
        public const string SM_SYMBOL = "SM_Symbol";
        public const string SM_DISCOUNT = "SM_Discount";
        public const string SM_FIXEDPRICE = "SM_FixedPrice";
        public const string SM_REVENUEACCOUNT = "SM_RevenueAccount";
        public const string SM_REVENUEPRICE = "SM_RevenuePrice";
        public const string SM_REVENUEMARGIN = "SM_RevenueMargin";
        public const string SM_GOVERNINGPOSITION = "SM_GoverningPosition";
        public const string SM_MINLENGTHCHARGE = "SM_MinLengthCharge";
        public const string SM_WASTAGECHARGE = "SM_WastageCharge";
        public const string SM_PERFORMACCEPTANCE = "SM_PerformAcceptance";
        public const string SM_SUPPLIER_REF = "SM_Supplier_REF";
        public const string SM_SUPPLIERREFERENCE = "SM_SupplierReference";
        public const string SM_ONSTOCK = "SM_OnStock";
        public const string SM_LASTUSED = "SM_LastUsed";
        public const string SM_ORDERDATE = "SM_OrderDate";
        public const string SM_EQUIPMENT_REF = "SM_Equipment_REF";
        public const string SM_OPERATOR_REF = "SM_Operator_REF";
        public const string SM_MEMO = "SM_Memo";
        public const string SM_SORTORDER = "SM_SortOrder";
        public const string SM_SYSDATA = "SM_SysData";
        public const string SM_DELETED = "SM_Deleted";
        public const string SM_TIMESTAMP = "SM_TimeStamp";
        /// <summary>
        /// The three V_SM_ values are the only ones here that do not begin with SM_.
        /// </summary>
        public const string V_SM_SECTION = "V_SM_Section";
        public const string V_SM_LATERAL = "V_SM_Lateral";
        public const string V_SM_MANHOLE = "V_SM_Manhole";

        #endregion

        #region  SINGLEMETHOD STATIC
        /// <summary>
        /// Returns the entities from GetObjects as they come; skip and take are not adjusted here,
        /// so paging rules are those of the base class.
        /// </summary>
        public static SINGLEMETHOD[] SINGLEMETHODS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    } // SingleMethod
} // TORLATIX.ValvaRia.Business
