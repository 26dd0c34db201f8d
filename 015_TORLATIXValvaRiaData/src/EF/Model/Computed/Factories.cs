// The factory methods Create<ENTITY>(...) of the EF entity classes the callers create rows with, in
// the form the ObjectContext code generation writes them (see DOCU.CreateDOCU): one parameter per
// column a new row must have, in the order of the callers (key, parent, type, then names).
namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class SECOBSMM
    {
        /// <summary>
        /// Builds a detached row: the new SECOBSMM gets only the four given values, and nothing
        /// here attaches it to a context, so the caller must add it itself.
        /// </summary>
        public static SECOBSMM CreateSECOBSMM(global::System.Guid oMM_PK, global::System.Guid oMM_Observation_FK, global::System.String oMM_Type, global::System.String oMM_FileName)
        {
            SECOBSMM entity = new SECOBSMM();
            entity.OMM_PK = oMM_PK;
            entity.OMM_Observation_FK = oMM_Observation_FK;
            // Type and file name are stored exactly as passed; no check rejects null or blank text
            // at this point.
            entity.OMM_Type = oMM_Type;
            entity.OMM_FileName = oMM_FileName;
            return entity;
        }
    }

    public partial class NODOBSMM
    {
        /// <summary>
        /// Same parameters and order as CreateSECOBSMM; the two differ only in the class they
        /// return.
        /// </summary>
        public static NODOBSMM CreateNODOBSMM(global::System.Guid oMM_PK, global::System.Guid oMM_Observation_FK, global::System.String oMM_Type, global::System.String oMM_FileName)
        {
            NODOBSMM entity = new NODOBSMM();
            entity.OMM_PK = oMM_PK;
            entity.OMM_Observation_FK = oMM_Observation_FK;
            entity.OMM_Type = oMM_Type;
            entity.OMM_FileName = oMM_FileName;
            return entity;
        }
    }

    public partial class SECOBS
    {
        /// <summary>
        /// Both arguments are Guids, so a call that swaps the row key and the inspection key still
        /// compiles; the first argument always becomes OBS_PK.
        /// </summary>
        public static SECOBS CreateSECOBS(global::System.Guid oBS_PK, global::System.Guid oBS_Inspection_FK)
        {
            SECOBS entity = new SECOBS();
            // A new observation's metadata cache is still unset; MetadataOfType creates it on the
            // first Get or SetMetadataValue call.
            entity.OBS_PK = oBS_PK;
            entity.OBS_Inspection_FK = oBS_Inspection_FK;
            return entity;
        }
    }

    public partial class NODOBS
    {
        public static NODOBS CreateNODOBS(global::System.Guid oBS_PK, global::System.Guid oBS_Inspection_FK)
        {
            NODOBS entity = new NODOBS();
            entity.OBS_PK = oBS_PK;
            entity.OBS_Inspection_FK = oBS_Inspection_FK;
            return entity;
        }
    }

    public partial class JOB
    {
        /// <summary>
        /// Only key and type are set; every other column of the new job keeps whatever default the
        /// constructor gives it.
        /// </summary>
        public static JOB CreateJOB(global::System.Guid jOB_PK, global::System.String jOB_Type)
        {
            JOB entity = new JOB();
            entity.JOB_PK = jOB_PK;
            entity.JOB_Type = jOB_Type;
            return entity;
        }
    }

    public partial class SECINSP
    {
        public static SECINSP CreateSECINSP(global::System.Guid iNS_PK, global::System.Guid iNS_Section_FK, global::System.String iNS_Type)
        {
            SECINSP entity = new SECINSP();
            entity.INS_PK = iNS_PK;
            // The middle argument becomes INS_Section_FK here, whereas CreateNODINSP writes the
            // same position into INS_Node_FK.
            entity.INS_Section_FK = iNS_Section_FK;
            entity.INS_Type = iNS_Type;
            return entity;
        }
    }

    public partial class NODINSP
    {
        public static NODINSP CreateNODINSP(global::System.Guid iNS_PK, global::System.Guid iNS_Node_FK, global::System.String iNS_Type)
        {
            NODINSP entity = new NODINSP();
            entity.INS_PK = iNS_PK;
            entity.INS_Node_FK = iNS_Node_FK;
            entity.INS_Type = iNS_Type;
            return entity;
        }
    }

    public partial class SECTION
    {
        /// <summary>
        /// The project key is nullable, so a section can be created without a project.
        /// </summary>
        public static SECTION CreateSECTION(global::System.Guid oBJ_PK, global::System.Nullable<global::System.Guid> oBJ_Project_FK, global::System.String oBJ_Type)
        {
            SECTION entity = new SECTION();
            entity.OBJ_PK = oBJ_PK;
            entity.OBJ_Project_FK = oBJ_Project_FK;
            entity.OBJ_Type = oBJ_Type;
            return entity;
        }
    }

    public partial class NODE
    {
        public static NODE CreateNODE(global::System.Guid oBJ_PK, global::System.Nullable<global::System.Guid> oBJ_Project_FK, global::System.String oBJ_Type)
        {
            NODE entity = new NODE();
            entity.OBJ_PK = oBJ_PK;
            entity.OBJ_Project_FK = oBJ_Project_FK;
            // OBJ_Shape_WKT stays unset; UpdateCoverPoint can write a cover point into it later.
            entity.OBJ_Type = oBJ_Type;
            return entity;
        }
    }

    public partial class NODPART
    {
        /// <summary>
        /// The parent node key comes second, after the part's own key, as in CreateNODENTRY.
        /// </summary>
        public static NODPART CreateNODPART(global::System.Guid nOP_PK, global::System.Guid nOP_Node_FK, global::System.String nOP_Type)
        {
            NODPART entity = new NODPART();
            entity.NOP_PK = nOP_PK;
            entity.NOP_Node_FK = nOP_Node_FK;
            entity.NOP_Type = nOP_Type;
            return entity;
        }
    }

    public partial class NODENTRY
    {
        public static NODENTRY CreateNODENTRY(global::System.Guid nOE_PK, global::System.Guid nOE_Node_FK, global::System.String nOE_Type)
        {
            NODENTRY entity = new NODENTRY();
            entity.NOE_PK = nOE_PK;
            entity.NOE_Node_FK = nOE_Node_FK;
            entity.NOE_Type = nOE_Type;
            return entity;
        }
    }

    public partial class JOBPX
    {
        public static JOBPX CreateJOBPX(global::System.Guid jPX_PK, global::System.Guid jPX_Job_FK, global::System.String jPX_Type)
        {
            JOBPX entity = new JOBPX();
            entity.JPX_PK = jPX_PK;
            entity.JPX_Job_FK = jPX_Job_FK;
            entity.JPX_Type = jPX_Type;
            return entity;
        }
    }

    public partial class OPERATOR
    {
        /// <summary>
        /// Here the type comes before the key, unlike CreateEQUIPMENT; both are strings, so a call
        /// in the wrong order compiles and fills the wrong columns.
        /// </summary>
        public static OPERATOR CreateOPERATOR(global::System.Guid oP_PK, global::System.String oP_Type, global::System.String oP_Key)
        {
            OPERATOR entity = new OPERATOR();
            entity.OP_PK = oP_PK;
            entity.OP_Type = oP_Type;
            // The key is kept as passed; BuildKey can replace it later with a key made from name,
            // address and city, at most 100 characters long.
            entity.OP_Key = oP_Key;
            return entity;
        }
    }

    public partial class EQUIPMENT
    {
        /// <summary>
        /// Key second, type third: the reverse of CreateOPERATOR.
        /// </summary>
        public static EQUIPMENT CreateEQUIPMENT(global::System.Guid eQ_PK, global::System.String eQ_Key, global::System.String eQ_Type)
        {
            EQUIPMENT entity = new EQUIPMENT();
            entity.EQ_PK = eQ_PK;
            // EQUIPMENT.BuildKey would derive this key from EQ_Display, EQ_Brand and EQ_Model,
            // none of which this method sets.
            entity.EQ_Key = eQ_Key;
            entity.EQ_Type = eQ_Type;
            return entity;
        }
    }

    public partial class PARTICIPANT
    {
        /// <summary>
        /// No key parameter: P_Key stays unset until BuildKey composes it from P_Name1, P_Address1
        /// and P_City, or sets it to null when all three are empty.
        /// </summary>
        public static PARTICIPANT CreatePARTICIPANT(global::System.Guid p_PK, global::System.String p_Type)
        {
            PARTICIPANT entity = new PARTICIPANT();
            entity.P_PK = p_PK;
            entity.P_Type = p_Type;
            return entity;
        }
    }

    public partial class JOBINVOICE
    {
        /// <summary>
        /// Three Guids in a row: the invoice's own key, then its job, then the invoice recipient;
        /// only the caller's order keeps them apart.
        /// </summary>
        public static JOBINVOICE CreateJOBINVOICE(global::System.Guid jI_PK, global::System.Guid jI_Job_FK, global::System.Guid jI_InvoiceTo_REF, global::System.String jI_Type)
        {
            JOBINVOICE entity = new JOBINVOICE();
            entity.JI_PK = jI_PK;
            entity.JI_Job_FK = jI_Job_FK;
            entity.JI_InvoiceTo_REF = jI_InvoiceTo_REF;
            entity.JI_Type = jI_Type;
            return entity;
        }
    }

    public partial class JOBINVPOS
    {
        public static JOBINVPOS CreateJOBINVPOS(global::System.Guid pOS_PK, global::System.Guid pOS_JobInvoice_FK, global::System.String pOS_Type)
        {
            JOBINVPOS entity = new JOBINVPOS();
            entity.POS_PK = pOS_PK;
            entity.POS_JobInvoice_FK = pOS_JobInvoice_FK;
            entity.POS_Type = pOS_Type;
            return entity;
        }
    }

    public partial class CATDIR
    {
        /// <summary>
        /// CDIR_Key is taken as given and is not composed from the four type and locale parts, as
        /// CATALOG.BuildKey composes a catalog's key; a caller who needs the two to agree must
        /// build it that way itself.
        /// </summary>
        public static CATDIR CreateCATDIR(global::System.Guid cDIR_PK, global::System.String cDIR_Key, global::System.String cDIR_BaseType, global::System.String cDIR_CustomType, global::System.String cDIR_Country, global::System.String cDIR_Language, global::System.String cDIR_ObjectType)
        {
            CATDIR entity = new CATDIR();
            entity.CDIR_PK = cDIR_PK;
            entity.CDIR_Key = cDIR_Key;
            // The four parts come in the same order CATALOG.BuildKey joins them with "_": base
            // type, custom type, country, language.
            entity.CDIR_BaseType = cDIR_BaseType;
            entity.CDIR_CustomType = cDIR_CustomType;
            entity.CDIR_Country = cDIR_Country;
            entity.CDIR_Language = cDIR_Language;
            entity.CDIR_ObjectType = cDIR_ObjectType;
            return entity;
        }
    }
}
