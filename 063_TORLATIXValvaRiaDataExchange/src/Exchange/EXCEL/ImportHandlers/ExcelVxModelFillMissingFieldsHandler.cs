/*
 * Completes a ValvariaModelImport already on the context by filling in values the mapped data left
 * empty. HandleRequestInternal first renumbers sort orders and then sets every section and node to
 * the first project. It fills null types with defaults and gives inspections the model's default
 * template and catalog when either one is missing. It then derives operator keys and names from
 * each other and links inspections without a job to the last job. The project and job steps need
 * at least one project and one job, since First and Last throw on an empty sequence.
 */
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using static TORLATIX.ValvaRia.Standards.Catalog;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.ImportHandlers
{
    internal class ExcelVxModelFillMissingFieldsHandler : DataExchangeHandler
    {
        public ExcelVxModelFillMissingFieldsHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var model = context.GetValvariaModel<ValvariaModelImport>();
            FillSortOrderForAllTables(model);
            FillProjectFkForObjectTables(model);
            FillMissingTypeForObjectTables(model);
            FillMissingCatalogAndTemplate(model);
            FillMissingOperatorName(model);
            FillMissingJobs(model);
        }

        private void FillMissingJobs(ValvariaModelImport model)
        {
            // Last() follows list order, not JOB_SortOrder; an empty Jobs list throws
            // InvalidOperationException.
            var defaultJobId = model.Jobs.Select(x => x.JOB_PK).Last();

            // A missing value and Guid.Empty both count as having no job.
            foreach (var inspection in model.SectionInspections.Where(x => !x.INS_Job_FK.HasValue || x.INS_Job_FK == System.Guid.Empty))
            {
                inspection.INS_Job_FK = defaultJobId;
            }

            foreach (var inspection in model.NodeInspections.Where(x => !x.INS_Job_FK.HasValue || x.INS_Job_FK == System.Guid.Empty))
            {
                inspection.INS_Job_FK = defaultJobId;
            }
        }

        private void FillMissingOperatorName(ValvariaModelImport model)
        {
            // Each field is copied from the other when it is null; Key "K1" with a null Name1
            // gives Name1 "K1". When both are null, the first two loops copy null and the third
            // loop sets both.
            foreach (var @operator in model.Operators.Where(x => x.OP_Name1 == null))
            {
                @operator.OP_Name1 = @operator.OP_Key;
            }
            foreach (var @operator in model.Operators.Where(x => x.OP_Key == null))
            {
                @operator.OP_Key = @operator.OP_Name1;
            }

            //This is here because it is not nullable.
            foreach (var @operator in model.Operators.Where(x => x.OP_Key == null && x.OP_Name1 == null))
            {
                @operator.OP_Key = "UKN";
                @operator.OP_Name1 = "UKN";
            }
        }

        private void FillMissingCatalogAndTemplate(ValvariaModelImport model)
        {
            // When either reference is missing, both are replaced, so a template that is already
            // set is overwritten too. Example: template present and catalog null, then both take
            // the section defaults.
            foreach (var inspection in model.SectionInspections.Where(x => !x.INS_Template_REF.HasValue || !x.INS_Catalog_REF.HasValue))
            {
                inspection.INS_Template_REF = model.DefaultSecTemplateId;
                inspection.INS_Catalog_REF = model.DefaultSecCatalogId;
            }

            foreach (var inspection in model.NodeInspections.Where(x => !x.INS_Template_REF.HasValue || !x.INS_Catalog_REF.HasValue))
            {
                inspection.INS_Template_REF = model.DefaultNodTemplateId;
                inspection.INS_Catalog_REF = model.DefaultNodCatalogId;
            }
        }

        private void FillProjectFkForObjectTables(ValvariaModelImport model)
        {
            // Overwrites any project already on a section or node, not just the missing ones.
            var defaultProjectId = model.Projects.Select(x => x.PRJ_PK).First();
            foreach (var section in model.Sections)
            {
                section.OBJ_Project_FK = defaultProjectId;
            }

            foreach (var node in model.Nodes)
            {
                node.OBJ_Project_FK = defaultProjectId;
            }
        }

        private void FillMissingTypeForObjectTables(ValvariaModelImport model)
        {
            foreach (var section in model.Sections.Where(x => x.OBJ_Type == null))
            {
                section.OBJ_Type = ObjectTypes.SECTION;
            }

            foreach (var node in model.Nodes.Where(x => x.OBJ_Type == null))
            {
                node.OBJ_Type = ObjectTypes.NODE;
            }

            foreach (var inspection in model.SectionInspections.Where(x => x.INS_Type == null))
            {
                inspection.INS_Type = "UKN";
            }

            foreach (var inspection in model.NodeInspections.Where(x => x.INS_Type == null))
            {
                inspection.INS_Type = "UKN";
            }
        }


        /// <summary>
        /// Replaces each sort order with its rank 0, 1, 2 and so on. OrderBy sorts once before
        /// yielding the first item, so changing keys inside the loop doesn't reorder it. It is
        /// stable, so ties keep list order. Example: the orders 5, 2, 5 become 1, 0, 2.
        /// </summary>
        private void FillSortOrderForAllTables(ValvariaModelImport model)
        {
            var count = 0;
            foreach(var job in model.Jobs.OrderBy(x => x.JOB_SortOrder))
            {
                job.JOB_SortOrder = count++;
            }

            count = 0;
            foreach (var @operator in model.Operators.OrderBy(x => x.OP_SortOrder))
            {
                @operator.OP_SortOrder = count++;
            }

            count = 0;
            foreach (var location in model.Locations.OrderBy(x => x.LOC_SortOrder))
            {
                location.LOC_SortOrder = count++;
            }

            count = 0;
            foreach (var node in model.Nodes.OrderBy(x => x.OBJ_SortOrder))
            {
                node.OBJ_SortOrder = count++;
            }

            count = 0;
            foreach (var section in model.Sections.OrderBy(x => x.OBJ_SortOrder))
            {
                section.OBJ_SortOrder = count++;
            }

            count = 0;
            foreach (var inspection in model.SectionInspections.OrderBy(x => x.INS_SortOrder))
            {
                inspection.INS_SortOrder = count++;
            }
        }
    }
}
