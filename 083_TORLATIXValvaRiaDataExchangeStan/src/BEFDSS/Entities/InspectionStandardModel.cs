/*
 * Declares the fixed code lists used by the BEFDSS inspection entities. XmlSerializer reads and
 * writes each enum member by its name, so the spelling of a member is its XML text. The
 * declaration order only sets the underlying integer values. There are two kinds of list. Value
 * lists hold single letters or the two-letter AA–AZ table. Choice enums such as ItemChoiceType
 * have member names that are element names, and a class pairs one with a polymorphic property
 * through XmlChoiceIdentifier, as the stationary observation does. Enums marked IncludeInSchema =
 * false are left out of any exported schema but are still used at run time.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    /// <summary>
    /// Members without explicit values count from 0, so here A is 0 and C is 2. A new field of such
    /// a type starts at its first member.
    /// </summary>
    public enum AAK { A, B, C }

    public enum AALChoiceIdentifier { AAL_CODE1_1, AAL_CODE1_2, AAL_CODE1_3 }

    public enum AAQ { A, B, C }

    public enum AAV { A, B }

    public enum ABCCodeChoiceType { ABC_CODE1_1, ABC_CODE1_2 }

    public enum ABE { A, B, C }

    public enum ABKABK_CODE1_1 { A, B, C, D, E, F }

    public enum ABKItemsChoiceType { ABK_CODE1_1, ABK_CODE1_2 }

    public enum ABLABL_CODE1_1 { A, B, C, D, E }

    public enum ABLItemsChoiceType { ABL_CODE1_1, ABL_CODE1_2, ABL_CODE1_3 }

    public enum ABMChoiceIdentifier { ABM_CODE1_1, ABM_CODE1_2 }

    public enum ABPABP_CODE1_1 { A, B, C, D, E, F, G, H, I, J }

    public enum ABPChoiceType { ABP_CODE1_1, ABP_CODE1_2 }

    public enum ABRABR_CODE1_1 { A, B, C, D }

    public enum ABRCodeChoiceType { ABR_CODE1_1, ABR_CODE1_2 }

    public enum ABTABT_CODE1_1 { A, B, C }

    public enum ABTCodeChoiceType { ABT_CODE1_1, ABT_CODE1_2 }

    public enum ACAACA_CODE1_1 { A, B, C, D, E, F }

    public enum ACAItemsChoiceType { ACA_CODE1_1, ACA_CODE1_2, ACA_CODE1_3 }

    public enum ACDChoiceType { ACD_CODE1_1, ACD_CODE1_2 }

    public enum ACEACE_CODE1_1 { A, B, C, D, E, F, G, H }

    /// <summary>
    /// IncludeInSchema = false keeps this enum out of schema export only. XmlSerializer still uses
    /// its member names when it maps elements at run time.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum ACFItemsChoiceType { ACF_CODE1_1, ACF_CODE1_2 }

    public enum ACJ { A, B, C }

    public enum ACKACK_CODE1_1 { A, B, C, D, E, F }

    public enum ACKItemsChoiceType { ACK_CODE1_1, ACK_CODE1_2 }

    public enum ACM { A, B }

    public enum ADA { A, B, C }

    public enum ADBADB_CODE1_1 { A, B }

    public enum ADBItemsChoiceType { ADB_CODE1_1, VALUE_TEMPERATURE_CELCIUS }

    /// <summary>
    /// A starts at 1, so B through E are 2 to 5 and Z is 6, and no member has the value 0. A field
    /// of this type left at its default holds 0, which has no name to write, so it must be set
    /// before serializing.
    /// </summary>
    public enum ADCADC_CODE1_1 { A = 1, B, C, D, E, Z }

    public enum ADCItemsChoiceType { ADC_CODE1_1, ADC_CODE1_2 }

    public enum AECAEC_C1_1 { A, B, C, D, E, F }

    public enum AECChoiceIdentifier { AEC_C1_1, AEC_C1_2, AEC_C1_3 }

    public enum AEDChoiceIdentifier { AED_C1_1, AED_C1_2 }

    public enum AEEAEE_C1_1 { A, B, C, D, E, F, G, H, X }

    public enum AEEItems1ChoiceType { AEE_C1_1, AEE_C1_2 }

    public enum AEEItems2ChoiceType { AEE_C2_1, AEE_C2_2 }

    public enum AEGAEG_C1_1 { A, B, C }

    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum AceItemsChoiceType { ACE_CODE1_1, ACE_CODE1_2 }

    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum AcnItemsChoiceType { YEAR_C_I_O, YEAR_RANGE_C_I_O }

    public enum BAABAA_C1_1 { A, B }

    public enum BABBAB_C1_1 { A, B, C }

    public enum BABBAB_C2_1 { A, B, C, D, E }

    public enum BACBAC_C1_1 { A, B, C }

    public enum BAFBAF_C1_1 { A, B, C, D, E, F, G, H, I, J, K }

    public enum BAFBAF_C2_1 { A, B, C, D, E }

    public enum BAFItems1ChoiceType { BAF_C1_1, BAF_C1_2 }

    public enum BAFItems2ChoiceType { BAF_C2_1, BAF_C2_2 }

    public enum BAHChoiceIdentifier { BAH_C1_1, BAH_C1_2 }

    public enum BAIChoiceIdentifier { BAI_C1_1, BAI_C1_2 }

    public enum BAJChoiceIdentifier { BAJ_C1_1, BAJ_C1_2, BAJ_C1_3 }

    public enum BALChoiceIdentifier { BAL_C1_1, BAL_C1_2 }

    public enum BDCChoiceIdentifier { BDC_C1_1, BDC_C1_2 }

    public enum BDFChoiceIdentifier { BDF_C1_1, BDF_C1_2 }

    public enum BDFQuantChoiceIdentifier { BDF_Q1_1, BDF_Q2_1 }

    public enum BDGBDG_C1_1 { A, B, C }

    public enum BDGChoiceIdentifier { BDG_C1_1, BDG_C1_2 }

    /// <summary>
    /// Twenty-six members, AA through AZ, valued 0 to 25 in declaration order, so AZ is 25.
    /// </summary>
    public enum C4_TABLE
    {
        AA, AB, AC, AD, AE, AF, AG, AH, AI, AJ, AK, AL, AM,
        AN, AO, AP, AQ, AR, AS, AT, AU, AV, AW, AX, AY, AZ,
    }

    public enum CALChoiceIdentifier { CAL_CODE1_1, CAL_CODE1_2, CAL_CODE1_3 }

    public enum CARChoiceIdentifier { CAR_CODE1_1, CAR_CODE1_2, CAR_CODE1_3 }

    public enum CBCCodeChoiceType { CBC_CODE1_1, CBC_CODE1_2 }

    public enum CBDChoiceIdentifier { CBD_CODE1_1, CBD_CODE1_2 }

    public enum CBECBE_CODE1_1 { A, B, C }

    public enum CBECodeChoiceType { CBE_CODE1_1, CBE_CODE1_2 }

    public enum CBKCBK_CODE1_1 { A, B, C, D, E, F }

    public enum CBKItemsChoiceType { CBK_CODE1_1, CBK_CODE1_2 }

    public enum CBLCBL_CODE1_1 { A, B, C, D, E }

    public enum CBLItemsChoiceType { CBL_CODE1_1, CBL_CODE1_2, CBL_CODE1_3 }

    public enum CBMChoiceIdentifier { CBM_CODE1_1, CBM_CODE1_2 }

    public enum CBPCBP_CODE1_1 { A, B, C, D, E, F, G, H, I, J }

    public enum CBPChoiceType { CBP_CODE1_1, CBP_CODE1_2 }

    public enum CBRCBR_CODE1_1 { A, B, C, D }

    public enum CBRCodeChoiceType { CBR_CODE1_1, CBR_CODE1_2 }

    public enum CBTCBT_CODE1_1 { A, B, C }

    public enum CBTCodeChoiceType { CBT_CODE1_1, CBT_CODE1_2 }

    public enum CCACCA_CODE1_1 { A, B, C, D, E, F }

    public enum TALVAVANItemsChoiceType { TALVAVAN_CODE1_1, TALVAVAN_CODE1_2, TALVAVAN_CODE1_3 }

    public enum CCDChoiceType { CCD_CODE1_1, CCD_CODE1_2 }

    public enum CCKCCK_CODE1_1 { A, B, C, D, E, F }

    public enum CCKItemsChoiceType { CCK_CODE1_1, CCK_CODE1_2 }

    public enum CCOCCO_CODE1_1 { A, B, C, D, E, F }

    public enum CCOItemsChoiceType { CCO_CODE1_1, CCO_CODE1_2 }

    public enum CCPChoiceType { CCP_CODE1_1, CCP_CODE1_2 }

    public enum CCSCCS_CODE1_1 { A, B, C, D, E }

    public enum CCSItemsChoiceType { CCS_CODE1_1, CCS_CODE1_3 }

    public enum CCTCCT_CODE1_1 { A, B, C, D, E }

    public enum CCTItemsChoiceType { CCT_CODE1_1, CCT_CODE1_2 }

    public enum CDBCDB_CODE1_1 { A, B }

    public enum CDBItemsChoiceType { CDB_CODE1_1, VALUE_TEMPERATURE_CELCIUS }

    /// <summary>
    /// Numbered like ADCADC_CODE1_1: A is 1 and Z is 6, so the default value 0 is not a named
    /// member.
    /// </summary>
    public enum CDCCDC_CODE1_1 { A = 1, B, C, D, E, Z }

    public enum CDCItemsChoiceType { CDC_CODE1_1, CDC_CODE1_2 }

    public enum CDDCDD_CODE1_1 { A, B, C, D, E }

    public enum CDDItemsChoiceType { CDD_CODE1_1, CDD_CODE1_2 }

    public enum CEDChoiceIdentifier { CED_C1_1, CED_C1_2 }

    public enum CEGCEG_C1_1 { A, B, C }

    /// <summary>
    /// These three enums each have a single member with value 0, so a field of one of them
    /// serializes the same text unless another number is cast into it.
    /// </summary>
    public enum CODE_WITH_COMMENT { Z }

    public enum CODE_WITH_GENERAL_REMARK { Z }

    public enum CODE_WITH_PREFIX { X }

    public enum DAFDAF_C1_1 { A, B, C, D, E, F, G, H, I, J, K }

    public enum DAFDAF_C2_1 { A, B, C, D, E }

    public enum DAFItems1ChoiceType { DAF_C1_1, DAF_C1_2 }

    public enum DAFItems2ChoiceType { DAF_C2_1, DAF_C2_2 }

    public enum DIRECT_OPTICAL_PIPELINE_OBSERVATIONCONTINUOUS_DEFECTTYPE { A, B, C }

    /// <summary>
    /// Only member A exists. The stationary observation holds it as a nullable Joint, so null, not
    /// a second member, marks the element as absent.
    /// </summary>
    public enum DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT { A }

    /// <summary>
    /// These member names must equal the element names listed on ItemCommonOpCode of the stationary
    /// observation. XmlSerializer matches the two by name, so renaming a member such as TALLETRA
    /// here without its element attribute breaks the pairing.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        AEA, AEB, AEC, AED, AEE, AEF, AEG,
        BAA, BAB, BAC, BAD, BAE, BAF, BAG, BAH, BAI, BAJ, BAK, BAL, TALLETRA, BAN, BAO, BAP,
        BBA, BBB, BBC, BBD, BBE, BBF, BBG, BBH,
        BCA, BCB, BCC, BCD, BCE,
        BDA, BDB, BDC, BDD, BDE, BDF, BDG,
        CED, CEG,
        DAA, DAD, DAF, DAG,
        DBB, DBC,
        DCA, DCG, DCH, DCI, DCO,
        DDB, DDC, DDD, DDE,
    }

    /// <summary>
    /// Repeats the first 43 members of ItemChoiceType in the same order, so each shared member has
    /// the same value in both. For example, BDG is 42 in each, and casting one of these values
    /// between the two enums keeps its name.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum ItemChoiceTypeManhole
    {
        AEA, AEB, AEC, AED, AEE, AEF, AEG,
        BAA, BAB, BAC, BAD, BAE, BAF, BAG, BAH, BAI, BAJ, BAK, BAL, TALLETRA, BAN, BAO, BAP,
        BBA, BBB, BBC, BBD, BBE, BBF, BBG, BBH,
        BCA, BCB, BCC, BCD, BCE,
        BDA, BDB, BDC, BDD, BDE, BDF, BDG,
    }

    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        TALLETRA_C1_1,
        TALLETRA_C1_2,
        CL1,
        CL2,
    }

    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum ItemsChoiceType1
    {
        BCD_C1_1,
        BCD_C1_2,
        BCD_C1_3,
    }

    /// <summary>
    /// Seven members valued 0 to 6. The three BCEBCE names come first, so BCE_Q1_1 is 3 and
    /// BCE_Q2_2 is 6.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum ItemsChoiceType2
    {
        BCEBCE_C1_1,
        BCEBCE_C1_2,
        BCEBCE_C1_3,
        BCE_Q1_1,
        BCE_Q1_2,
        BCE_Q2_1,
        BCE_Q2_2,
    }

    /// <summary>
    /// Two members: FULL_POSITIONING_FINDING is 0, which is also the default, and the other is 1.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum PositioningFindingChoiceType
    {
        FULL_POSITIONING_FINDING,
        POSITIONING_FINDING_ACCORDING_TO_NBN_EN_13508_2,
    }
}
