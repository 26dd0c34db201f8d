/*
 * Maps a deserialized BEFDSS V2.0 IDP pipeline inventory into the ValvaRia import model.
 * HandleRequestInternal checks the standard and takes the standard model, the import model, the
 * config and the media model from the context. It stores them in inherited fields and then walks
 * every optical pipeline inspection. For each inspection it gets a section and a job and creates
 * an inspection that links them. It then fills section, inspection, node and participant data in
 * that order. Jobs are shared between inspections by job key, and the counter for keyless jobs
 * lasts as long as the handler instance.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2;
using System;
using System.Collections.Generic;
using System.Linq;
using static TORLATIX.Core.Translation;
using ProtoTypes = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import
{
    /// <summary>
    /// Processes event that are raised by <see cref="BEFDSSVxImportDataExchangeHandler"/>. Contains the code that maps the imported BEFDSS V2 - IDP models to ValvaRia internal models.
    /// </summary>
    /// <remarks>
    /// <para>See also <seealso cref="BEFDSSVxModelMappingHandler"/>.</para>
    /// </remarks>
    public class BEFDSSV2IDPVxModelMappingHandler : BEFDSSVxModelMappingHandler
    {
        /// <summary>
        /// Next number for an inspection whose job key is blank. It is never reset, so a second
        /// import on the same instance continues the numbering.
        /// </summary>
        int _jobKeyCounter = 1;

        /// <summary>
        /// Creates an instance of this class and initializes it.
        /// </summary>
        /// <param name="successor"></param>
        public BEFDSSV2IDPVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Mapping the deserialized model to the ValvaRia import model.
        /// </summary>
        /// <param name="context"></param>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "BEFDSS V2.0 IDP");

            var standardModel = context.GetStandardModel<PipelineInventoryDataModel_V2>();

            var valvaRiaModel = context.GetValvariaModel<ValvariaModelImport>();

            // These fields are not declared in this class, so they belong to the base class. They
            // must be set before mapping starts because the helper methods below read
            // m_importModel and m_context rather than taking them as parameters.
            m_context = context;
            m_config = context.GetConfig<DataExchangeImportConfig>();
            m_mediaImportModel = context.GetMediaModel<MediaImportModel>();

            // The import file name from the config is passed on so the project can be mapped from
            // it before any inspection is processed.
            MapFromOpticalPipelineInspections_V2(m_config.ImportFileName, standardModel.Pipeline.OpticalPipelineInspections, valvaRiaModel);
        }

        void MapFromOpticalPipelineInspections_V2(string importFileName,
            IEnumerable<OpticalPipelineInspection_V2_IDP> opticalPipelineInspections,
            ValvariaModelImport model = null)
        {
            // A null model keeps whatever m_importModel already holds. In this call path the model
            // always comes from the context.
            if (model != null)
                m_importModel = model;

            MapProjectBaseOnFileName(importFileName);

            foreach (var inspection in opticalPipelineInspections)
            {
                // Stops the whole import at the first inspection without INSPECTION_IDNR.
                // Inspections that came before it are already in the model.
                if (inspection.InspectionIdnr == null)
                    throw new ArgumentException(Msg(CLASS_NAME, "TagIsMissing", "'INSPECTION_IDNR' tag is missing"));

                // The section key is AAA from the positioning finding when that finding and its
                // AAA are present, otherwise the inspection id. For example, a missing
                // FULL_POSITIONING_FINDING with INSPECTION_IDNR "123" keys the section as "123".
                var section = GetOrCreateSection(inspection.FullPositioningFinding?.AAA ?? inspection.InspectionIdnr, EntityT.SEC.ToString());
                var job = GetOrCreateJob_V2(inspection);

                // Called once per input inspection, even when the section or the job is reused
                // from an earlier inspection.
                var secinsp = CreateInspection(section, job);

                MapSection_V2(section, inspection);
                MapInspection_V2(secinsp, inspection, job);
                MapPositioningFindingV2(inspection, section);
                // The AAM value goes to the job as a participant. An unset AAM arrives as the
                // NOT_DEFINED text, not null.
                MapParticipant(inspection.AAM, "MAN", job);
            }
        }

        ProtoTypes.JOB GetOrCreateJob_V2(OpticalPipelineInspection_V2_IDP inspection)
        {
            // Inspections with the same job number share one job. An ABJ that was never set reads
            // as NOT_DEFINED, so all such inspections also share one job.
            var jobKey = inspection.ABJ ?? inspection.ABA;

            // Only an empty or whitespace key takes a generated number. The format pads to two
            // digits, so counter 1 gives "01", 9 gives "09" and 100 gives "100".
            if (string.IsNullOrWhiteSpace(jobKey))
                jobKey = string.Format("{0:00}", _jobKeyCounter++);

            // The lookup runs over jobs already in the import model, including those added earlier
            // in this loop, so repeated keys reuse the first job.
            var job = m_importModel.Jobs.FirstOrDefault(f => f.JOB_Key == jobKey);
            if (job == null)
            {
                job = CreateProjectJob(m_context);
                job.JOB_Key = jobKey;
                // The raw ABJ is kept as the reference, even when the key came from the counter.
                job.JOB_YourReference = inspection.ABJ;
                job.JOB_DefStandard = inspection.ABA;   // D-PN-016-00-2019-008

                m_importModel.Jobs.Add(job);
            }

            return job;
        }

        // ab line number 12 Table 1 B section
        private static void MapSection_V2(ProtoTypes.SECTION section, OpticalPipelineInspection_V2_IDP opticalPipelineInspection)
        {
            section.OBJ_FlowDir = 1;    // by default the flow direction is down

            // section general data
            // default flow direction downstream

            section.OBJ_Street = opticalPipelineInspection.AAJ;
            section.OBJ_City = opticalPipelineInspection.AAN;
            section.OBJ_District = opticalPipelineInspection.AAO;
            section.OBJ_DrainageArea = opticalPipelineInspection.AAP;
            // AAQ is an enum, so the section stores the member name, for example "A".
            section.OBJ_Ownership = opticalPipelineInspection.AAQ.ToString();
            section.OBJ_Length = opticalPipelineInspection.ABQ;
            // Several input codes write OBJ_Memo: ACA here, then AAL, then ACK. If more than one
            // carries a general remark, only the last one's remarks remain.
            if (opticalPipelineInspection.ACA.Item is Base_CodeWithGeneralRemark)
            {
                section.OBJ_Memo = opticalPipelineInspection.ACA.Remarks;
                section.OBJ_Shape = "Z";
            }
            else
            {
                section.OBJ_Shape = opticalPipelineInspection.ACA.Item.ToString();
            }
            section.OBJ_Size1 = opticalPipelineInspection.ACB;
            section.OBJ_Size2 = opticalPipelineInspection.ACC;
            // A comment-type material maps to "Z", but the comment text is not stored on the
            // section.
            if (opticalPipelineInspection.ACD.Item is Base_CodeWithComment)
                section.OBJ_Material = "Z";
            else
                section.OBJ_Material = opticalPipelineInspection.ACD.Item.ToString();

            // Download - Typelist "K5_LOCALITY/L3_OBJECT_LOCALITY": C4_CODE_WITH_PREFIX.A + 3 character
            // Source   - https://www.brrc.be/eBrowser/eBrowser/jsp/Document.jsp?pagenum=1&pagesize=20&ordered=DOCUMENT_NR&mo_nr=240100150&pressedbutton=pressedbutton&page_reference=REDIRECT
            if (opticalPipelineInspection.AAL.Item is Base_CodeWithPrefix item)
                section.OBJ_Locality = item.CODE_WITH_PREFIX.ToString();
            else if (opticalPipelineInspection.AAL.Item is Base_CodeWithGeneralRemark)
            {
                // A general-remark locality becomes "Z" and its remarks replace any memo set by
                // ACA. A prefixed code stores only its CODE_WITH_PREFIX value.
                section.OBJ_Locality = "Z";
                section.OBJ_Memo = opticalPipelineInspection.AAL.Remarks;
            }
            else
                section.OBJ_Locality = opticalPipelineInspection.AAL.Item.ToString();

            // A missing ACE or any item type other than ACEACE_CODE1_1 leaves OBJ_Lining as it
            // was.
            var acea = opticalPipelineInspection.ACE?.Item;
            if (acea is ACEACE_CODE1_1)
            {
                var str = (ACEACE_CODE1_1)acea;
                section.OBJ_Lining = str.ToString();
            }

            // Lining material is set only for a C4_TABLE item. Other item types leave it
            // untouched.
            var acfa = opticalPipelineInspection.ACF?.Item;
            if (acfa is C4_TABLE)
            {
                var str = (C4_TABLE)acfa;
                section.OBJ_LiningMaterial = str.ToString();
            }

            #region Unknown yet

            // These values are copied as numbers. Elements absent from the XML arrive as 0,
            // because the Xml_ setters only assign when parsing succeeds.
            section.OBJ_PipeLength = opticalPipelineInspection.ACG;
            section.OBJ_FromNodeDepth = opticalPipelineInspection.ACH;
            section.OBJ_ToNodeDepth = opticalPipelineInspection.ACI;
            // ACJ is an enum, so the section type is the member name.
            section.OBJ_SectionType = opticalPipelineInspection.ACJ.ToString();

            if (opticalPipelineInspection.ACK.Item is Base_CodeWithGeneralRemark)
            {
                section.OBJ_Memo = opticalPipelineInspection.ACK.Remarks;
                section.OBJ_Usage = "Z";
            }
            else
                section.OBJ_Usage = opticalPipelineInspection.ACK.Item.ToString();
            section.OBJ_Importance = opticalPipelineInspection.ACL;

            // Convert.ToString returns an empty string for a null item, so a missing year is
            // stored as "" rather than null.
            section.OBJ_ConstructionYearText = Convert.ToString(opticalPipelineInspection.ACN.Item);
            
            // The "*UNKNOWN*" marker is turned into null so it is not stored as a year.
            if (section.OBJ_ConstructionYearText == "*UNKNOWN*")
                section.OBJ_ConstructionYearText = null;

            #endregion
        }

        private void MapInspection_V2(
            ProtoTypes.SECINSP inspection,
            OpticalPipelineInspection_V2_IDP opticalPipelineInspection,
            ProtoTypes.JOB job)
        {
            // ABA falls back to the NOT_DEFINED text, so the standard is never null here.
            inspection.INS_Standard = opticalPipelineInspection.ABA;
            inspection.INS_Method = opticalPipelineInspection.ABE.ToString();
            // Every imported inspection gets the import model's default catalog and template ids,
            // whatever its standard or method.
            inspection.INS_Catalog_REF = m_importModel.DefaultSecCatalogId;    // lookup the correct id
            inspection.INS_Template_REF = m_importModel.DefaultSecTemplateId;  // lookup the correct id
            // A general-remark axial reference is stored as "Z", and its remarks go to the
            // inspection memo.
            if (opticalPipelineInspection.ABC.Item is Base_CodeWithGeneralRemark)
            {
                inspection.INS_AxialRef = "Z";
                inspection.INS_Memo = opticalPipelineInspection.ABC.Remarks;
            }
            else
                inspection.INS_AxialRef = opticalPipelineInspection.ABC.Item.ToString();

            // The purpose is set only for an ABPABP_CODE1_1 item. Other item types leave
            // INS_Purpose unset.
            if (opticalPipelineInspection.ABP.Item is ABPABP_CODE1_1)
            {
                var code1item = (ABPABP_CODE1_1)opticalPipelineInspection.ABP.Item;
                inspection.INS_Purpose = code1item.ToString();
            }
        }

        void MapPositioningFindingV2(OpticalPipelineInspection_V2_IDP directOpticalPipelineInspection, ProtoTypes.SECTION section)
        {
            // Without a positioning finding, neither the start node nor the end node of the
            // section is touched.
            var positioningFinding = directOpticalPipelineInspection.FullPositioningFinding;

            if (positioningFinding != null)
            {
                #region AAD & AAE

                // An empty AAD skips the start node entirely, so AAE coordinates are ignored when
                // AAD is missing.
                if (!string.IsNullOrEmpty(positioningFinding.AAD))
                {
                    var node = GetOrCreateNode(positioningFinding.AAD, EntityT.NOD.ToString());
                    if (node != null)
                    {
                        // The section's start node is linked by the node's primary key before the
                        // node's coordinates are updated.
                        section.OBJ_FromNode_REF = node.OBJ_PK;

                        // Missing coordinates keep the current value, so a node without AAE
                        // keeps its X, Y and Z.
                        node.UpdateCoverPoint(point =>
                            new SDK.GIS.Infrastructure.Dimension.Point3D
                            {
                                X = positioningFinding.AAE?.XPosition ?? point.X,
                                Y = positioningFinding.AAE?.YPosition ?? point.Y,
                                Z = point.Z // keep current Z-coordinate
                            });
                    }
                }

                #endregion

                #region AAF & AAG

                // Same rule for the end node: an empty AAF skips it and its AAG coordinates.
                if (!string.IsNullOrEmpty(positioningFinding.AAF))
                {
                    var node = GetOrCreateNode(positioningFinding.AAF, EntityT.NOD.ToString());
                    if (node != null)
                    {
                        section.OBJ_ToNode_REF = node.OBJ_PK;

                        // Each axis falls back on its own. For example, an AAG with a null
                        // XPosition and a YPosition of 5 keeps the node's old X and sets Y to 5.
                        node.UpdateCoverPoint(point =>
                            new SDK.GIS.Infrastructure.Dimension.Point3D
                            {
                                X = positioningFinding.AAG?.XPosition ?? point.X,
                                Y = positioningFinding.AAG?.YPosition ?? point.Y,
                                Z = point.Z // keep current Z-coordinate
                            });
                    }
                }

                #endregion
            }
        }
    }
}
