/*
 * Declares column-style enumerations in two groups, the WCMETA enums and the WCCAT enums, and
 * holds no logic of its own. Every enum begins with Unknown at 0, so default(T), a
 * zero-initialised field or a cast from 0 reads as Unknown rather than a real member. No other
 * member has an explicit value, so each takes the previous value plus one and its number equals
 * its position after Unknown. Inserting, removing or reordering a member therefore renumbers every
 * member below it, and any integer already held for a later member would then name a different
 * member.
 */
using System.Data.SqlClient;
using ValvaRia.Core.Models;

namespace TORLATIX.ValvaRia.Data.Descriptor
{
    #region WCMETA-TABLES
    public enum WCMETA_METAIDX
    {
        /// <summary>
        /// Casting an integer outside 0..76 to this type does not fail; the result is simply an
        /// unnamed value, which Enum.IsDefined can detect.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The count runs one per line from here, so MI_ObjectIdx1 is 2 and MI_TimeStamp, the last
        /// member, is 76.
        /// </summary>
        MI_PK,
        MI_ObjectIdx1,
        MI_ObjectIdx2,
        MI_ObjectIdx3,
        MI_ObjectIdx4,
        MI_ObjectIdx5,
        MI_ObjectIdx6,
        MI_ObjectIdx7,
        MI_ObjectIdx8,
        MI_ObjectIdx9,
        MI_ObjectIdxA,
        MI_ObjectIdxB,
        MI_ObjectIdxC,
        MI_ObjectIdxD,
        MI_ObjectIdxM,
        MI_ObjectTableDir_REF,
        MI_Object_REF,
        MI_InspIdx1,
        MI_InspIdx2,
        MI_InspIdx3,
        MI_InspIdx4,
        MI_InspIdx5,
        MI_InspIdx6,
        MI_InspIdx7,
        MI_InspIdx8,
        MI_InspIdx9,
        MI_InspIdxA,
        MI_InspIdxB,
        MI_InspIdxC,
        MI_InspIdxD,
        MI_InspIdxM,
        MI_InspTableDir_REF,
        MI_Insp_REF,
        /// <summary>
        /// The Obs group has only digits 1 to 5 before its letters, unlike the Object and Insp
        /// groups with 1 to 9. MI_InspIdxA is 27, nine above MI_InspIdx1 at 18, but MI_ObsIdxA is
        /// 39, only five above MI_ObsIdx1 at 34. Arithmetic between index members therefore differs
        /// per group.
        /// </summary>
        MI_ObsIdx1,
        MI_ObsIdx2,
        MI_ObsIdx3,
        MI_ObsIdx4,
        MI_ObsIdx5,
        MI_ObsIdxA,
        MI_ObsIdxB,
        MI_ObsIdxC,
        MI_ObsIdxD,
        MI_ObsIdxM,
        MI_ObsTableDir_REF,
        MI_Obs_REF,
        MI_ProjDir_REF,
        MI_Project_REF,
        MI_ProjectVersion,
        MI_ProjectType,
        MI_ProjectUsage,
        MI_ProjectStatus,
        MI_DatabaseKey,
        MI_DatabaseType,
        MI_Authentication,
        MI_ServerOrPath,
        MI_Port,
        MI_Service,
        MI_Database,
        MI_DatabaseOption,
        MI_User,
        MI_Password,
        MI_Encrypted,
        MI_HostDir_REF,
        MI_Control,
        MI_FromSource,
        MI_IndexCreated,
        MI_IndexUpdated,
        MI_IndexActiv,
        MI_OnReIndex,
        MI_UpdatedBy,
        MI_FromWorkstation,
        MI_Foreign_REF,
        MI_SortOrder,
        MI_SysData,
        MI_Deleted,
        MI_TimeStamp
    }

    /// <summary>
    /// OP_TimeStamp is 44, and the two V_ members follow it as 45 and 46. Adding an OP_ member
    /// before OP_TimeStamp shifts both V_ values up by one.
    /// </summary>
    public enum WCMETA_OPERATOR
    {
        Unknown = 0,
        OP_PK,
        OP_Operator_REF,
        OP_Key,
        OP_Type,
        OP_Language,
        OP_Title,
        OP_Display,
        OP_CallSign,
        OP_Name1,
        OP_Name2,
        OP_Address1,
        OP_Address2,
        OP_ZipCode,
        OP_City,
        OP_Country,
        OP_Disposability,
        OP_OperatingState,
        OP_ServiceTime,
        OP_CertificateNo,
        OP_Internal,
        OP_InternalMail,
        OP_Home,
        OP_HomeMail,
        OP_Mobile,
        OP_MobileMail,
        OP_Memo,
        OP_FunctionMask,
        OP_PersonnelNo,
        OP_Age,
        OP_Birthday,
        OP_Function,
        OP_Profession,
        OP_PictureFile,
        OP_PictureImage,
        OP_SocialSecurityNo,
        OP_PayrollAccount,
        OP_CostCenterNo,
        OP_HourlyRate1,
        OP_HourlyRate2,
        OP_Foreign_REF,
        OP_SortOrder,
        OP_SysData,
        OP_Deleted,
        OP_TimeStamp,
        V_OP_AsType,
        V_OP_Control
    }

    /// <summary>
    /// Member names and order match WCCAT_CATLOG exactly, so each name has the same number in both
    /// types, for example L_PK 1 and L_TimeStamp 24. Converting between the two by casting through
    /// int keeps the name only while both lists stay in the same order.
    /// </summary>
    public enum WCMETA_METALOG
    {
        Unknown = 0,
        L_PK,
        L_Database_REF,
        L_TableDir_REF,
        L_Record_REF,
        L_Reference_REF,
        L_Key,
        L_Type,
        L_Status,
        L_DateTime,
        L_User,
        L_Workstation,
        L_Appendix,
        L_Version,
        L_GUID,
        L_Count,
        L_Start,
        L_Max,
        L_Step,
        L_Result,
        L_Memo,
        L_SortOrder,
        L_SysData,
        L_Deleted,
        L_TimeStamp
    }

    /// <summary>
    /// Unlike most enums here, this one has no SortOrder or Deleted member, so T_State is 10,
    /// T_SysData 11 and T_TimeStamp 12. WCCAT_CATTRASH matches it name for name.
    /// </summary>
    public enum WCMETA_METATRASH
    {
        Unknown = 0,
        T_PK,
        T_Type,
        T_UndoPoint,
        T_User,
        T_Workstation,
        T_Memo,
        T_TableDir_REF,
        T_Record_REF,
        T_Reference_REF,
        T_State,
        T_SysData,
        T_TimeStamp
    }

    /// <summary>
    /// VER_PK is 1 and VER_TimeStamp 10; WCCAT_CATVER has the same ten names in the same order, so
    /// the values agree.
    /// </summary>
    public enum WCMETA_METAVER
    {
        Unknown = 0,
        VER_PK,
        VER_Version,
        VER_Date,
        VER_Type,
        VER_Creator,
        VER_Update,
        VER_Memo,
        VER_Security,
        VER_GUID,
        VER_TimeStamp
    }

    /// <summary>
    /// P_TimeStamp is 62, so V_P_AsType is 63 and V_P_Control 64. These follow the same V_ pattern
    /// as WCMETA_OPERATOR and WCMETA_EQUIPMENT, but with different numbers.
    /// </summary>
    public enum WCMETA_PARTICIPANT
	{
		Unknown = 0,
		P_PK,
		P_Participant_REF,
		P_Key,
		P_Type,
		P_AddressType,
		P_Language,
		P_Display,
		P_Title,
		P_Name1,
		P_Name2,
		P_Name3,
		P_Name4,
		P_Address1,
		P_Address2,
		P_Address3,
		P_Address4,
		P_POBox,
		P_ZipCode,
		P_City,
		P_Country,
		P_MailMask,
		P_AddressNo,
		P_Salutation,
		P_Reference,
		P_Responsible,
		P_Responsible1_REF,
		P_Responsible2_REF,
		P_MemoExt,
		P_MemoInt,
		P_LogoFile,
		P_LogoImage,
		P_HeaderText,
		P_FooterText,
		P_PromoText,
		P_LetterTitle,
		P_Discount,
		P_OrderRequired,
		P_PartialInvoice,
		P_Prepayment,
		P_CustomerLevel,
		P_TermsOfPayment_REF,
		P_FunctionMask,
		P_Secured,
		P_IsClient,
		P_IsContractor,
		P_IsManager,
		P_IsMandator,
		P_IsDefault,
		P_Phone,
		P_Fax,
		P_Mobile,
		P_Email,
		P_WebLink,
		P_UserGroup,
		P_UserName,
		P_Password,
		P_LanID,
		P_Foreign_REF,
		P_SortOrder,
		P_SysData,
		P_Deleted,
		P_TimeStamp,
		V_P_AsType,
		V_P_Control
	}

    /// <summary>
    /// H_Participant_FK is 2, directly after H_PK, and the list ends with H_TimeStamp at 16.
    /// </summary>
    public enum WCMETA_PARTHIST
	{
		Unknown = 0,
		H_PK,
		H_Participant_FK,
		H_Type,
		H_ShortText,
		H_Status,
		H_EnteringDate,
		H_PersonEntering,
		H_Concerning,
		H_Responsible,
		H_Contact_REF,
		H_Memo,
		H_ValidThrough,
		H_SortOrder,
		H_SysData,
		H_Deleted,
		H_TimeStamp
	}

    /// <summary>
    /// EQ_TimeStamp is 41, V_EQ_AsType 42 and V_EQ_Control 43. The AsType member is 45 in
    /// WCMETA_OPERATOR and 63 in WCMETA_PARTICIPANT, so V_ members of the same suffix cannot be
    /// compared across enums by value.
    /// </summary>
    public enum WCMETA_EQUIPMENT
    {
        Unknown = 0,
        EQ_PK,
        EQ_Equipment_REF,
        EQ_Responsible_REF,
        EQ_Participant_REF,
        EQ_Key,
        EQ_Type,
        EQ_Display,
        EQ_Description,
        EQ_Brand,
        EQ_Model,
        EQ_LicenseTag,
        EQ_InventoryNumber,
        EQ_SerialNumber,
        EQ_EnrollingNumber,
        EQ_ChassisNumber,
        EQ_Weight,
        EQ_Color,
        EQ_PictureFile,
        EQ_PictureImage,
        EQ_NumberOfCrew,
        EQ_FunctionMask,
        EQ_DateOfPurchase,
        EQ_PurchasePrice,
        EQ_OperatingState,
        EQ_OperatingHours,
        EQ_MaintInterval,
        EQ_ServiceTime,
        EQ_ContactVia,
        EQ_ContactMail,
        EQ_Tracking_ID,
        EQ_IncomeAccount,
        EQ_CostUnit,
        EQ_HourlyRate1,
        EQ_HourlyRate2,
        EQ_Interface_REF,
        EQ_InterfaceType,
        EQ_Foreign_REF,
        EQ_SortOrder,
        EQ_SysData,
        EQ_Deleted,
        EQ_TimeStamp,
        V_EQ_AsType,
        V_EQ_Control
    }

    /// <summary>
    /// Eight members follow Unknown, running from INT_PK at 1 to INT_TimeStamp at 8.
    /// </summary>
    public enum WCMETA_INTERFACE
    {
        Unknown = 0,
        INT_PK,
        INT_Key,
        INT_Type,
        INT_Description,
        INT_SortOrder,
        INT_SysData,
        INT_Deleted,
        INT_TimeStamp
    }

    /// <summary>
    /// This is the shortest enum in the file: EIX_PK 1, EIX_Equipment_FK 2, EIX_Interface_FK 3 and
    /// EIX_TimeStamp 4, with no SortOrder, SysData or Deleted members.
    /// </summary>
    public enum WCMETA_EQINTX
    {
        Unknown = 0,
        EIX_PK,
        EIX_Equipment_FK,
        EIX_Interface_FK,
        EIX_TimeStamp
    }

    /// <summary>
    /// Compared with WCMETA_EQINTX, the extra EOX_Type pushes EOX_TimeStamp to 5.
    /// </summary>
    public enum WCMETA_EQOPX
    {
        Unknown = 0,
        EOX_PK,
        EOX_Equipment_FK,
        EOX_Operator_FK,
        EOX_Type,
        EOX_TimeStamp
    }

    /// <summary>
    /// ES_Equipment_FK is 2, and ES_MaxPressure and ES_MinPressure are 7 and 8. The last member,
    /// ES_TimeStamp, is 17.
    /// </summary>
    public enum WCMETA_EQSENS
    {
        Unknown = 0,
        ES_PK,
        ES_Equipment_FK,
        ES_Key,
        ES_Type,
        ES_Description,
        ES_Sensor,
        ES_Range,
        ES_MaxPressure,
        ES_MinPressure,
        ES_Precision,
        ES_Immerse,
        ES_ManholeImmerse,
        ES_Memo,
        ES_SortOrder,
        ES_SysData,
        ES_Deleted,
        ES_TimeStamp
    }

    /// <summary>
    /// EPX_Sensor_FK is 2 and EPX_Standard_FK 3. EPX_TimeStamp closes the list at 7.
    /// </summary>
    public enum WCMETA_EQSPSX
    {
        Unknown = 0,
        EPX_PK,
        EPX_Sensor_FK,
        EPX_Standard_FK,
        EPX_ObjectType,
        EPX_TestType,
        EPX_Active,
        EPX_TimeStamp
    }

    /// <summary>
    /// PAC_Length, PAC_OuterDiameter and PAC_InnerDiameter are 5, 6 and 7, and PAC_TimeStamp is 11.
    /// </summary>
    public enum WCMETA_PACKER
    {
        Unknown = 0,
        PAC_PK,
        PAC_Manufacturer_FK,
        PAC_Key,
        PAC_Description,
        PAC_Length,
        PAC_OuterDiameter,
        PAC_InnerDiameter,
        PAC_SortOrder,
        PAC_SysData,
        PAC_Deleted,
        PAC_TimeStamp
    }

    /// <summary>
    /// Unknown carries no explicit value here, yet as the first member it is still 0. The list
    /// therefore numbers exactly as in the enums that write = 0, ending with DIR_TimeStamp at 10.
    /// </summary>
    public enum WCMETA_DIRECTORY
    {
        Unknown,
        DIR_PK,
        DIR_Country,
        DIR_City,
        DIR_ZipCode,
        DIR_Street,
        DIR_Number,
        DIR_SortOrder,
        DIR_SysData,
        DIR_Deleted,
        DIR_TimeStamp
    }

    /// <summary>
    /// C_Participant_FK is 2 and C_TimeStamp 18. C_Selected, at 14, sits between C_Appendix and
    /// C_SortOrder.
    /// </summary>
    public enum WCMETA_CONTACT
    {
        Unknown = 0,
        C_PK,
        C_Participant_FK,
        C_Type,
        C_Name1,
        C_Name2,
        C_Function,
        C_Address,
        C_Phone,
        C_Fax,
        C_Mobile,
        C_Email,
        C_WebLink,
        C_Appendix,
        C_Selected,
        C_SortOrder,
        C_SysData,
        C_Deleted,
        C_TimeStamp
    }

    /// <summary>
    /// As in WCMETA_DIRECTORY, Unknown is 0 without an initializer. MC_Column is 3 and MC_TimeStamp
    /// 12.
    /// </summary>
    public enum WCMETA_METACOL
    {
        Unknown,
        MC_PK,
        MC_TableDir_REF,
        MC_Column,
        MC_IndexCol,
        MC_Caption,
        MC_DisplayLength,
        MC_ControlType,
        MC_Visible,
        MC_SortOrder,
        MC_SysData,
        MC_Deleted,
        MC_TimeStamp
    }

    /// <summary>
    /// OBJ_TimeStamp is 8, with OBJ_Foreign_REF at 4 placed before the SortOrder, SysData and
    /// Deleted tail.
    /// </summary>
    public enum WCMETA_METAOBJ
    {
        Unknown = 0,
        OBJ_PK,
        OBJ_ProjDir_REF,
        OBJ_Key,
        OBJ_Foreign_REF,
        OBJ_SortOrder,
        OBJ_SysData,
        OBJ_Deleted,
        OBJ_TimeStamp
    }

    /// <summary>
    /// Names here repeat in WCCAT_CLASS but the lists differ, so one name gives different numbers.
    /// CLASS_SortOrder is 13 here and 10 there, and CLASS_Key exists only here, at 3.
    /// </summary>
    public enum WCMETA_METACLASS
    {
        Unknown = 0,
        CLASS_PK,
        CLASS_Template_FK,
        CLASS_Key,
        CLASS_Type,
        CLASS_NumberFrom,
        CLASS_NumberTo,
        CLASS_Description,
        CLASS_Color,
        CLASS_TextA,
        CLASS_TextB,
        CLASS_ButtonColor,
        CLASS_ButtonCaption,
        CLASS_SortOrder,
        CLASS_SysData,
        CLASS_Deleted,
        CLASS_TimeStamp
    }

    /// <summary>
    /// PS_Active is 4 and PS_TimeStamp 8.
    /// </summary>
    public enum WCMETA_PITSTD
    {
        Unknown = 0,
        PS_PK,
        PS_Key,
        PS_Description,
        PS_Active,
        PS_SortOrder,
        PS_SysData,
        PS_Deleted,
        PS_TimeStamp
    }

    /// <summary>
    /// MSX_MethodGroup_FK is 2, MSX_SingleMethod_FK 3 and MSX_TimeStamp 5.
    /// </summary>
    public enum WCMETA_MGSMX
    {
        Unknown = 0,
        MSX_PK,
        MSX_MethodGroup_FK,
        MSX_SingleMethod_FK,
        MSX_SortOrder,
        MSX_TimeStamp
    }

    /// <summary>
    /// MG_Text1 to MG_Text3 are 10 to 12, and MG_TimeStamp closes at 24.
    /// </summary>
    public enum WCMETA_METHODGROUP
    {
        Unknown = 0,
        MG_PK,
        MG_Rehab_FK,
        MG_MethodGroup_REF,
        MG_Key,
        MG_Type,
        MG_CostType,
        MG_EvalGroup,
        MG_DefectGroup,
        MG_Number,
        MG_Position,
        MG_Text1,
        MG_Text2,
        MG_Text3,
        MG_Lifetime,
        MG_Level,
        MG_Standard,
        MG_Color,
        MG_Symbol,
        MG_Memo,
        MG_SmDgX_REF,
        MG_SortOrder,
        MG_SysData,
        MG_Deleted,
        MG_TimeStamp
    }

    /// <summary>
    /// MMX_Parent_FK is 2 and MMX_Child_FK 3; swapping their lines would swap their values.
    /// </summary>
    public enum WCMETA_MGMGX
    {
        Unknown = 0,
        MMX_PK,
        MMX_Parent_FK,
        MMX_Child_FK,
        MMX_SortOrder,
        MMX_TimeStamp
    }

    /// <summary>
    /// CP_Price1 to CP_Price3 are 16 to 18, and the list ends with CP_TimeStamp at 40.
    /// </summary>
    public enum WCMETA_COSTPOS
    {
        Unknown = 0,
        CP_PK,
        CP_Rehab_FK,
        CP_SingleMethod_FK,
        CP_Key,
        CP_Type,
        CP_ProductGroup,
        CP_Position,
        CP_ItemNo,
        CP_Text1,
        CP_Text2,
        CP_Text3,
        CP_PurchasePrice,
        CP_PurchaseDate,
        CP_Quantity1,
        CP_Quantity2,
        CP_Quantity3,
        CP_Unit,
        CP_Price1,
        CP_Price2,
        CP_Price3,
        CP_VATRate,
        CP_Status,
        CP_Discount,
        CP_FixedPrice,
        CP_RevenueAccount,
        CP_RevenuePrice,
        CP_RevenueMargin,
        CP_GoverningPosition,
        CP_Supplier_REF,
        CP_SupplierReference,
        CP_OnStock,
        CP_LastUsed,
        CP_OrderDate,
        CP_Equipment_REF,
        CP_Operator_REF,
        CP_Memo,
        CP_SortOrder,
        CP_SysData,
        CP_Deleted,
        CP_TimeStamp
    }
    #endregion

    #region WCCAT-TABLES
    /// <summary>
    /// V_CAT_Key follows CAT_TimeStamp, so it is 25 against CAT_TimeStamp 24.
    /// </summary>
    public enum WCCAT_CATALOG
    {
        Unknown = 0,
        CAT_PK,
        CAT_Catalog_REF,
        CAT_Profile_REF,
        CAT_Ordinal,
        CAT_Country,
        CAT_Language,
        CAT_ObjectType,
        CAT_BaseType,
        CAT_CustomType,
        CAT_Version,
        CAT_Created,
        CAT_Updated,
        CAT_Description,
        CAT_Publisher,
        CAT_Copyright,
        CAT_IsCustom,
        CAT_IsInstalled,
        CAT_IsCloned,
        CAT_AllowEdit,
        CAT_Style,
        CAT_SortOrder,
        CAT_SysData,
        CAT_Deleted,
        CAT_TimeStamp,
        V_CAT_Key
    }

    /// <summary>
    /// This list mirrors WCMETA_METALOG name for name, from L_PK at 1 to L_TimeStamp at 24.
    /// </summary>
    public enum WCCAT_CATLOG
    {
        Unknown = 0,
        L_PK,
        L_Database_REF,
        L_TableDir_REF,
        L_Record_REF,
        L_Reference_REF,
        L_Key,
        L_Type,
        L_Status,
        L_DateTime,
        L_User,
        L_Workstation,
        L_Appendix,
        L_Version,
        L_GUID,
        L_Count,
        L_Start,
        L_Max,
        L_Step,
        L_Result,
        L_Memo,
        L_SortOrder,
        L_SysData,
        L_Deleted,
        L_TimeStamp
    }

    /// <summary>
    /// PRO_CatPro_REF is 2 and PRO_CatDir_REF 3. PRO_TimeStamp comes last at 13.
    /// </summary>
    public enum WCCAT_CATPRO
    {
        Unknown = 0,
        PRO_PK,
        PRO_CatPro_REF,
        PRO_CatDir_REF,
        PRO_Format,
        PRO_ExportType,
        PRO_Description,
        PRO_Created,
        PRO_Updated,
        PRO_Scored,
        PRO_SortOrder,
        PRO_SysData,
        PRO_Deleted,
        PRO_TimeStamp
    }

    /// <summary>
    /// Same twelve names and order as WCMETA_METATRASH, so T_UndoPoint is 3 in both.
    /// </summary>
    public enum WCCAT_CATTRASH
    {
        Unknown = 0,
        T_PK,
        T_Type,
        T_UndoPoint,
        T_User,
        T_Workstation,
        T_Memo,
        T_TableDir_REF,
        T_Record_REF,
        T_Reference_REF,
        T_State,
        T_SysData,
        T_TimeStamp
    }

    /// <summary>
    /// Same ten names and order as WCMETA_METAVER.
    /// </summary>
    public enum WCCAT_CATVER
    {
        Unknown = 0,
        VER_PK,
        VER_Version,
        VER_Date,
        VER_Type,
        VER_Creator,
        VER_Update,
        VER_Memo,
        VER_Security,
        VER_GUID,
        VER_TimeStamp
    }

    /// <summary>
    /// CE_BaseCode_FK is 2 and CE_Catalog_FK 4. CE_TimeStamp, the last member, is 24.
    /// </summary>
    public enum WCCAT_CHAREXT
    {
        Unknown = 0,
        CE_PK,
        CE_BaseCode_FK,
        CE_CharExt_REF,
        CE_Catalog_FK,
        CE_Ordinal,
        CE_Level,
        CE_TypeFlags,
        CE_Construction,
        CE_Item,
        CE_Remarks,
        CE_Code,
        CE_AltCode,
        CE_Follower,
        CE_ObsText,
        CE_ObsText2,
        CE_ChildCaption,
        CE_CloseCode,
        CE_CodeClass,
        CE_Translation_ID,
        CE_AutoPicture,
        CE_SortOrder,
        CE_SysData,
        CE_Deleted,
        CE_TimeStamp
    }

    /// <summary>
    /// CLASS_Catalog_FK is 2 here, where WCMETA_METACLASS has CLASS_Template_FK at 2; casting
    /// between the two types would pair unrelated names.
    /// </summary>
    public enum WCCAT_CLASS
    {
        Unknown = 0,
        CLASS_PK,
        CLASS_Catalog_FK,
        CLASS_Level,
        CLASS_Item,
        CLASS_Remarks,
        CLASS_ChildCaption,
        CLASS_IsVirtual,
        CLASS_Translation_ID,
        CLASS_Icon_ID,
        CLASS_SortOrder,
        CLASS_SysData,
        CLASS_Deleted,
        CLASS_TimeStamp
    }

    /// <summary>
    /// CLX_Column_FK to CLX_List_FK take 2 to 5, and CLX_TimeStamp is 10.
    /// </summary>
    public enum WCCAT_CLX
    {
        Unknown = 0,
        CLX_PK,
        CLX_Column_FK,
        CLX_BaseCode_FK,
        CLX_CharExt_FK,
        CLX_List_FK,
        CLX_Include,
        CLX_SortOrder,
        CLX_SysData,
        CLX_Deleted,
        CLX_TimeStamp
    }

    /// <summary>
    /// COL_RangeFrom and COL_RangeTo are 18 and 19. COL_TimeStamp, at 33, is the last member.
    /// </summary>
    public enum WCCAT_COL
    {
        Unknown = 0,
        COL_PK,
        COL_Profile_FK,
        COL_TableDir_REF,
        COL_DataArrayType,
        COL_Column_ID,
        COL_Export_ID,
        COL_Caption,
        COL_Category,
        COL_RefDataArrayType,
        COL_RefColumn_ID,
        COL_Transport,
        COL_Virtual,
        COL_Visible,
        COL_ReadOnly,
        COL_Mandatory,
        COL_TypeFlags,
        COL_DataType,
        COL_Length,
        COL_RangeFrom,
        COL_RangeTo,
        COL_Steps,
        COL_Precision,
        COL_Unit,
        COL_Internal,
        COL_Default,
        COL_InputFmt,
        COL_DisplayFmt,
        COL_ListClass_REF,
        COL_ToolTip,
        COL_SortOrder,
        COL_SysData,
        COL_Deleted,
        COL_TimeStamp
    }

    /// <summary>
    /// COLT_TimeStamp is 9.
    /// </summary>
    public enum WCCAT_COLT
    {
        Unknown = 0,
        COLT_PK,
        COLT_Profile_FK,
        COLT_Type,
        COLT_Description,
        COLT_Icon_ID,
        COLT_SortOrder,
        COLT_SysData,
        COLT_Deleted,
        COLT_TimeStamp
    }

    /// <summary>
    /// CPX_IsStart is 4, CPX_IsValvaRia 5 and CPX_TimeStamp 8.
    /// </summary>
    public enum WCCAT_CPX
    {
        Unknown = 0,
        CPX_PK,
        CPX_Catalog_FK,
        CPX_Profile_FK,
        CPX_IsStart,
        CPX_IsValvaRia,
        CPX_SysData,
        CPX_Deleted,
        CPX_TimeStamp
    }

    /// <summary>
    /// CT_Code is 3 and CT_TimeStamp 11.
    /// </summary>
    public enum WCCAT_CT
    {
        Unknown = 0,
        CT_PK,
        CT_Catalog_FK,
        CT_Code,
        CT_Level,
        CT_TypeFlag,
        CT_Description,
        CT_Icon_ID,
        CT_SortOrder,
        CT_SysData,
        CT_Deleted,
        CT_TimeStamp
    }

    /// <summary>
    /// DAT_Table_ID is 5 and DAT_TimeStamp 10.
    /// </summary>
    public enum WCCAT_DAT
    {
        Unknown = 0,
        DAT_PK,
        DAT_Profile_FK,
        DAT_Type,
        DAT_Description,
        DAT_Table_ID,
        DAT_Collective,
        DAT_SortOrder,
        DAT_SysData,
        DAT_Deleted,
        DAT_TimeStamp
    }

    /// <summary>
    /// ED_NameFmt is 3, ED_TextFmt 4 and ED_TimeStamp 8.
    /// </summary>
    public enum WCCAT_EXPDEF
    {
        Unknown = 0,
        ED_PK,
        ED_Profile_FK,
        ED_NameFmt,
        ED_TextFmt,
        ED_SortOrder,
        ED_SysData,
        ED_Deleted,
        ED_TimeStamp
    }

    /// <summary>
    /// LC_Class_ID is 3 and LC_TimeStamp 12.
    /// </summary>
    public enum WCCAT_LC
    {
        Unknown = 0,
        LC_PK,
        LC_Profile_FK,
        LC_Class_ID,
        LC_TypeFlags,
        LC_Range,
        LC_FileName,
        LC_Caption,
        LC_Icon_ID,
        LC_SortOrder,
        LC_SysData,
        LC_Deleted,
        LC_TimeStamp
    }

    /// <summary>
    /// The score and grade members alternate, ScoreH 13, GradeH 14, ScoreS 15, GradeS 16, ScoreO 17
    /// and GradeO 18. WCCAT_RATING orders its V_ members differently, with all grades before all
    /// scores.
    /// </summary>
    public enum WCCAT_LIST
    {
        Unknown = 0,
        LIST_PK,
        LIST_Class_FK,
        LIST_Item_ID,
        LIST_Operator,
        LIST_Item,
        LIST_Caption,
        LIST_Internal,
        LIST_Construction,
        LIST_Comment,
        LIST_Description,
        LIST_ItemColor,
        LIST_Icon_ID,
        LIST_ScoreH,
        LIST_GradeH,
        LIST_ScoreS,
        LIST_GradeS,
        LIST_ScoreO,
        LIST_GradeO,
        LIST_Translation_ID,
        LIST_Param_ID,
        LIST_SortOrder,
        LIST_SysData,
        LIST_Deleted,
        LIST_TimeStamp
    }

    /// <summary>
    /// Unlike the other enums, the V_ members sit before the timestamp. PARAM_Deleted is 15,
    /// V_PARAM_Mandatory 16 and V_PARAM_LinkedTo_REF 28, which pushes PARAM_TimeStamp to 29.
    /// </summary>
    public enum WCCAT_PARAM
    {
        Unknown = 0,
        PARAM_PK,
        PARAM_Catalog_FK,
        PARAM_ID,
        PARAM_DataType,
        PARAM_Placeholder,
        PARAM_Caption,
        PARAM_Prefix,
        PARAM_Suffix,
        PARAM_Unit,
        PARAM_Internal,
        PARAM_TypeFlags,
        PARAM_ToolTip,
        PARAM_SortOrder,
        PARAM_SysData,
        PARAM_Deleted,
        /// <summary>
        /// These thirteen V_PARAM_ names, from Mandatory to LinkedTo_REF, appear in the same order
        /// as the matching PX_ members of WCCAT_PARAMX, each ten higher. V_PARAM_Mandatory is 16
        /// against PX_Mandatory 6, and V_PARAM_LinkedTo_REF 28 against PX_LinkedTo_REF 18.
        /// </summary>
        V_PARAM_Mandatory,
        V_PARAM_Length,
        V_PARAM_RangeFrom,
        V_PARAM_RangeTo,
        V_PARAM_Steps,
        V_PARAM_Precision,
        V_PARAM_Default,
        V_PARAM_InputFmt,
        V_PARAM_DisplayFmt,
        V_PARAM_ClockType,
        V_PARAM_Column_ID,
        V_PARAM_ListClass_ID,
        V_PARAM_LinkedTo_REF,
        PARAM_TimeStamp
    }

    /// <summary>
    /// PX_Visible at 5 has no V_PARAM_ counterpart, so the matching names start at PX_Mandatory 6.
    /// PX_TimeStamp ends the list at 20.
    /// </summary>
    public enum WCCAT_PARAMX
    {
        Unknown = 0,
        PX_PK,
        PX_BaseCode_FK,
        PX_CharExt_FK,
        PX_Param_FK,
        PX_Visible,
        PX_Mandatory,
        PX_Length,
        PX_RangeFrom,
        PX_RangeTo,
        PX_Steps,
        PX_Precision,
        PX_Default,
        PX_InputFmt,
        PX_DisplayFmt,
        PX_ClockType,
        PX_Column_ID,
        PX_ListClass_ID,
        PX_LinkedTo_REF,
        PX_SysData,
        PX_Deleted,
        PX_TimeStamp
    }

    /// <summary>
    /// PT_Catalog_FK is 2 and PT_TimeStamp 9.
    /// </summary>
    public enum WCCAT_PT
    {
        Unknown = 0,
        PT_PK,
        PT_Catalog_FK,
        PT_TypeFlag,
        PT_Description,
        PT_Icon_ID,
        PT_SortOrder,
        PT_SysData,
        PT_Deleted,
        PT_TimeStamp
    }

    /// <summary>
    /// RAT_TimeStamp is 18, and the V_ members follow as V_RAT_GradeH 19 through V_RAT_ScoreO 24,
    /// all three grades before the three scores.
    /// </summary>
    public enum WCCAT_RATING
    {
        Unknown = 0,
        RAT_PK,
        RAT_Catalog_FK,
        RAT_BaseCode_FK,
        RAT_CharExt_FK,
        RAT_Reference_ID,
        RAT_CodeClass,
        RAT_CodeMask,
        RAT_CodeExtension,
        RAT_Part,
        RAT_Construction,
        RAT_Operator,
        RAT_Quantification,
        RAT_Grade,
        RAT_Score,
        RAT_SortOrder,
        RAT_SysData,
        RAT_Deleted,
        RAT_TimeStamp,
        V_RAT_GradeH,
        V_RAT_GradeS,
        V_RAT_GradeO,
        V_RAT_ScoreH,
        V_RAT_ScoreS,
        V_RAT_ScoreO
    }

    /// <summary>
    /// RAO_Target_ID is 4, RAO_Formula 6 and RAO_TimeStamp 10.
    /// </summary>
    public enum WCCAT_RATOBJ
    {
        Unknown = 0,
        RAO_PK,
        RAO_Catalog_FK,
        RAO_Reference_ID,
        RAO_Target_ID,
        RAO_TargetType,
        RAO_Formula,
        RAO_SortOrder,
        RAO_SysData,
        RAO_Deleted,
        RAO_TimeStamp
    }

    /// <summary>
    /// This list is WCCAT_RATOBJ with RAV_Description inserted at 4. That shifts the following
    /// members by one, so RAV_Target_ID is 5 where RAO_Target_ID is 4, and RAV_TimeStamp is 11.
    /// </summary>
    public enum WCCAT_RATOVR
    {
        Unknown = 0,
        RAV_PK,
        RAV_Catalog_FK,
        RAV_Reference_ID,
        RAV_Description,
        RAV_Target_ID,
        RAV_TargetType,
        RAV_Formula,
        RAV_SortOrder,
        RAV_SysData,
        RAV_Deleted,
        RAV_TimeStamp
    }

    /// <summary>
    /// RAP_Key is 3, RAP_Formula 6 and RAP_TimeStamp 11.
    /// </summary>
    public enum WCCAT_RATPARAM
    {
        Unknown = 0,
        RAP_PK,
        RAP_Catalog_FK,
        RAP_Reference_ID,
        RAP_Key,
        RAP_Name,
        RAP_Description,
        RAP_Formula,
        RAP_SortOrder,
        RAP_SysData,
        RAP_Deleted,
        RAP_TimeStamp
    }
    #endregion
}
