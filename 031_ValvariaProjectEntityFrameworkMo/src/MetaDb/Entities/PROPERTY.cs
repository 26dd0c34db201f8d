/*
 * Holds one property record: names and address, object and cadastre data, building counts, memo
 * texts, letter-sending state, a map value and three coordinates. Its only relation is the PROPX
 * collection, which links the property to participants and stores a type string on each link. City
 * and country are each kept as both a key and a name, and the class does not check that the two
 * agree.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class PROPERTY
    {
        /// <summary>
        /// Makes PROPX an empty HashSet so links can be added to a new property. PROPX does not
        /// override Equals, so entries compare by reference.
        /// </summary>
        public PROPERTY()
        {
            PROPX = new HashSet<PROPX>();
        }

        public Guid PROP_PK { get; set; }
        public Guid? PROP_Property_REF { get; set; }
        public string PROP_Key { get; set; }
        public string PROP_Type { get; set; }
        public string PROP_PropertyType { get; set; }
        public string PROP_Display { get; set; }
        public string PROP_Name1 { get; set; }
        public string PROP_Name2 { get; set; }
        public string PROP_Name3 { get; set; }
        public string PROP_Name4 { get; set; }
        public string PROP_AddressKey { get; set; }
        public string PROP_Address1 { get; set; }
        public string PROP_Address2 { get; set; }
        public string PROP_Address3 { get; set; }
        public string PROP_Address4 { get; set; }
        public string PROP_POBox { get; set; }
        public string PROP_ZIPCode { get; set; }
        public string PROP_CityKey { get; set; }
        public string PROP_CityName { get; set; }
        public string PROP_CountryKey { get; set; }
        public string PROP_CountryName { get; set; }
        public string PROP_ObjectType { get; set; }
        public string PROP_ObjectNumber { get; set; }
        public string PROP_ObjectDescription { get; set; }
        public string PROP_CadastreNumber { get; set; }
        public int? PROP_YearOfConstruction { get; set; }
        public int? PROP_NoOfTenants { get; set; }
        public int? PROP_NoOfFloors { get; set; }
        public decimal? PROP_WaterFlow { get; set; }
        public string PROP_LogoFile { get; set; }
        public string PROP_Accessibility { get; set; }
        public byte[] PROP_LogoImage { get; set; }
        public string PROP_MemoExt { get; set; }
        public string PROP_MemoInt { get; set; }
        public string PROP_MemoDispo { get; set; }
        public string PROP_Memo1 { get; set; }
        public string PROP_Memo2 { get; set; }
        public string PROP_Memo3 { get; set; }
        public string PROP_Responsible { get; set; }
        public string PROP_VVSNumber { get; set; }
        public bool? PROP_PlanExists { get; set; }
        public decimal? PROP_Discount { get; set; }
        /// <summary>
        /// The send flag, the integer send state and the send date are separate values; nothing
        /// here updates one when another changes.
        /// </summary>
        public bool? PROP_SendLetter { get; set; }
        public int? PROP_SendState { get; set; }
        public DateTime? PROP_DateSendLetter { get; set; }
        public bool? PROP_Secured { get; set; }
        public string PROP_Map { get; set; }
        /// <summary>
        /// The coordinates are nullable decimals with no unit or reference system stated in the
        /// class, and each can be null on its own, so a point with only X set is allowed.
        /// </summary>
        public decimal? PROP_X_Coordinate { get; set; }
        public decimal? PROP_Y_Coordinate { get; set; }
        public decimal? PROP_Z_Coordinate { get; set; }
        public int? PROP_SortOrder { get; set; }
        public decimal? PROP_SysData { get; set; }
        public DateTime? PROP_Deleted { get; set; }
        public DateTime? PROP_TimeStamp { get; set; }

        public virtual ICollection<PROPX> PROPX { get; set; }
    }
}
