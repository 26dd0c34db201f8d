namespace TORLATIX.ValvaRia.Data.EF
{
    // Value (the key) and Display (the text) for lists and tree views, as DOCU and REHABILITATION have them.
    public partial class EQUIPMENT
    {
        [global::System.ComponentModel.ReadOnly(true)]
        public System.Guid Value => EQ_PK;

        [global::System.ComponentModel.ReadOnly(true)]
        public string Display => ToString();

        /// <summary>The role (EOX_Type) the equipment has for the operator it was read for; set by the business layer, not stored.</summary>
        public string V_EQ_AsType { get; set; }
    }

    public partial class JOB
    {
        [global::System.ComponentModel.ReadOnly(true)]
        public System.Guid Value => JOB_PK;

        [global::System.ComponentModel.ReadOnly(true)]
        public string Display => ToString();
    }

    public partial class NODINSP
    {
        [global::System.ComponentModel.ReadOnly(true)]
        public System.Guid Value => INS_PK;

        [global::System.ComponentModel.ReadOnly(true)]
        public string Display => ToString();
    }

    public partial class PARTICIPANT
    {
        [global::System.ComponentModel.ReadOnly(true)]
        public System.Guid Value => P_PK;

        [global::System.ComponentModel.ReadOnly(true)]
        public string Display => ToString();

        /// <summary>The role (OPX_Type) the participant has for the object it was read for; set by the business layer, not stored.</summary>
        public string V_P_AsType { get; set; }
    }

    public partial class SECINSP
    {
        [global::System.ComponentModel.ReadOnly(true)]
        public System.Guid Value => INS_PK;

        [global::System.ComponentModel.ReadOnly(true)]
        public string Display => ToString();
    }

    public partial class TECHASST
    {
        [global::System.ComponentModel.ReadOnly(true)]
        public System.Guid Value => TEA_PK;

        [global::System.ComponentModel.ReadOnly(true)]
        public string Display => ToString();
    }

    public partial class LOCATION
    {
        [global::System.ComponentModel.ReadOnly(true)]
        public System.Guid Value => LOC_PK;

        [global::System.ComponentModel.ReadOnly(true)]
        public string Display => ToString();
    }

    public partial class OPERATOR
    {
        [global::System.ComponentModel.ReadOnly(true)]
        public System.Guid Value => OP_PK;

        [global::System.ComponentModel.ReadOnly(true)]
        public string Display => ToString();

        /// <summary>The role (EOX_Type) the operator has for the equipment it was read for; set by the business layer, not stored.</summary>
        public string V_OP_AsType { get; set; }
    }

    public partial class DIRECTORY
    {
        [global::System.ComponentModel.ReadOnly(true)]
        public System.Guid Value => DIR_PK;

        [global::System.ComponentModel.ReadOnly(true)]
        public string Display => ToString();
    }

    public partial class LEG
    {
        [global::System.ComponentModel.ReadOnly(true)]
        public System.Guid Value => LEG_PK;

        [global::System.ComponentModel.ReadOnly(true)]
        public string Display => ToString();
    }

    public partial class CATALOG
    {
        /// <summary>The catalog's key: base type, custom type, country and language joined with "_", as REHABILITATION.BuildKey builds it.</summary>
        public string BuildKey()
        {
            return CAT_BaseType + "_" + CAT_CustomType + "_" + CAT_Country + "_" + CAT_Language;
        }

        /// <summary>The catalog's key (view column), as BuildKey gives it.</summary>
        public string V_CAT_Key => BuildKey();
    }

    public partial class USRTPL
    {
        /// <summary>Where the template was read from; set by the business layer, not stored.</summary>
        public int? V_TPL_Source { get; set; }
    }

    public partial class USRSYMBOL
    {
        /// <summary>Where the symbol was read from (USRSYMBOL_V_SYM_Source); set by the business layer, not stored.</summary>
        public int? V_SYM_Source { get; set; }
    }

    public partial class TYPE
    {
        /// <summary>The text a type is listed with (its description).</summary>
        [global::System.ComponentModel.ReadOnly(true)]
        public string Display => TYP_Description;
    }

    public partial class LSINSP
    {
        [global::System.ComponentModel.ReadOnly(true)]
        public System.Guid Value => INS_PK;

        [global::System.ComponentModel.ReadOnly(true)]
        public string Display => ToString();
    }

    public partial class LSUDC
    {
        /// <summary>Where the class was read from, as SECUDC's and NODUDC's; set by the business layer, not stored.</summary>
        public int? V_UDC_Source { get; set; }
    }

    public partial class EQFUNC
    {
        /// <summary>Whether the function is marked in a selection (EqFunc turns the marked ones into a bit mask); set by the business layer, not stored.</summary>
        public bool? V_F_Marked { get; set; }
    }

    public partial class OBJFUNC
    {
        /// <summary>Whether the function is marked in a selection, as EQFUNC's; set by the business layer, not stored.</summary>
        public bool? V_F_Marked { get; set; }
    }

    public partial class LSOBSSTAT
    {
        /// <summary>The defect length scores the scoring sets on an observation's statistics, as SECOBSSTAT's; not stored.</summary>
        public decimal? V_OS_DefectLengthScoreManu { get; set; }
        public decimal? V_OS_DefectLengthScoreAuto { get; set; }
    }

    public partial class JOBPOS
    {
        /// <summary>Whether the position asks for an installation protocol (the work report flag of an imported work order position); set by the business layer, not stored.</summary>
        public bool V_POS_IsInstallProtocolRequested { get; set; }

        /// <summary>The installation protocol's outcome (free of defects, defective), as the work report editor sets it; set by the program, not stored.</summary>
        public bool V_POS_IsInstallProtocolFreeOfDefects { get; set; }
        public bool V_POS_IsInstallProtocolDefective { get; set; }

        /// <summary>Whether the position has its installation protocol (descriptor column V_POS_InstallProtocol); set by the program, not stored.</summary>
        public bool V_POS_InstallProtocol { get; set; }

        /// <summary>Whether the work-order mass planning created the position (descriptor column V_POS_IsFromMassplanning); set by the program, not stored.</summary>
        public bool V_POS_IsFromMassplanning { get; set; }

        /// <summary>The media a position has (its pictures and clips), as an observation's V_OBS_Picture/V_OBS_Clip flags; set by the program, not stored.</summary>
        public bool V_POS_Picture1 { get; set; }
        public bool V_POS_Picture2 { get; set; }
        public bool V_POS_Picture3 { get; set; }
        public bool V_POS_Picture4 { get; set; }
        public bool V_POS_Picture5 { get; set; }
        public bool V_POS_Picture6 { get; set; }
        public bool V_POS_Clip { get; set; }
        public bool V_POS_Clip2 { get; set; }
        public bool V_POS_Clip3 { get; set; }
    }

    public partial class NODPART
    {
        // A part's child parts (cone, plate) and its cover types and the conditions of cover, insert, ring,
        // frame and seal as the manhole formats (MACP, ISYBAU) exchange them: set by the import, read by the
        // export; no column holds them, so they are kept while the model is loaded.
        public bool? V_NOP_CoverConditionBoltsMissing { get; set; }
        public bool? V_NOP_CoverConditionBroken { get; set; }
        public bool? V_NOP_CoverConditionCorroded { get; set; }
        public bool? V_NOP_CoverConditionCracked { get; set; }
        public bool? V_NOP_CoverConditionMissing { get; set; }
        public bool? V_NOP_CoverConditionRestraintDefective { get; set; }
        public bool? V_NOP_CoverConditionRestraintMissing { get; set; }
        public bool? V_NOP_CoverConditionSound { get; set; }
        public bool? V_NOP_CoverTypeBolted { get; set; }
        public bool? V_NOP_CoverTypeGasketed { get; set; }
        public bool? V_NOP_CoverTypeHatchDouble { get; set; }
        public bool? V_NOP_CoverTypeHatchSingle { get; set; }
        public bool? V_NOP_CoverTypeInnerCover { get; set; }
        public bool? V_NOP_CoverTypeLamphole { get; set; }
        public bool? V_NOP_CoverTypeLocking { get; set; }
        public bool? V_NOP_CoverTypeRemovableCenter { get; set; }
        public bool? V_NOP_CoverTypeSolid { get; set; }
        public bool? V_NOP_CoverTypeVented { get; set; }
        public bool? V_NOP_CoverTypeVentedGrate { get; set; }
        public bool? V_NOP_CoverTypeVentedHoles { get; set; }
        public bool? V_NOP_FrameConditionBroken { get; set; }
        public bool? V_NOP_FrameConditionCoated { get; set; }
        public bool? V_NOP_FrameConditionCorroded { get; set; }
        public bool? V_NOP_FrameConditionCracked { get; set; }
        public bool? V_NOP_FrameConditionLoose { get; set; }
        public bool? V_NOP_FrameConditionMissing { get; set; }
        public bool? V_NOP_FrameConditionSound { get; set; }
        public bool? V_NOP_HasCone { get; set; }
        public bool? V_NOP_HasPlate { get; set; }
        public bool? V_NOP_InsertConditionCorroded { get; set; }
        public bool? V_NOP_InsertConditionCracked { get; set; }
        public bool? V_NOP_InsertConditionInsertFell { get; set; }
        public bool? V_NOP_InsertConditionLeaking { get; set; }
        public bool? V_NOP_InsertConditionPoorlyFitting { get; set; }
        public bool? V_NOP_InsertConditionSound { get; set; }
        public bool? V_NOP_RingConditionBroken { get; set; }
        public bool? V_NOP_RingConditionCorroded { get; set; }
        public bool? V_NOP_RingConditionCracked { get; set; }
        public bool? V_NOP_RingConditionLeaking { get; set; }
        public bool? V_NOP_RingConditionPoorInstall { get; set; }
        public bool? V_NOP_RingConditionSound { get; set; }
        public bool? V_NOP_SealConditionCracked { get; set; }
        public bool? V_NOP_SealConditionLoose { get; set; }
        public bool? V_NOP_SealConditionMissing { get; set; }
        public bool? V_NOP_SealConditionOffset { get; set; }
        public bool? V_NOP_SealConditionSound { get; set; }
        public bool? V_NOP_SealConditionUnknown { get; set; }
    }

    public partial class NODINSP
    {
        /// <summary>The customer and the contractor (participant keys) of the inspection, as the exchange formats carry them; set by the program, not stored.</summary>
        public System.Guid? V_INS_Customer { get; set; }
        public System.Guid? V_INS_Contractor { get; set; }
    }

    public partial class SECINSP
    {
        /// <summary>The customer and the contractor (participant keys) of the inspection, and whether CCTV was used (PACP's inspection technology: CCTV, laser, sonar, sidewall, zoom, other), as the exchange formats carry them; set by the program, not stored.</summary>
        public System.Guid? V_INS_Customer { get; set; }
        public System.Guid? V_INS_Contractor { get; set; }
        public bool V_INS_CCTV { get; set; }
        public bool V_INS_Laser { get; set; }
        public bool V_INS_Sonar { get; set; }
        public bool V_INS_Sidewall { get; set; }
        public bool V_INS_Zoom { get; set; }
        public bool V_INS_Other { get; set; }
    }

    public partial class NODSTAT
    {
        /// <summary>The node's risk, likelihood times consequence of failure, as SECSTAT's; computed, not stored.</summary>
        public decimal? V_STA_Risk => STA_LoF * STA_CoF;
    }

    public partial class METAIDX
    {
        /// <summary>The text of the index grid's open-project button cell; not stored.</summary>
        public string MI_Button { get; set; }
    }
}
