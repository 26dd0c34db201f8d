/*
 * Builds new ValvaRia entities from Cartegraph import data: sections from sewer main and storm
 * pipe records, jobs from Cartegraph tasks, and TVI inspections that link a section to a job.
 * CreateJobFromCgTask copies the configured default templates and catalogs into the job.
 * MapInspection then takes the section or lateral pair from that job, so the job is what supplies
 * an inspection's template and catalog. Every entity gets a fresh primary key, so mapping the same
 * record twice creates two distinct entities.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.ImportHandlers
{
    /// <summary>
    /// Helper class for Cartegraph data mapping and creation.
    /// </summary>
    public static class CartegraphReverseModelHandler
    {
        #region Section Creation Methods


        /// <summary>
        /// Creates a SECTION from cgSewerMain data.
        /// </summary>
        public static SECTION CreateSectionFromCgSewerMain(cgSewerMainsClass cgSection, Guid projectPk)
        {
            // A null record yields null rather than an empty section, so the result must be
            // checked.
            if (cgSection == null)
                return null;

            return CreateSectionCore(
                projectPk,
                id: cgSection.IDField,
                street: cgSection.StreetField,
                city: cgSection.CityField);
        }

        /// <summary>
        /// Creates a SECTION from cgStormPipe data.
        /// </summary>
        public static SECTION CreateSectionFromCgStormPipe(cgStormPipesClass cgStormPipe, Guid projectPk)
        {
            if (cgStormPipe == null)
                return null;

            // Storm pipes are marked SW, the usage the export side reads to tell storm pipes from
            // sewer mains; sewer mains keep whatever usage CreateSECTION sets.
            return CreateSectionCore(
                projectPk,
                id: cgStormPipe.IDField,
                street: cgStormPipe.StreetField,
                city: cgStormPipe.CityField,
                usage: "SW");
        }

        private static SECTION CreateSectionCore(Guid projectPk, string id, string street, string city, string usage = null)
        {
            // Every call creates a new primary key with object type SEC; no existing section is
            // looked up by OBJ_Key.
            var section = SECTION.CreateSECTION(Guid.NewGuid(), projectPk, "SEC");
            section.OBJ_Key = id;
            section.OBJ_Street = street;
            section.OBJ_City = city;
            if (usage != null)
            {
                section.OBJ_Usage = usage;
            }

            return section;
        }

        /// <summary>
        /// Creates a SECINSP object for the given section, job and work order.
        /// </summary>
        internal static SECINSP MapInspection(Guid sectionPk, JOB job, string workOrder, bool isLateral = false)
        {
            // Inspection type TVI matches the type given to jobs created from tasks.
            var secInspReverse = SECINSP.CreateSECINSP(Guid.NewGuid(), sectionPk, "TVI");
            secInspReverse.INS_Job_FK = job?.JOB_PK;
            secInspReverse.INS_OrderNumber = workOrder;
            // isLateral picks the lateral template and catalog pair instead of the section pair;
            // with a null job, the job, template and catalog references all stay null.
            secInspReverse.INS_Template_REF = isLateral ? job?.JOB_DefLateralTpl_REF : job?.JOB_DefSectionTpl_REF;
            secInspReverse.INS_Catalog_REF = isLateral ? job?.JOB_DefLateralCat_REF : job?.JOB_DefSectionCat_REF;

            return secInspReverse;
        }

        /// <summary>
        /// Creates a new WorkOrder from CartegraphTask.
        /// </summary>
        public static JOB CreateJobFromCgTask(cgTasksClass cgTask, ValvariaModelImport config)
        {
            // Only the task is checked for null, so config must be non-null whenever cgTask is.
            if (cgTask == null)
                return null;

            var newJob = JOB.CreateJOB(Guid.NewGuid(), "TVI");
            // The task ID fills both the foreign reference and the key, and the task's work order
            // becomes the job number.
            newJob.JOB_Foreign_REF = cgTask.IDField;
            newJob.JOB_Key = cgTask.IDField;
            newJob.JOB_Number = cgTask.WorkOrderField;
            newJob.JOB_DefSectionTpl_REF = config.DefaultSecTemplateId;
            newJob.JOB_DefSectionCat_REF = config.DefaultSecCatalogId;
            newJob.JOB_DefLateralTpl_REF = config.DefaultLatTemplateId;
            newJob.JOB_DefLateralCat_REF = config.DefaultLatCatalogId;
            // Node defaults are copied as well, though MapInspection reads only the section and
            // lateral pairs.
            newJob.JOB_DefNodeTpl_REF = config.DefaultNodTemplateId;
            newJob.JOB_DefNodeCat_REF = config.DefaultNodCatalogId;

            return newJob;
        }

        #endregion
    }
}
