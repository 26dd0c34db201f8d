/*
 * Converts a parsed manhole inspection model into the import model, as one handler in a chain.
 * HandleRequestInternal checks the standard, reads the standard model, the import model and the
 * import config from the context, and then creates one project. Each inspection record becomes a
 * node, with inlet and outlet entries taken from matching pipe records and a node inspection
 * linked to a job, a client and an operator. Jobs, clients, client links and operators are looked
 * up in the shared import model before being created, so records that carry the same values reuse
 * one object.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Entities;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Import {
    /// <summary>
    /// The infor vx model mapping handler.
    /// </summary>
    public class InforVxModelMappingHandler : VxModelMappingHandler {
        /// <summary>
        /// Die Klassenbezeichnung
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.BRAREZA.Infor.InforVxModelMappingHandler";

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InforVxModelMappingHandler" /> class.
        /// </summary>
        /// <param name="successor">
        ///   Successing handler in the chain of responsibility.
        /// </param>
        public InforVxModelMappingHandler(DataExchangeHandler successor) : base(successor) { }

        #endregion

        #region protected methods

        /// <summary>
        /// Takes care of the core handling of an incoming <see cref="DataExchangeContext" />.
        /// Has to be overwritten in the concrete subclasses.
        /// </summary>
        /// <param name="context">
        /// The incoming data exchange context.
        /// </param>
        protected override void HandleRequestInternal(DataExchangeContext context) {
            // The standard name "INFOR" is checked before anything is read from the context or
            // mapped.
            base.EnsureStandardIsValid(context, "INFOR");
            // When no standard model is present, an empty one is used, so the import still creates
            // the project but adds no nodes.
            var inforModel = context.GetStandardModel<InforModel>() ?? new InforModel();
            var vxModel = context.GetValvariaModel<ValvariaModelImport>();
            var config = context.GetConfig<DataExchangeImportConfig>();
            // This runs before MapProject, because CreateNode builds every node through
            // ObjectCreator.
            this.PrepareObjectCreator(config, this._context);
            MapProject(inforModel, vxModel, context);
        }

        /// <summary>
        /// Returns null when both the name and the certificate number are null or empty, and the
        /// inspection then keeps no operator reference. Otherwise it reuses an operator whose key
        /// and certificate number both match with ==, which is case-sensitive, or creates one of
        /// type "OPE". For example, the same name with two different certificate numbers yields two
        /// operators.
        /// </summary>
        private OPERATOR MapOperator(InforModel inforModel, ValvariaModelImport vxModel, string name, string certNo) {
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(certNo)) { return null; }

            //Try to get the existing one
            var op = (from t in vxModel.Operators where t.OP_Key == name && t.OP_CertificateNo == certNo select t).FirstOrDefault();
            // The new operator is added to the shared model, so later inspections with the same
            // name and certificate pair find it instead of creating another.
            if (op == null) {
                op = OPERATOR.CreateOPERATOR(Guid.NewGuid(), "OPE", name);
                op.OP_Key = name;
                op.OP_CertificateNo = certNo;
                vxModel.Operators.Add(op);
            }
            return op;
        }

        /// <summary>
        /// Creates the one project for this import, keyed by the configured project name, and hangs
        /// every node under it.
        /// </summary>
        private void MapProject(InforModel inforModel, ValvariaModelImport vxModel, DataExchangeContext context) {
            var vxProject = CreateProject(context);
            vxProject.PRJ_Key = context.GetConfig<DataExchangeImportConfig>().ProjectName;
            vxModel.Projects.Add(vxProject);
            // Nodes store the project's PRJ_PK as their foreign key, so the project must exist
            // before they are mapped.
            MapNodes(inforModel, vxModel, vxProject.PRJ_PK);
        }

        /// <summary>
        /// Passes the PO number, project, work order and customer of one inspection record to the
        /// overload below.
        /// </summary>
        private JOB MapJob(InforModel inforModel, ValvariaModelImport vxModel, InforInspection insp) {
            return MapJob(inforModel, vxModel, insp.PoNumber, insp.Project, insp.WorkOrder, insp.Customer);
        }

        /// <summary>
        /// Finds or creates the client participant, the job and the link between them. A client is
        /// looked up only for a non-empty customer, matched exactly on P_Key. A job is matched on
        /// contract number, description and number together, and string.Equals treats two nulls as
        /// equal. The customer plays no part in matching the job.
        /// </summary>
        private JOB MapJob(InforModel inforModel, ValvariaModelImport vxModel, string poNumber, string project, string workOrder, string customer) {
            //PARTICIPANT
            PARTICIPANT client = null;
            if (!string.IsNullOrEmpty(customer)) {
                client = (from t in vxModel.Participants where t.P_Key == customer select t).FirstOrDefault();
                if (client == null) {
                    client = PARTICIPANT.CreatePARTICIPANT(Guid.NewGuid(), "CLI");
                    client.P_Key = customer;
                    client.P_Name1 = customer;
                    vxModel.Participants.Add(client);
                }
            }

            //JOB
            var job =
                (from t in vxModel.Jobs where string.Equals(t.JOB_ContractNumber, poNumber) && string.Equals(t.JOB_Description, project) && string.Equals(t.JOB_Number, workOrder) select t).FirstOrDefault();

            // Only the first job added to the model is marked as default. Each new job takes its
            // catalog and template defaults from the model's default node, lateral and section
            // ids.
            if (job == null) {
                job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
                if (vxModel.Jobs.Count == 0) { job.JOB_IsDefault = true; }
                // The key is the job count before the add, plus one. For example, with two jobs
                // already present the new key is "3".
                job.JOB_Key = (vxModel.Jobs.Count + 1).ToString();
                job.JOB_ContractNumber = poNumber;
                job.JOB_Description = project;
                job.JOB_Number = workOrder;
                job.JOB_DefLateralCat_REF = vxModel.DefaultLatCatalogId;
                job.JOB_DefLateralTpl_REF = vxModel.DefaultLatTemplateId;
                job.JOB_DefNodeCat_REF = vxModel.DefaultNodCatalogId;
                job.JOB_DefNodeTpl_REF = vxModel.DefaultNodTemplateId;
                job.JOB_DefSectionCat_REF = vxModel.DefaultSecCatalogId;
                job.JOB_DefSectionTpl_REF = vxModel.DefaultSecTemplateId;
                vxModel.Jobs.Add(job);
            }

            //JOBPX
            if (client != null) {
                // One "CLI" link is kept per job and client pair. A job that is reused by
                // inspections with two different customers ends up with two links.
                var jobpx = (from t in vxModel.Jobpxs where t.JPX_Job_FK == job.JOB_PK && t.JPX_Participant_REF == client.P_PK && t.JPX_Type == "CLI" select t).FirstOrDefault();
                if (jobpx == null) {
                    jobpx = JOBPX.CreateJOBPX(Guid.NewGuid(), job.JOB_PK, "CLI");
                    jobpx.JPX_Participant_REF = client.P_PK;
                    vxModel.Jobpxs.Add(jobpx);
                }
            }
            return job;
        }

        /// <summary>
        /// Creates one node per inspection record, in list order, so two records with the same
        /// manhole number give two separate nodes. Entries and the inspection are mapped before the
        /// node is added to the model.
        /// </summary>
        private void MapNodes(InforModel inforModel, ValvariaModelImport vxModel, Guid prjPk) {
            foreach (var manholeInspection in inforModel.InforInspections) {
                var newNode = CreateNode(prjPk, manholeInspection, inforModel);
                MapNodeEntries(newNode, manholeInspection, inforModel, vxModel);
                MapNodeInspection(newNode, manholeInspection, inforModel, vxModel);
                vxModel.Nodes.Add(newNode);
            }
        }

        /// <summary>
        /// The node must already hold at least one inspection, because First throws on an empty
        /// collection. Only that first inspection is filled in.
        /// </summary>
        private void MapNodeInspection(NODE node, InforInspection manholeInspection, InforModel inforModel, ValvariaModelImport vxModel) {
            var valvariaJob = MapJob(inforModel, vxModel, manholeInspection);
            var valvariaOperator = MapOperator(inforModel, vxModel, manholeInspection.SurveyedBy, manholeInspection.CertificateNumber);

            var nodinsp = node.NODINSP.First();
            if (valvariaJob != null) { nodinsp.INS_Job_FK = valvariaJob.JOB_PK; }
            nodinsp.INS_Template_REF = vxModel.DefaultNodTemplateId;
            nodinsp.INS_Catalog_REF = vxModel.DefaultNodCatalogId;
            if (valvariaOperator != null) { nodinsp.INS_Operator_REF = valvariaOperator.OP_PK; }


            // Numeric text is converted with the parsing helpers. Coded text fields further down
            // are translated through the matching valid-value list in the standard model.
            nodinsp.INS_SheetNumber = manholeInspection.SheetNumber.ToInteger();
            nodinsp.INS_StartDate = manholeInspection.Date;
            nodinsp.INS_StartTime = manholeInspection.Time;
            nodinsp.INS_Pressure = manholeInspection.PressureValue.ToDecimal();
            nodinsp.INS_IsImperial = manholeInspection.IsImperial;
            nodinsp.INS_Memo = manholeInspection.AdditionalInfo;
            nodinsp.INS_VideoRef = manholeInspection.MediaLabel;
            // Purpose, pre-cleaning, weather, status and surcharge each use their own list, so a
            // code known in one list is not looked up in another.
            nodinsp.INS_Purpose = inforModel.InforValidMHPurposes.GetAbbreviationValue(manholeInspection.Purpose);
            nodinsp.INS_CleanedMethod = inforModel.InforValidPreCleaning.GetAbbreviationValue(manholeInspection.PreCleaning);
            nodinsp.INS_CleanedDate = manholeInspection.DateCleaned;
            nodinsp.INS_Weather = inforModel.InforValidWeather.GetAbbreviationValue(manholeInspection.Weather);
            nodinsp.INS_ProcessingState = inforModel.InforValidMHInspectionStatus.GetAbbreviationValue(manholeInspection.InspectionStatus);
            nodinsp.INS_EvidenceSurcharge = inforModel.InforValidEvidenceSurcharge.GetAbbreviationValue(manholeInspection.EvidenceSurcharge);
            // The inspection is also registered in the model's own inspection list, besides being
            // reachable through the node.
            vxModel.NodeInspections.Add(nodinsp);
        }

        /// <summary>
        /// A pipe whose direction is neither "in" nor "out", or whose id matches no manhole,
        /// produces no entry. One pipe record can create an entry on one node as an inlet and on
        /// another as an outlet.
        /// </summary>
        private void MapNodeEntries(NODE node, InforInspection manholeInspection, InforModel inforModel, ValvariaModelImport vxModel) {

            // Inlets are pipes marked "in" whose to id is this manhole; both comparisons ignore
            // case.
            foreach (var inforPipe in inforModel.InforPipes.Where(x => x.Inout.EqualsCaseLess("in") && x.Toid.EqualsCaseLess(manholeInspection.ManholeNumber))) {
                var entry = CreateInlet(node, inforPipe);
                vxModel.NodeEntries.Add(entry);
            }

            // Outlets are pipes marked "out" whose from id is this manhole, the reverse of the inlet
            // rule above.
            foreach (var inforPipe in inforModel.InforPipes.Where(x => x.Inout.EqualsCaseLess("out") && x.Fromid.EqualsCaseLess(manholeInspection.ManholeNumber))) {
                var entry = CreateOutlet(node, inforPipe);
                vxModel.NodeEntries.Add(entry);
            }
        }
        /// <summary>
        /// An outlet takes its drop from the pipe's up depth and has type "OUL". Diameter, height,
        /// material and shape are copied just as for inlets.
        /// </summary>
        private static NODENTRY CreateOutlet(NODE node, InforPipe inforPipe) {
            var entry = new NODENTRY {
                NOE_PK = Guid.NewGuid(),
                NOE_Node_FK = node.OBJ_PK,
                NOE_Size1 = inforPipe.Diam,
                NOE_Drop = inforPipe.Updepth,
                NOE_Size2 = inforPipe.Height,
                NOE_Type = "OUL",
                NOE_Material = inforPipe.Material,
                NOE_Shape = inforPipe.Shape
            };
            return entry;
        }

        /// <summary>
        /// An inlet takes its drop from the pipe's down depth and has type "INL". This is the only
        /// difference from CreateOutlet apart from the type.
        /// </summary>
        private static NODENTRY CreateInlet(NODE node, InforPipe inforPipe) {
            var entry = new NODENTRY {
                NOE_PK = Guid.NewGuid(),
                NOE_Node_FK = node.OBJ_PK,
                NOE_Size1 = inforPipe.Diam,
                NOE_Drop = inforPipe.Dndepth,
                NOE_Size2 = inforPipe.Height,
                NOE_Type = "INL",
                NOE_Material = inforPipe.Material,
                NOE_Shape = inforPipe.Shape
            };
            return entry;
        }

        #endregion


        /// <summary>
        /// Builds a node of type "NOD" under the project. Plain text fields are copied as they are,
        /// years and depths are parsed, and the runoff potential is translated through the model's
        /// valid-value list.
        /// </summary>
        private NODE CreateNode(Guid prjPk, InforInspection manholeInspection, InforModel inforModel) {
            var node = ObjectCreator.NewNode("NOD", false, false);
            node.OBJ_Project_FK = prjPk;
            node.OBJ_Key = manholeInspection.ManholeNumber;
            node.OBJ_Usage = manholeInspection.MhUse;
            node.OBJ_Access = manholeInspection.AccessType;
            node.OBJ_Ownership = manholeInspection.Owner;
            node.OBJ_Drainage = manholeInspection.DrainageArea;
            node.OBJ_City = manholeInspection.City;
            node.OBJ_Street = manholeInspection.Street;
            node.OBJ_Situation = manholeInspection.LocationCode;
            node.OBJ_Locality = manholeInspection.LocationDetails;
            // Years are parsed with the format "yyyy". For example, "1985" becomes a date in 1985,
            // and a value that cannot be parsed is left to ToDateTimeSafeSql to handle.
            node.OBJ_ConstructionDate = manholeInspection.YearBuilt.ToDateTimeSafeSql("yyyy");
            node.OBJ_RenewDate = manholeInspection.YearRenewed.ToDateTimeSafeSql("yyyy");
            node.OBJ_DepthToInvert = manholeInspection.RimToInvert.ToDecimal();
            node.OBJ_GradeToInvert = manholeInspection.GradeToInvert.ToDecimal();
            node.OBJ_RimToGrade = manholeInspection.RimToGrade.ToDecimal();
            node.OBJ_Geo_ProcessDescription = manholeInspection.CoordiateSystem;
            node.OBJ_Geo_PositionAccuracy = manholeInspection.GpsAccuracy;
            node.OBJ_Memo = manholeInspection.AdditionalComponentInfo;
            node.OBJ_Importance = manholeInspection.Category;
            node.OBJ_SurfaceInflow = inforModel.InforValidMHPotentialRunoff.GetAbbreviationValue(manholeInspection.PotentialForRunoff);
            // A surface flag that is missing or cannot be read as a boolean becomes false, so
            // every surface type ends up either true or false.
            node.V_OBJ_SurfaceTypeAsphalt = manholeInspection.SurfaceTypeAsphalt.ToBoolean() ?? false;
            node.V_OBJ_SurfaceTypeCCollar = manholeInspection.SurfaceTypeConcreteCollar.ToBoolean() ?? false;
            node.V_OBJ_SurfaceTypeCPavement = manholeInspection.SurfaceTypeConcretePavement.ToBoolean() ?? false;
            node.V_OBJ_SurfaceTypeGrassDirt = manholeInspection.SurfaceTypeGrassDirt.ToBoolean() ?? false;
            node.V_OBJ_SurfaceTypeGravel = manholeInspection.SurfaceTypeGravel.ToBoolean() ?? false;
            node.V_OBJ_SurfaceTypeOther = manholeInspection.SurfaceTypeOther.ToBoolean() ?? false;

            // Northing goes to X and easting goes to Y, and a coordinate that is missing or cannot
            // be parsed becomes 0. For example, a Northing of "5400000.5" with an empty elevation
            // gives X 5400000.5 and Z 0.
            Point3D wgs84 = default(Point3D);
            wgs84.X = manholeInspection.Northing.ToDouble() ?? 0;
            wgs84.Y = manholeInspection.Easting.ToDouble() ?? 0;
            wgs84.Z = manholeInspection.Elevation.ToDouble() ?? 0;
            node.UpdateCoverPoint(wgs84);

            return node;
        }
    }
}
