/*
 * Fills gaps in the imported model with defaults and links. Every section and node is tied to the
 * first project, and inspections without an object are spread over sections or nodes by position.
 * Inspections missing a job get the last job, and those missing a template or catalog get the
 * model's defaults. Missing object types, inspection types, operator names and section flow
 * directions get fixed values.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler
{
    using Base.Infrastructure;
    using System;
    using System.Linq;

    /// <summary>
    /// Handler to fill missing data in Valvaria model 
    /// </summary>
    /// <seealso cref="DataExchangeHandler" />
    public class FromShapeFilesVxModelFillMissingFieldsHandler : DataExchangeHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FromShapeFilesVxModelFillMissingFieldsHandler" /> class.
        /// </summary>
        /// <param name="successor">The successor.</param>
        public FromShapeFilesVxModelFillMissingFieldsHandler(DataExchangeHandler successor) 
            : base(successor)
        {
        }

        /// <summary>
        /// Handles the request internally.
        /// </summary>
        /// <param name="context">The context.</param>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The steps touch separate fields, but the job and project steps throw when the model
            // has no jobs or projects, and linking throws when unlinked inspections exist without
            // any section or node.
            var model = context.GetValvariaModel<ValvariaModelImport>();
            FillProjectFkForObjectTables(model);
            FillMissingTypeForObjectTables(model);
            FillInspectionToObjectTables(model);
            FillMissingCatalogAndTemplate(model);
            FillMissingOperatorName(model);
            FillMissingJobs(model);
            FillMissingFlowDir(model);
        }

        /// <summary>
        /// Fills the missing jobs.
        /// </summary>
        /// <param name="model">The model.</param>
        private void FillMissingJobs(ValvariaModelImport model)
        {
            // Last throws InvalidOperationException when the model has no jobs, even if every
            // inspection already has one.
            Guid jobId = model.Jobs.Select(x => x.JOB_PK).Last();
            // Both null and the empty Guid count as a missing job.
            foreach (var sectionInspections in model.SectionInspections.Where(x => x.INS_Job_FK == null || x.INS_Job_FK == Guid.Empty))
            {
                sectionInspections.INS_Job_FK = jobId;
            }

            foreach (var nodeInspections in model.NodeInspections.Where(x => x.INS_Job_FK == null || x.INS_Job_FK == Guid.Empty))
            {
                nodeInspections.INS_Job_FK = jobId;
            }
        }

        /// <summary>
        /// Fills the missing operator name.
        /// </summary>
        /// <param name="model">The model.</param>
        private void FillMissingOperatorName(ValvariaModelImport model)
        {
            // The three passes run in order: a missing name copies the key, a missing key copies
            // the name, and only an operator that had neither ends with "UKN" in both.
            foreach (var modelOperator in model.Operators.Where(x => x.OP_Name1 == null))
            {
                modelOperator.OP_Name1 = modelOperator.OP_Key;
            }

            foreach (var modelOperator in model.Operators.Where(x => x.OP_Key == null))
            {
                modelOperator.OP_Key = modelOperator.OP_Name1;
            }

            foreach (var modelOperator in model.Operators.Where(x => x.OP_Key == null && x.OP_Name1 == null))
            {
                modelOperator.OP_Key = "UKN";
                modelOperator.OP_Name1 = "UKN";
            }
        }

        /// <summary>
        /// Fills the missing catalog and template.
        /// </summary>
        /// <param name="model">The model.</param>
        private void FillMissingCatalogAndTemplate(ValvariaModelImport model)
        {
            // When either reference is missing both are replaced, so an inspection that had only a
            // template also has that template replaced by the default.
            foreach (var sectionInspections in model.SectionInspections.Where(x => x.INS_Template_REF == null || x.INS_Catalog_REF == null))
            {
                sectionInspections.INS_Template_REF = model.DefaultSecTemplateId;
                sectionInspections.INS_Catalog_REF = model.DefaultSecCatalogId;
            }

            foreach (var nodeInspections in model.NodeInspections.Where(x => x.INS_Template_REF == null || x.INS_Catalog_REF == null))
            {
                // Node inspections take the node defaults, not the section ones.
                nodeInspections.INS_Template_REF = model.DefaultNodTemplateId;
                nodeInspections.INS_Catalog_REF = model.DefaultNodCatalogId;
            }
        }

        /// <summary>
        /// Fills the inspection to object tables.
        /// </summary>
        /// <param name="model">The model.</param>
        private void FillInspectionToObjectTables(ValvariaModelImport model)
        {
            // Unlinked inspections are matched to objects by position in the model list, falling
            // back to the first object once the list runs out.
            var sectionInspections = model.SectionInspections.Where(x => x.INS_Section_FK == Guid.Empty).ToList();
            for (int i = 0; i < sectionInspections.Count; i++)
            {
                // For example, three unlinked inspections and two sections give the first, second,
                // then first section again; with no sections at all, index 0 throws.
                var id = model.Sections.Count > i ? model.Sections[i].OBJ_PK : model.Sections[0].OBJ_PK;

                sectionInspections[i].INS_Section_FK = id;
            }

            var nodInspections = model.NodeInspections.Where(x => x.INS_Node_FK == Guid.Empty).ToList();
            for (int i = 0; i < nodInspections.Count; i++)
            {
                var id = model.Nodes.Count > i ? model.Nodes[i].OBJ_PK : model.Nodes[0].OBJ_PK;

                nodInspections[i].INS_Node_FK = id;
            }
        }

        /// <summary>
        /// Fills the project fk for object tables.
        /// </summary>
        /// <param name="model">The model.</param>
        private void FillProjectFkForObjectTables(ValvariaModelImport model)
        {
            // First throws when the model has no project; the project key is then set on every
            // section and node, replacing any existing value.
            var projectId = model.Projects.Select(x => x.PRJ_PK).First();

            foreach (var section in model.Sections)
            {
                section.OBJ_Project_FK = projectId;
            }

            foreach (var node in model.Nodes)
            {
                node.OBJ_Project_FK = projectId;
            }
        }

        /// <summary>
        /// Fills the missing type for object tables.
        /// </summary>
        /// <param name="model">The model.</param>
        private void FillMissingTypeForObjectTables(ValvariaModelImport model)
        {
            // Only null types are filled, and existing values are kept.
            foreach (var section in model.Sections.Where(x => x.OBJ_Type == null))
            {
                section.OBJ_Type = TORLATIX.ValvaRia.Standards.Catalog.ObjectTypes.SECTION;
            }

            foreach (var node in model.Nodes.Where(x => x.OBJ_Type == null))
            {
                node.OBJ_Type = TORLATIX.ValvaRia.Standards.Catalog.ObjectTypes.NODE;
            }

            foreach (var sectionInspections in model.SectionInspections.Where(x => x.INS_Type == null))
            {
                sectionInspections.INS_Type = "UKN";
            }

            foreach (var nodeInspection in model.NodeInspections.Where(x => x.INS_Type == null))
            {
                nodeInspection.INS_Type = "UKN";
            }
        }

        /// <summary>
        /// Fills the missing flow dir.
        /// </summary>
        /// <param name="model">The model.</param>
        private void FillMissingFlowDir(ValvariaModelImport model)
        {
            // Only sections get a default flow direction of 1; nodes are left as they are.
            foreach (var section in model.Sections.Where(x => x.OBJ_FlowDir == null))
            {
                section.OBJ_FlowDir = 1;
            }
        }
    }
}
