/*
 * Wraps the PROPERTY entity in a BaseObjects-derived business object with no logic of its own. It
 * supplies the entity's column names as constants, constructors around an existing entity, an
 * entity array or an exception, and a typed query through GetObjects. Unlike Participant, it has
 * no constructor that allocates a new entity with its own GUID, no lookups, no links and no Delete
 * method of its own.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContractAttribute()]
    [DefaultPropertyAttribute("Name")]
    public sealed class _Property : BaseObjects<_Property, PROPERTY>
    {

        #region field name definitions

        /// <summary>
        /// Column names of PROPERTY as string constants, each value spelled as in the entity. For
        /// example, PROP_ZIPCODE holds "PROP_ZIPCode" with capital ZIP, whereas Participant uses
        /// "P_ZipCode", so names should come from these constants rather than be retyped.
        /// </summary>
        public const string PROP_PK = "PROP_PK";
        public const string PROP_PROPERTY_REF = "PROP_Property_REF";
        public const string PROP_KEY = "PROP_Key";
        public const string PROP_TYPE = "PROP_Type";
        public const string PROP_PROPERTYTYPE = "PROP_PropertyType";
        public const string PROP_DISPLAY = "PROP_Display";
        public const string PROP_NAME1 = "PROP_Name1";
        public const string PROP_NAME2 = "PROP_Name2";
        public const string PROP_NAME3 = "PROP_Name3";
        public const string PROP_NAME4 = "PROP_Name4";
        public const string PROP_ADDRESSKEY = "PROP_AddressKey";
        public const string PROP_ADDRESS1 = "PROP_Address1";
        public const string PROP_ADDRESS2 = "PROP_Address2";
        public const string PROP_ADDRESS3 = "PROP_Address3";
        public const string PROP_ADDRESS4 = "PROP_Address4";
        public const string PROP_POBOX = "PROP_POBox";
        public const string PROP_ZIPCODE = "PROP_ZIPCode";
        public const string PROP_CITYKEY = "PROP_CityKey";
        public const string PROP_CITYNAME = "PROP_CityName";
        public const string PROP_COUNTRYKEY = "PROP_CountryKey";
        public const string PROP_COUNTRYNAME = "PROP_CountryName";
        public const string PROP_OBJECTTYPE = "PROP_ObjectType";
        public const string PROP_OBJECTNUMBER = "PROP_ObjectNumber";
        public const string PROP_OBJECTDESCRIPTION = "PROP_ObjectDescription";
        public const string PROP_CADASTRENUMBER = "PROP_CadastreNumber";
        public const string PROP_YEAROFCONSTRUCTION = "PROP_YearOfConstruction";
        public const string PROP_NOOFTENANTS = "PROP_NoOfTenants";
        public const string PROP_NOOFFLOORS = "PROP_NoOfFloors";
        public const string PROP_WATERFLOW = "PROP_WaterFlow";
        public const string PROP_LOGOFILE = "PROP_LogoFile";
        public const string PROP_ACCESSIBILITY = "PROP_Accessibility";
        public const string PROP_LOGOIMAGE = "PROP_LogoImage";
        public const string PROP_MEMOEXT = "PROP_MemoExt";
        public const string PROP_MEMOINT = "PROP_MemoInt";
        public const string PROP_MEMODISPO = "PROP_MemoDispo";
        public const string PROP_MEMO1 = "PROP_Memo1";
        public const string PROP_MEMO2 = "PROP_Memo2";
        public const string PROP_MEMO3 = "PROP_Memo3";
        public const string PROP_RESPONSIBLE = "PROP_Responsible";
        public const string PROP_VVSNUMBER = "PROP_VVSNumber";
        public const string PROP_PLANEXISTS = "PROP_PlanExists";
        public const string PROP_DISCOUNT = "PROP_Discount";
        public const string PROP_SENDLETTER = "PROP_SendLetter";
        public const string PROP_SENDSTATE = "PROP_SendState";
        public const string PROP_DATESENDLETTER = "PROP_DateSendLetter";
        public const string PROP_SECURED = "PROP_Secured";
        public const string PROP_MAP = "PROP_Map";
        /// <summary>
        /// The three coordinate columns keep an underscore between the axis letter and the rest:
        /// PROP_X_Coordinate, PROP_Y_Coordinate and PROP_Z_Coordinate.
        /// </summary>
        public const string PROP_X_COORDINATE = "PROP_X_Coordinate";
        public const string PROP_Y_COORDINATE = "PROP_Y_Coordinate";
        public const string PROP_Z_COORDINATE = "PROP_Z_Coordinate";
        public const string PROP_SORTORDER = "PROP_SortOrder";
        public const string PROP_SYSDATA = "PROP_SysData";
        public const string PROP_DELETED = "PROP_Deleted";
        public const string PROP_TIMESTAMP = "PROP_TimeStamp";

        #endregion

        #region constructor

        /// <summary>
        /// redim an unititialized object
        /// </summary>
        public _Property()
            : base()
        {
        }

        #endregion

        /// <summary>
        /// create an initialized object
        /// </summary>
        /// <param name="obj"></param>
        public _Property(PROPERTY obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Wraps an array of existing PROPERTY entities as one business object. The parameterless
        /// constructor instead leaves the object uninitialized.
        /// </summary>
        public _Property(PROPERTY[] obj)
            : base(obj)
        {
        }

        #region constructor for standard Error handling

        /// <summary>
        /// Builds the object from an exception, for BaseObjects error handling.
        /// </summary>
        public _Property(Exception err)
            : base(err)
        {
        }

        #endregion

        #region static functions

        /// <summary>
        /// Returns PROPERTY entities from GetObjects, with criteria and orderBy as entity SQL
        /// fragments using alias T0. No SortOrderBy presets exist here, so callers supply their
        /// own, e.g. "T0.PROP_SortOrder".
        /// </summary>
        public static PROPERTY[] PROPERTYS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion
    }
}
