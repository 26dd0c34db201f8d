/*
 * Declares 39 int-backed enumerations, 15 with the WCMETA_ prefix and 24 with WCSYS_, holding only
 * constants and no methods or shared state. Every enum gives Unknown the value 0 and numbers the
 * rest from 1 upward in declaration order, with no gaps or repeats. In each enum a TimeStamp
 * member either ends the list or is followed only by V_-prefixed members. Some enums share their
 * whole numbering: the four *UX enums, and WGEQX with WGOPX. Other enums repeat member names at
 * different numbers, so an int taken from one enum cannot stand for the same-named member of
 * another.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Data.Descriptor
{
    /// <summary>
    /// Values run from 0 to 54 with no gaps, so PROP_TimeStamp's value also equals the count of
    /// members after Unknown. Each number is written out, so reordering these lines changes no
    /// value, but changing one does. Adding a member before PROP_TimeStamp means renumbering
    /// everything after it. A number saved under the old layout would then cast to a different
    /// name. Appending after PROP_TimeStamp leaves existing numbers intact.
    /// </summary>
    public enum WCMETA_PROPERTY
    {
        /// <summary>
        /// Zero is the default of any enum field, array slot or default(T). An unset variable of
        /// any enum in this file therefore reads as its Unknown member, never as its _PK member at
        /// 1.
        /// </summary>
        Unknown = 0,
        PROP_PK = 1,
        PROP_Property_REF = 2,
        PROP_Key = 3,
        PROP_Type = 4,
        PROP_PropertyType = 5,
        PROP_Display = 6,
        PROP_Name1 = 7,
        PROP_Name2 = 8,
        PROP_Name3 = 9,
        PROP_Name4 = 10,
        PROP_AddressKey = 11,
        PROP_Address1 = 12,
        PROP_Address2 = 13,
        PROP_Address3 = 14,
        PROP_Address4 = 15,
        PROP_POBox = 16,
        PROP_ZIPCode = 17,
        PROP_CityKey = 18,
        PROP_CityName = 19,
        PROP_CountryKey = 20,
        PROP_CountryName = 21,
        PROP_ObjectType = 22,
        PROP_ObjectNumber = 23,
        PROP_ObjectDescription = 24,
        PROP_CadastreNumber = 25,
        PROP_YearOfConstruction = 26,
        PROP_NoOfTenants = 27,
        PROP_NoOfFloors = 28,
        PROP_WaterFlow = 29,
        PROP_LogoFile = 30,
        PROP_Accessibility = 31,
        PROP_LogoImage = 32,
        PROP_MemoExt = 33,
        PROP_MemoInt = 34,
        PROP_MemoDispo = 35,
        PROP_Memo1 = 36,
        PROP_Memo2 = 37,
        PROP_Memo3 = 38,
        PROP_Responsible = 39,
        PROP_VVSNumber = 40,
        PROP_PlanExists = 41,
        PROP_Discount = 42,
        PROP_SendLetter = 43,
        PROP_SendState = 44,
        PROP_DateSendLetter = 45,
        PROP_Secured = 46,
        PROP_Map = 47,
        PROP_X_Coordinate = 48,
        PROP_Y_Coordinate = 49,
        PROP_Z_Coordinate = 50,
        PROP_SortOrder = 51,
        PROP_SysData = 52,
        PROP_Deleted = 53,
        /// <summary>
        /// Casting an int beyond the last value, such as (WCMETA_PROPERTY)55, compiles and runs
        /// without error. It yields an unnamed value whose ToString() is "55", and Enum.IsDefined
        /// returns false for it.
        /// </summary>
        PROP_TimeStamp = 54
    }
    /// <summary>
    /// Has no SortOrder, SysData or Deleted members. The two _FK members take 2 and 3, PPX_Type
    /// takes 4 and PPX_TimeStamp takes 5.
    /// </summary>
    public enum WCMETA_PROPX
    {
        Unknown = 0,
        PPX_PK = 1,
        PPX_Property_FK = 2,
        PPX_Participant_FK = 3,
        PPX_Type = 4,
        PPX_TimeStamp = 5
    }
    /// <summary>
    /// Shaped like WCMETA_PROPX but without a Type member, so RAX_TimeStamp is 4 where
    /// PPX_TimeStamp is 5. A TimeStamp number is therefore not shared across enums.
    /// </summary>
    public enum WCMETA_REATX
    {
        Unknown = 0,
        RAX_PK = 1,
        RAX_Method_FK = 2,
        RAX_Attribute_FK = 3,
        RAX_TimeStamp = 4
    }
    /// <summary>
    /// RA_SortOrder, RA_SysData, RA_Deleted and RA_TimeStamp take the last four values, 15 to 18.
    /// The same closing run of names recurs in many enums below, each time at different numbers.
    /// </summary>
    public enum WCMETA_REHABATTR
    {
        Unknown = 0,
        RA_PK = 1,
        RA_Rehab_FK = 2,
        RA_TypeFlag = 3,
        RA_Type = 4,
        RA_Code = 5,
        RA_Description = 6,
        RA_Quantity1 = 7,
        RA_Quantity2 = 8,
        RA_TableDir_REF = 9,
        RA_Field = 10,
        RA_Property = 11,
        RA_FromInfo = 12,
        RA_ToInfo = 13,
        RA_Length = 14,
        RA_SortOrder = 15,
        RA_SysData = 16,
        RA_Deleted = 17,
        RA_TimeStamp = 18
    }
    /// <summary>
    /// REHA_TimeStamp at 21 is followed by V_REHA_Key at 22. Every V_-prefixed member in this file
    /// is numbered after the TimeStamp member of its enum in the same way.
    /// </summary>
    public enum WCMETA_REHABILITATION
    {
        Unknown = 0,
        REHA_PK = 1,
        REHA_Ordinal = 2,
        REHA_Country = 3,
        REHA_Language = 4,
        REHA_BaseType = 5,
        REHA_CustomType = 6,
        REHA_Version = 7,
        REHA_Created = 8,
        REHA_Updated = 9,
        REHA_Description = 10,
        REHA_Catalog_REF = 11,
        REHA_CatPro_REF = 12,
        REHA_Template_REF = 13,
        REHA_Style = 14,
        REHA_Memo = 15,
        REHA_DefaultCurrency = 16,
        REHA_DefaultLengthUnit = 17,
        REHA_SortOrder = 18,
        REHA_SysData = 19,
        REHA_Deleted = 20,
        REHA_TimeStamp = 21,
        V_REHA_Key = 22
    }
    /// <summary>
    /// Runs from 0 to 62, the widest WCMETA_ enum. SM_TimeStamp is 59, and the three V_SM_ members
    /// take 60, 61 and 62.
    /// </summary>
    public enum WCMETA_SINGLEMETHOD
    {
        Unknown = 0,
        SM_PK = 1,
        SM_Rehab_FK = 2,
        SM_MethodGroup_FK = 3,
        SM_Key = 4,
        SM_Type = 5,
        SM_EvalGroup = 6,
        SM_DefectGroup = 7,
        SM_ProductGroup = 8,
        SM_Standard = 9,
        SM_WorkProc = 10,
        SM_Number = 11,
        SM_Position = 12,
        SM_SubPosition = 13,
        SM_ItemNo = 14,
        SM_Text1 = 15,
        SM_Text2 = 16,
        SM_Text3 = 17,
        SM_PurchasePrice = 18,
        SM_PurchaseDate = 19,
        SM_Quantity1 = 20,
        SM_Quantity2 = 21,
        SM_Quantity3 = 22,
        SM_Unit = 23,
        SM_Price1 = 24,
        SM_Price2 = 25,
        SM_Price3 = 26,
        SM_VATRate = 27,
        SM_Status = 28,
        SM_ObjectType = 29,
        SM_WholeLength = 30,
        SM_LengthType = 31,
        SM_DefaultLength = 32,
        SM_DefaultLengthUnit = 33,
        SM_AttributeLimit = 34,
        SM_Accessible = 35,
        SM_Lifetime = 36,
        SM_Color = 37,
        SM_Symbol = 38,
        SM_Discount = 39,
        SM_FixedPrice = 40,
        SM_RevenueAccount = 41,
        SM_RevenuePrice = 42,
        SM_RevenueMargin = 43,
        SM_GoverningPosition = 44,
        SM_MinLengthCharge = 45,
        SM_WastageCharge = 46,
        SM_PerformAcceptance = 47,
        SM_Supplier_REF = 48,
        SM_SupplierReference = 49,
        SM_OnStock = 50,
        SM_LastUsed = 51,
        SM_OrderDate = 52,
        SM_Equipment_REF = 53,
        SM_Operator_REF = 54,
        SM_Memo = 55,
        SM_SortOrder = 56,
        SM_SysData = 57,
        SM_Deleted = 58,
        SM_TimeStamp = 59,
        V_SM_Section = 60,
        V_SM_Lateral = 61,
        V_SM_Manhole = 62
    }
    /// <summary>
    /// SCX_SortOrder at 4 sits between the two _FK members and SCX_TimeStamp at 5. There are no
    /// SysData or Deleted members.
    /// </summary>
    public enum WCMETA_SMCPX
    {
        Unknown = 0,
        SCX_PK = 1,
        SCX_SingleMethod_FK = 2,
        SCX_CostPosition_FK = 3,
        SCX_SortOrder = 4,
        SCX_TimeStamp = 5
    }
    /// <summary>
    /// Shares member names with WCMETA_SINGLEMETHOD but not their numbers. SDX_Rehab_FK and
    /// SM_Rehab_FK are both 2, yet SDX_MethodGroup_FK is 5 where SM_MethodGroup_FK is 3. The
    /// closing run SortOrder, SysData, Deleted and TimeStamp takes 33 to 36.
    /// </summary>
    public enum WCMETA_SMDGX
    {
        Unknown = 0,
        SDX_PK = 1,
        SDX_Rehab_FK = 2,
        SDX_Key = 3,
        SDX_Type = 4,
        SDX_MethodGroup_FK = 5,
        SDX_SingleMethod_FK = 6,
        SDX_Catalog_REF = 7,
        SDX_BaseCode_REF = 8,
        SDX_CharExt_REF = 9,
        SDX_DefectMask = 10,
        SDX_DefectCode = 11,
        SDX_Observation = 12,
        SDX_Material = 13,
        SDX_Shape = 14,
        SDX_Size1 = 15,
        SDX_Size2 = 16,
        SDX_Construction = 17,
        SDX_ObjectType = 18,
        SDX_WholeLength = 19,
        SDX_DefaultLength = 20,
        SDX_AttributeLimit = 21,
        SDX_Accessible = 22,
        SDX_Standard = 23,
        SDX_Memo = 24,
        SDX_Control = 25,
        SDX_EvalGroup = 26,
        SDX_DefectGroup = 27,
        SDX_TiffanyGroup = 28,
        SDX_Priority = 29,
        SDX_Action1 = 30,
        SDX_Action2 = 31,
        SDX_Action3 = 32,
        SDX_SortOrder = 33,
        SDX_SysData = 34,
        SDX_Deleted = 35,
        SDX_TimeStamp = 36
    }
    /// <summary>
    /// TX_Control at 13 comes just before the closing run at 14 to 17.
    /// </summary>
    public enum WCMETA_TAX
    {
        Unknown = 0,
        TX_PK = 1,
        TX_Key = 2,
        TX_Type = 3,
        TX_Description1 = 4,
        TX_Description2 = 5,
        TX_Percentage1 = 6,
        TX_Percentage2 = 7,
        TX_Value1 = 8,
        TX_Value2 = 9,
        TX_Position = 10,
        TX_AccountNo = 11,
        TX_TaxNumber = 12,
        TX_Control = 13,
        TX_SortOrder = 14,
        TX_SysData = 15,
        TX_Deleted = 16,
        TX_TimeStamp = 17
    }
    /// <summary>
    /// Has two parallel groups in the same order, Term, Discount, Text, Days: TP_First* at 2 to 5
    /// and TP_2nd* at 6 to 9. Adding 4 to a First member gives its 2nd counterpart, for example
    /// TP_FirstDays 5 becomes TP_2ndDays 9.
    /// </summary>
    public enum WCMETA_TOFP
    {
        Unknown = 0,
        TP_PK = 1,
        TP_FirstTerm = 2,
        TP_FirstDiscount = 3,
        TP_FirstText = 4,
        TP_FirstDays = 5,
        TP_2ndTerm = 6,
        TP_2ndDiscount = 7,
        TP_2ndText = 8,
        TP_2ndDays = 9,
        TP_SortOrder = 10,
        TP_SysData = 11,
        TP_Deleted = 12,
        TP_TimeStamp = 13
    }
    /// <summary>
    /// Numbered exactly like WCMETA_WGOPX. Both have PK 1, WorkGroup_FK 2, their own third member
    /// at 3, Type 4, SortOrder 5, SysData 6 and TimeStamp 7. An int taken from one therefore casts
    /// to the same-position member of the other. Neither enum has a Deleted member.
    /// </summary>
    public enum WCMETA_WGEQX
    {
        Unknown = 0,
        WGEQX_PK = 1,
        WGEQX_WorkGroup_FK = 2,
        WGEQX_Equipment_FK = 3,
        WGEQX_Type = 4,
        WGEQX_SortOrder = 5,
        WGEQX_SysData = 6,
        WGEQX_TimeStamp = 7
    }
    /// <summary>
    /// Any renumbering here has to be repeated in WCMETA_WGEQX to keep the two layouts aligned
    /// value for value.
    /// </summary>
    public enum WCMETA_WGOPX
    {
        Unknown = 0,
        WGOPX_PK = 1,
        WGOPX_WorkGroup_FK = 2,
        WGOPX_Operator_FK = 3,
        WGOPX_Type = 4,
        WGOPX_SortOrder = 5,
        WGOPX_SysData = 6,
        WGOPX_TimeStamp = 7
    }
    /// <summary>
    /// WWX_ExportType through WWX_PlanName (7 to 14) repeat, in the same order, WG_ExportType
    /// through WG_PlanName of WCMETA_WORKGROUP (11 to 18). The two differ by 4, for example
    /// WWX_MessageType 12 against WG_MessageType 16.
    /// </summary>
    public enum WCMETA_WGWPX
    {
        Unknown = 0,
        WWX_PK = 1,
        WWX_WorkGroup = 2,
        WWX_WorkProc = 3,
        WWX_Login = 4,
        WWX_WorkGroup_REF = 5,
        WWX_WorkProc_REF = 6,
        WWX_ExportType = 7,
        WWX_ExportHost = 8,
        WWX_ExportFolder = 9,
        WWX_ExportUser = 10,
        WWX_ExportPassword = 11,
        WWX_MessageType = 12,
        WWX_MessageReceiver = 13,
        WWX_PlanName = 14,
        WWX_SortOrder = 15,
        WWX_SysData = 16,
        WWX_Deleted = 17,
        WWX_TimeStamp = 18
    }
    /// <summary>
    /// WG_NoOfOperators and WG_NoOfEquipments at 7 and 8 are followed by the _REF members in the
    /// opposite order: WG_Equipment_REF at 9, then WG_Operator_REF at 10.
    /// </summary>
    public enum WCMETA_WORKGROUP
    {
        Unknown = 0,
        WG_PK = 1,
        WG_Key = 2,
        WG_Type = 3,
        WG_Number = 4,
        WG_Responsibe = 5,
        WG_Description = 6,
        WG_NoOfOperators = 7,
        WG_NoOfEquipments = 8,
        WG_Equipment_REF = 9,
        WG_Operator_REF = 10,
        WG_ExportType = 11,
        WG_ExportHost = 12,
        WG_ExportFolder = 13,
        WG_ExportUser = 14,
        WG_ExportPassword = 15,
        WG_MessageType = 16,
        WG_MessageReceiver = 17,
        WG_PlanName = 18,
        WG_SortOrder = 19,
        WG_SysData = 20,
        WG_Deleted = 21,
        WG_TimeStamp = 22
    }
    /// <summary>
    /// After WP_Template_REF at 5, the closing run WP_SortOrder through WP_TimeStamp takes 6 to 9.
    /// </summary>
    public enum WCMETA_WORKPROC
    {
        Unknown = 0,
        WP_PK = 1,
        WP_Key = 2,
        WP_Number = 3,
        WP_Description = 4,
        WP_Template_REF = 5,
        WP_SortOrder = 6,
        WP_SysData = 7,
        WP_Deleted = 8,
        WP_TimeStamp = 9
    }
    /// <summary>
    /// The connection members form two blocks of eleven: CDIR_DatabaseType to CDIR_HostDir_REF at
    /// 19 to 29, and the Alt-prefixed copies at 30 to 40. Each Alt member is its plain counterpart
    /// plus 11, for example CDIR_Port 22 and CDIR_AltPort 33.
    /// </summary>
    public enum WCSYS_CATDIR
    {
        Unknown = 0,
        CDIR_PK = 1,
        CDIR_Mandator_FK = 2,
        CDIR_Key = 3,
        CDIR_BaseType = 4,
        CDIR_CustomType = 5,
        CDIR_Country = 6,
        CDIR_Language = 7,
        CDIR_ObjectType = 8,
        CDIR_Version = 9,
        CDIR_Description = 10,
        CDIR_Installed = 11,
        CDIR_Visible = 12,
        CDIR_WebVisible = 13,
        CDIR_ShowInSidebar = 14,
        CDIR_Usage = 15,
        CDIR_Status = 16,
        CDIR_Owner = 17,
        CDIR_Workstation_ID = 18,
        CDIR_DatabaseType = 19,
        CDIR_Authentication = 20,
        CDIR_ServerOrPath = 21,
        CDIR_Port = 22,
        CDIR_Service = 23,
        CDIR_Database = 24,
        CDIR_DatabaseOption = 25,
        CDIR_User = 26,
        CDIR_Password = 27,
        CDIR_Encrypted = 28,
        CDIR_HostDir_REF = 29,
        CDIR_AltDatabaseType = 30,
        CDIR_AltAuthentication = 31,
        CDIR_AltServerOrPath = 32,
        CDIR_AltPort = 33,
        CDIR_AltService = 34,
        CDIR_AltDatabase = 35,
        CDIR_AltDatabaseOption = 36,
        CDIR_AltUser = 37,
        CDIR_AltPassword = 38,
        CDIR_AltEncrypted = 39,
        CDIR_AltHostDir_REF = 40,
        CDIR_Profile_REF = 41,
        CDIR_GUID_REF = 42,
        CDIR_Ordinal_ID = 43,
        CDIR_CreationDate = 44,
        CDIR_LastDate = 45,
        CDIR_LastUsed = 46,
        CDIR_LastUsedBy = 47,
        CDIR_LastProcess = 48,
        CDIR_Lang_REF = 49,
        CDIR_SortOrder = 50,
        CDIR_SysData = 51,
        CDIR_Deleted = 52,
        CDIR_TimeStamp = 53,
        /// <summary>
        /// V_CDIR_DataSource and V_CDIR_AltDataSource take 54 and 55, after CDIR_TimeStamp at 53.
        /// </summary>
        V_CDIR_DataSource = 54,
        V_CDIR_AltDataSource = 55
    }
    /// <summary>
    /// Numbered identically to WCSYS_HOSTUX, WCSYS_METAUX and WCSYS_PROJUX. All four have PK 1, the
    /// directory _FK 2, User_FK 3, StartDate 4, ExpirationDate 5 and TimeStamp 6. An int read
    /// through any one of the four names the same position in the others.
    /// </summary>
    public enum WCSYS_CATUX
    {
        Unknown = 0,
        CUX_PK = 1,
        CUX_CatalogDir_FK = 2,
        CUX_User_FK = 3,
        CUX_StartDate = 4,
        CUX_ExpirationDate = 5,
        CUX_TimeStamp = 6
    }
    /// <summary>
    /// None of these enums has the Flags attribute, and their values are consecutive. Combining
    /// members with | therefore gives another member's number or an unnamed value, not a set. For
    /// example, CR_Mandator_FK (2) | CR_UserGroup_FK (3) gives 3, which is CR_UserGroup_FK again.
    /// </summary>
    public enum WCSYS_CR
    {
        Unknown = 0,
        CR_PK = 1,
        CR_Mandator_FK = 2,
        CR_UserGroup_FK = 3,
        CR_TableDir_FK = 4,
        CR_ColumnName = 5,
        CR_LevelMask = 6,
        CR_TimeStamp = 7
    }
    /// <summary>
    /// Has a single connection block and no Alt-prefixed members, unlike the CATDIR, METADIR and
    /// PROJDIR enums. V_HDIR_DataSource at 36 follows HDIR_TimeStamp at 35.
    /// </summary>
    public enum WCSYS_HOSTDIR
    {
        Unknown = 0,
        HDIR_PK = 1,
        HDIR_Mandator_FK = 2,
        HDIR_Key = 3,
        HDIR_Type = 4,
        HDIR_Description = 5,
        HDIR_GlobalVisible = 6,
        HDIR_WebVisible = 7,
        HDIR_IsDefault = 8,
        HDIR_Usage = 9,
        HDIR_Status = 10,
        HDIR_Workstation_ID = 11,
        HDIR_Proxy = 12,
        HDIR_ServiceType = 13,
        HDIR_Authentication = 14,
        HDIR_ServerOrPath = 15,
        HDIR_Port = 16,
        HDIR_Service = 17,
        HDIR_ServiceOption = 18,
        HDIR_Process = 19,
        HDIR_RootDirectory = 20,
        HDIR_User = 21,
        HDIR_Password = 22,
        HDIR_Encrypted = 23,
        HDIR_GUID_REF = 24,
        HDIR_Ordinal_ID = 25,
        HDIR_CreationDate = 26,
        HDIR_LastDate = 27,
        HDIR_Owner = 28,
        HDIR_LastUsed = 29,
        HDIR_LastUsedBy = 30,
        HDIR_LastProcess = 31,
        HDIR_SortOrder = 32,
        HDIR_SysData = 33,
        HDIR_Deleted = 34,
        HDIR_TimeStamp = 35,
        V_HDIR_DataSource = 36
    }
    /// <summary>
    /// Uses the same six-value numbering as WCSYS_CATUX, with HUX_HostDir_FK in second place at 2.
    /// </summary>
    public enum WCSYS_HOSTUX
    {
        Unknown = 0,
        HUX_PK = 1,
        HUX_HostDir_FK = 2,
        HUX_User_FK = 3,
        HUX_StartDate = 4,
        HUX_ExpirationDate = 5,
        HUX_TimeStamp = 6
    }
    /// <summary>
    /// Both this enum and WCSYS_LANG run from 0 to 11 and share Program_FK 2 and User_FK 3. From 4
    /// to 7 they differ: INI_Section is 4, while LANG_Section is 5. Their closing runs line up
    /// again at 8 to 11.
    /// </summary>
    public enum WCSYS_INI
    {
        Unknown = 0,
        INI_PK = 1,
        INI_Program_FK = 2,
        INI_User_FK = 3,
        INI_Section = 4,
        INI_Key = 5,
        INI_Value = 6,
        INI_Control = 7,
        INI_SortOrder = 8,
        INI_SysData = 9,
        INI_Deleted = 10,
        INI_TimeStamp = 11
    }
    public enum WCSYS_LANG
    {
        Unknown = 0,
        LANG_PK = 1,
        LANG_Program_FK = 2,
        LANG_User_FK = 3,
        /// <summary>
        /// LANG_Language taking 4 is what moves LANG_Section and LANG_Key one place past
        /// INI_Section and INI_Key.
        /// </summary>
        LANG_Language = 4,
        LANG_Section = 5,
        LANG_Key = 6,
        LANG_Caption = 7,
        LANG_SortOrder = 8,
        LANG_SysData = 9,
        LANG_Deleted = 10,
        LANG_TimeStamp = 11
    }
    /// <summary>
    /// Runs from 0 to 24 with no _FK or _REF members. M_SortOrder through M_TimeStamp close it at
    /// 21 to 24.
    /// </summary>
    public enum WCSYS_MANDATOR
    {
        Unknown = 0,
        M_PK = 1,
        M_Key = 2,
        M_Display = 3,
        M_Title = 4,
        M_Name1 = 5,
        M_Name2 = 6,
        M_Address1 = 7,
        M_Address2 = 8,
        M_POBox = 9,
        M_ZipCode = 10,
        M_City = 11,
        M_Country = 12,
        M_Phone1 = 13,
        M_Phone2 = 14,
        M_Email = 15,
        M_Homepage = 16,
        M_LogoFile = 17,
        M_LogoImage = 18,
        M_Contact = 19,
        M_Memo = 20,
        M_SortOrder = 21,
        M_SysData = 22,
        M_Deleted = 23,
        M_TimeStamp = 24
    }
    /// <summary>
    /// Values 12 to 41 line up with WCSYS_PROJDIR, so MDIR_Port and PDIR_Port are both 15.
    /// WCSYS_CATDIR has the same connection names seven higher, for example CDIR_Port 22. Values 6
    /// to 10 and from 42 on do not line up. MDIR_Usage is 9 while PDIR_Usage is 6, and at 42 this
    /// enum has MDIR_SortOrder where PROJDIR has PDIR_RecKey1.
    /// </summary>
    public enum WCSYS_METADIR
    {
        Unknown = 0,
        MDIR_PK = 1,
        MDIR_Mandator_FK = 2,
        MDIR_Key = 3,
        MDIR_Type = 4,
        MDIR_Description = 5,
        MDIR_GlobalVisible = 6,
        MDIR_WebVisible = 7,
        MDIR_ShowInSidebar = 8,
        MDIR_Usage = 9,
        MDIR_Status = 10,
        MDIR_Workstation_ID = 11,
        MDIR_DatabaseType = 12,
        MDIR_Authentication = 13,
        MDIR_ServerOrPath = 14,
        MDIR_Port = 15,
        MDIR_Service = 16,
        MDIR_Database = 17,
        MDIR_DatabaseOption = 18,
        MDIR_User = 19,
        MDIR_Password = 20,
        MDIR_Encrypted = 21,
        MDIR_HostDir_REF = 22,
        MDIR_AltDatabaseType = 23,
        MDIR_AltAuthentication = 24,
        MDIR_AltServerOrPath = 25,
        MDIR_AltPort = 26,
        MDIR_AltService = 27,
        MDIR_AltDatabase = 28,
        MDIR_AltDatabaseOption = 29,
        MDIR_AltUser = 30,
        MDIR_AltPassword = 31,
        MDIR_AltEncrypted = 32,
        MDIR_AltHostDir_REF = 33,
        MDIR_GUID_REF = 34,
        MDIR_Ordinal_ID = 35,
        MDIR_CreationDate = 36,
        MDIR_LastDate = 37,
        MDIR_Owner = 38,
        MDIR_LastUsed = 39,
        MDIR_LastUsedBy = 40,
        MIDR_LastProcess = 41,
        MDIR_SortOrder = 42,
        MDIR_SysData = 43,
        MDIR_Deleted = 44,
        MDIR_TimeStamp = 45,
        V_MDIR_DataSource = 46,
        V_MDIR_AltDataSource = 47
    }
    /// <summary>
    /// Uses the same numbering as WCSYS_CATUX, with MUX_MetaDir_FK in second place at 2.
    /// </summary>
    public enum WCSYS_METAUX
    {
        Unknown = 0,
        MUX_PK = 1,
        MUX_MetaDir_FK = 2,
        MUX_User_FK = 3,
        MUX_StartDate = 4,
        MUX_ExpirationDate = 5,
        MUX_TimeStamp = 6
    }
    /// <summary>
    /// Runs from 0 to 28. PROC_SortOrder through PROC_TimeStamp close it at 25 to 28.
    /// </summary>
    public enum WCSYS_PROCESS
    {
        Unknown = 0,
        PROC_PK = 1,
        PROC_Mandator_FK = 2,
        PROC_UserGroup_FK = 3,
        PROC_Number = 4,
        PROC_Key1 = 5,
        PROC_Key2 = 6,
        PROC_Type = 7,
        PROC_Description = 8,
        PROC_RuleName = 9,
        PROC_GlobalVisible = 10,
        PROC_WebVisible = 11,
        PROC_CreationDate = 12,
        PROC_SentTime = 13,
        PROC_ExecTime = 14,
        PROC_Priority = 15,
        PROC_Status = 16,
        PROC_Sender = 17,
        PROC_Recipient_REF = 18,
        PROC_RetryOnAbort = 19,
        PROC_NotifyFinished = 20,
        PROC_NotifyAborted = 21,
        PROC_StartTime = 22,
        PROC_EndTime = 23,
        PROC_AbortReason = 24,
        PROC_SortOrder = 25,
        PROC_SysData = 26,
        PROC_Deleted = 27,
        PROC_TimeStamp = 28
    }
    /// <summary>
    /// Has only five members, 0 to 4, with no SortOrder, SysData or Deleted. PROG_TimeStamp is 4.
    /// </summary>
    public enum WCSYS_PROGRAM
    {
        Unknown = 0,
        PROG_PK = 1,
        PROG_Key = 2,
        PROG_Ordinal_REF = 3,
        PROG_TimeStamp = 4
    }
    /// <summary>
    /// Numbered groups stay consecutive: PV_ColWidth1 to 3 at 16 to 18, and PV_DefaultFont1 to 3 at
    /// 26 to 28. Within a group, the member ending in n is the first member's value plus n − 1, for
    /// example PV_DefaultFont3 = 26 + 2 = 28.
    /// </summary>
    public enum WCSYS_PROGVIEW
    {
        Unknown = 0,
        PV_PK = 1,
        PV_Program_FK = 2,
        PV_ProgView_REF = 3,
        PV_Ordinal = 4,
        PV_Key = 5,
        PV_Type = 6,
        PV_Description = 7,
        PV_DataArrayType = 8,
        PV_MainTable = 9,
        PV_Left = 10,
        PV_Top = 11,
        PV_Width = 12,
        PV_Height = 13,
        PV_Color = 14,
        PV_RowHeight = 15,
        PV_ColWidth1 = 16,
        PV_ColWidth2 = 17,
        PV_ColWidth3 = 18,
        PV_PaperFormat = 19,
        PV_PaperOrientation = 20,
        PV_Printer1 = 21,
        PV_Printer2 = 22,
        PV_PrinterTray = 23,
        PV_PrintProcess = 24,
        PV_NoOfCopies = 25,
        PV_DefaultFont1 = 26,
        PV_DefaultFont2 = 27,
        PV_DefaultFont3 = 28,
        PV_LogoFile = 29,
        PV_LogoImage = 30,
        PV_HeaderText = 31,
        PV_FooterText = 32,
        PV_PromoText = 33,
        PV_ColBehavior = 34,
        PV_SortOrder = 35,
        PV_SysData = 36,
        PV_Deleted = 37,
        PV_TimeStamp = 38,
    }
    public enum WCSYS_PROJDIR
    {
        Unknown = 0,
        PDIR_PK = 1,
        PDIR_Mandator_FK = 2,
        PDIR_Key = 3,
        PDIR_Type = 4,
        PDIR_Description = 5,
        PDIR_Usage = 6,
        PDIR_Status = 7,
        PDIR_GlobalVisible = 8,
        PDIR_WebVisible = 9,
        PDIR_ShowInSidebar = 10,
        PDIR_Workstation_ID = 11,
        PDIR_DatabaseType = 12,
        PDIR_Authentication = 13,
        PDIR_ServerOrPath = 14,
        PDIR_Port = 15,
        PDIR_Service = 16,
        PDIR_Database = 17,
        PDIR_DatabaseOption = 18,
        PDIR_User = 19,
        PDIR_Password = 20,
        PDIR_Encrypted = 21,
        PDIR_HostDir_REF = 22,
        PDIR_AltDatabaseType = 23,
        PDIR_AltAuthentication = 24,
        PDIR_AltServerOrPath = 25,
        PDIR_AltPort = 26,
        PDIR_AltService = 27,
        PDIR_AltDatabase = 28,
        PDIR_AltDatabaseOption = 29,
        PDIR_AltUser = 30,
        PDIR_AltPassword = 31,
        PDIR_AltEncrypted = 32,
        PDIR_AltHostDir_REF = 33,
        PDIR_GUID_REF = 34,
        PDIR_Ordinal_ID = 35,
        PDIR_CreationDate = 36,
        PDIR_LastDate = 37,
        PDIR_Owner = 38,
        PDIR_LastUsed = 39,
        PDIR_LastUsedBy = 40,
        PDIR_LastProcess = 41,
        /// <summary>
        /// PDIR_RecKey1 through PDIR_Memo occupy 42 to 46. This pushes the closing run to 47 to 50
        /// and the three V_PDIR_ members to 51 to 53.
        /// </summary>
        PDIR_RecKey1 = 42,
        PDIR_RecKey2 = 43,
        PDIR_RecKey3 = 44,
        PDIR_OrderNumber = 45,
        PDIR_Memo = 46,
        PDIR_SortOrder = 47,
        PDIR_SysData = 48,
        PDIR_Deleted = 49,
        PDIR_TimeStamp = 50,
        V_PDIR_DataSource = 51,
        V_PDIR_AltDataSource = 52,
        V_PDIR_PlanName = 53
    }
    /// <summary>
    /// Uses the same numbering as WCSYS_CATUX, with PUX_ProjectDir_FK in second place at 2.
    /// </summary>
    public enum WCSYS_PROJUX
    {
        Unknown = 0,
        PUX_PK = 1,
        PUX_ProjectDir_FK = 2,
        PUX_User_FK = 3,
        PUX_StartDate = 4,
        PUX_ExpirationDate = 5,
        PUX_TimeStamp = 6
    }
    /// <summary>
    /// Runs from 0 to 17. CLASS_NumberFrom and CLASS_NumberTo are adjacent at 5 and 6, and the
    /// closing run takes 14 to 17.
    /// </summary>
    public enum WCSYS_SYSCLASS
    {
        Unknown = 0,
        CLASS_PK = 1,
        CLASS_Template_FK = 2,
        CLASS_Key = 3,
        CLASS_Type = 4,
        CLASS_NumberFrom = 5,
        CLASS_NumberTo = 6,
        CLASS_Description = 7,
        CLASS_Color = 8,
        CLASS_TextA = 9,
        CLASS_TextB = 10,
        CLASS_ButtonColor = 11,
        CLASS_ButtonCaption = 12,
        CLASS_State = 13,
        CLASS_SortOrder = 14,
        CLASS_SysData = 15,
        CLASS_Deleted = 16,
        CLASS_TimeStamp = 17
    }
    /// <summary>
    /// Runs from 0 to 78, the widest enum here. COL_TimeStamp is 74, and four V_COL_ members take
    /// 75 to 78. Numbered triplets stay consecutive: COL_ControlInitValue1 to 3 at 55 to 57, and
    /// COL_Font1 to 3 at 63 to 65.
    /// </summary>
    public enum WCSYS_SYSCOL
    {
        Unknown = 0,
        COL_PK = 1,
        COL_Template_FK = 2,
        COL_ProgView_FK = 3,
        COL_Column_REF = 4,
        COL_BasedOn_REF = 5,
        COL_Bound_TableDir_REF = 6,
        COL_Bound_Column = 7,
        COL_Caption = 8,
        COL_ToolTip = 9,
        COL_SubViewOrField = 10,
        COL_VirtualExpression = 11,
        COL_Mapping_ID = 12,
        COL_Export_ID = 13,
        COL_Category = 14,
        COL_GroupLevel = 15,
        COL_AccessLevel = 16,
        COL_ProcessLevel = 17,
        COL_DataType = 18,
        COL_Length = 19,
        COL_MinLength = 20,
        COL_TextRange = 21,
        COL_RangeFrom = 22,
        COL_RangeTo = 23,
        COL_Steps = 24,
        COL_Precision = 25,
        COL_Unit = 26,
        COL_Multiplier = 27,
        COL_StateBits = 28,
        COL_Visible = 29,
        COL_ReadOnly = 30,
        COL_Mandatory = 31,
        COL_Virtual = 32,
        COL_ValueTransfer = 33,
        COL_TransferTo = 34,
        COL_HasExtended = 35,
        COL_Default = 36,
        COL_InputFmt = 37,
        COL_DisplayFmt = 38,
        COL_PasswordChar = 39,
        COL_EvalObjSymbol = 40,
        COL_EvalObjColor = 41,
        COL_DataSourceType = 42,
        COL_DataSource = 43,
        COL_DataSourceDisplay = 44,
        COL_DataSourceField = 45,
        COL_DataSourceFilter = 46,
        COL_DataSourceSortField = 47,
        COL_DataSourceVariant = 48,
        COL_ImportMap = 49,
        COL_ExportMap = 50,
        COL_TabIndex = 51,
        COL_RowIndex = 52,
        COL_ColIndex = 53,
        COL_ControlType = 54,
        COL_ControlInitValue1 = 55,
        COL_ControlInitValue2 = 56,
        COL_ControlInitValue3 = 57,
        COL_TextAlign = 58,
        COL_Left = 59,
        COL_Top = 60,
        COL_Width = 61,
        COL_Height = 62,
        COL_Font1 = 63,
        COL_Font2 = 64,
        COL_Font3 = 65,
        COL_ForeColor = 66,
        COL_BackColor = 67,
        COL_Condition = 68,
        COL_ColorCondition = 69,
        COL_State = 70,
        COL_SortOrder = 71,
        COL_SysData = 72,
        COL_Deleted = 73,
        COL_TimeStamp = 74,
        V_COL_HasValueList = 75,
        V_COL_ProgViewType = 76,
        V_COL_Source = 77,
        V_COL_IsStandalone = 78
    }
    /// <summary>
    /// V_COND_Field at 12 follows COND_TimeStamp at 11.
    /// </summary>
    public enum WCSYS_SYSCOLCOND
    {
        Unknown = 0,
        COND_PK = 1,
        COND_Extension_FK = 2,
        COND_Bound_TableDir_FK = 3,
        COND_Bound_Column = 4,
        COND_Operator = 5,
        COND_Value = 6,
        COND_Linkage = 7,
        COND_SortOrder = 8,
        COND_SysData = 9,
        COND_Deleted = 10,
        COND_TimeStamp = 11,
        V_COND_Field = 12
    }
    /// <summary>
    /// EXT_Operator and EXT_Value are 6 and 7 here, while COND_Operator and COND_Value are 5 and 6
    /// in WCSYS_SYSCOLCOND. These like-named members do not share numbers.
    /// </summary>
    public enum WCSYS_SYSCOLEXT
    {
        Unknown = 0,
        EXT_PK = 1,
        EXT_Template_FK = 2,
        EXT_Column_FK = 3,
        EXT_Type = 4,
        EXT_Property = 5,
        EXT_Operator = 6,
        EXT_Value = 7,
        EXT_Control = 8,
        EXT_SortOrder = 9,
        EXT_SysData = 10,
        EXT_Deleted = 11,
        EXT_TimeStamp = 12,
        V_EXT_Field = 13
    }
    /// <summary>
    /// Has no SortOrder member. CTX_SysData, CTX_Deleted and CTX_TimeStamp close it at 5 to 7.
    /// </summary>
    public enum WCSYS_SYSCTX
    {
        Unknown = 0,
        CTX_PK = 1,
        CTX_CatalogDir_FK = 2,
        CTX_Template_FK = 3,
        CTX_IsStart = 4,
        CTX_SysData = 5,
        CTX_Deleted = 6,
        CTX_TimeStamp = 7
    }
    /// <summary>
    /// After DAT_Collective at 5, the closing run takes 6 to 9.
    /// </summary>
    public enum WCSYS_SYSDAT
    {
        Unknown = 0,
        DAT_PK = 1,
        DAT_Type = 2,
        DAT_Description = 3,
        DAT_Table_ID = 4,
        DAT_Collective = 5,
        DAT_SortOrder = 6,
        DAT_SysData = 7,
        DAT_Deleted = 8,
        DAT_TimeStamp = 9,
    }
    /// <summary>
    /// LIST_Icon_ID and LIST_Icon_Image are 11 and 12 here, while the same-named pair in
    /// WCSYS_SYSSYMBOL is 5 and 6.
    /// </summary>
    public enum WCSYS_SYSLIST
    {
        Unknown = 0,
        LIST_PK = 1,
        LIST_Name = 2,
        LIST_Variant_REF = 3,
        LIST_BasedOn_REF = 4,
        LIST_Item = 5,
        LIST_Caption = 6,
        LIST_Description = 7,
        LIST_Comment = 8,
        LIST_Internal = 9,
        LIST_Color = 10,
        LIST_Icon_ID = 11,
        LIST_Icon_Image = 12,
        LIST_State = 13,
        LIST_SortOrder = 14,
        LIST_SysData = 15,
        LIST_Deleted = 16,
        LIST_TimeStamp = 17,
    }
    /// <summary>
    /// L_Count, L_Start, L_Max, L_Step and L_Result run from 15 to 19. L_Memo at 20 and the closing
    /// run at 21 to 24 follow them.
    /// </summary>
    public enum WCSYS_SYSLOG
    {
        Unknown = 0,
        L_PK = 1,
        L_Database_REF = 2,
        L_TableDir_REF = 3,
        L_Record_REF = 4,
        L_Reference_REF = 5,
        L_Key = 6,
        L_Type = 7,
        L_Status = 8,
        L_DateTime = 9,
        L_User = 10,
        L_Workstation = 11,
        L_Appendix = 12,
        L_Version = 13,
        L_GUID = 14,
        L_Count = 15,
        L_Start = 16,
        L_Max = 17,
        L_Step = 18,
        L_Result = 19,
        L_Memo = 20,
        L_SortOrder = 21,
        L_SysData = 22,
        L_Deleted = 23,
        L_TimeStamp = 24,
    }
    /// <summary>
    /// SYM_Bound_Column is 8 here, COL_Bound_Column is 7 in WCSYS_SYSCOL, and COND_Bound_Column is
    /// 4 in WCSYS_SYSCOLCOND. The shared name carries three different numbers.
    /// </summary>
    public enum WCSYS_SYSSYMBOL
    {
        Unknown = 0,
        SYM_PK = 1,
        SYM_Template_FK = 2,
        SYM_Key = 3,
        SYM_Type = 4,
        SYM_Icon_ID = 5,
        SYM_Icon_Image = 6,
        SYM_Color = 7,
        SYM_Bound_Column = 8,
        SYM_Bound_Value = 9,
        SYM_ObsCode_Value = 10,
        SYM_State = 11,
        SYM_SortOrder = 12,
        SYM_SysData = 13,
        SYM_Deleted = 14,
        SYM_TimeStamp = 15
    }
}
