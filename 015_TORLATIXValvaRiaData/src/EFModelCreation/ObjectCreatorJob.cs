namespace TORLATIX.ValvaRia.Data.EFModelCreation {
    using TORLATIX.ValvaRia.Data.EF;
    using System;

    /// <summary>
    /// Default template and catalog ids used when new sections, laterals and nodes are created.
    /// The template and catalog ids are set by a constructor or an object initializer; the job
    /// fields are fixed at construction.
    /// </summary>
    public class ObjectCreatorJob {
        public readonly Guid? DefaultJobId;
        public Guid? SectionTemplateId;
        public Guid? SectionCatalogId;
        public Guid? LateralTemplateId;
        public Guid? LateralCatalogId;
        public Guid? NodeTemplateId;
        public Guid? NodeCatalogId;
        public readonly string JobType;

        /// <summary>
        /// All ids stay null, so objects are created with no default template or catalog.
        /// </summary>
        public ObjectCreatorJob() : this(null, null, null, null, null, null) { }

        public ObjectCreatorJob(Guid? defSectionTpl_REF, Guid? defSectionCat_REF, Guid? defLateralTpl_REF, Guid? defLateralCat_REF, Guid? defNodeTpl_REF, Guid? defNodeCat_REF) {
            this.SectionTemplateId = defSectionTpl_REF;
            this.SectionCatalogId = defSectionCat_REF;
            this.LateralTemplateId = defLateralTpl_REF;
            this.LateralCatalogId = defLateralCat_REF;
            this.NodeTemplateId = defNodeTpl_REF;
            this.NodeCatalogId = defNodeCat_REF;
        }

        /// <summary>
        /// DefaultJobId is set only by this overload and the JOB overload; the six-argument
        /// overload leaves it null.
        /// </summary>
        public ObjectCreatorJob(Guid? defaultJobId, Guid? defSectionTpl_REF, Guid? defSectionCat_REF, Guid? defLateralTpl_REF, Guid? defLateralCat_REF, Guid? defNodeTpl_REF, Guid? defNodeCat_REF) : this(defSectionTpl_REF, defSectionCat_REF, defLateralTpl_REF, defLateralCat_REF, defNodeTpl_REF, defNodeCat_REF) {
            this.DefaultJobId = defaultJobId;
        }

        /// <summary>
        /// JobType is filled only when built from a JOB, and stays null for every other
        /// constructor.
        /// </summary>
        public ObjectCreatorJob(JOB job) : this(job.JOB_PK, job.JOB_DefSectionTpl_REF, job.JOB_DefSectionCat_REF, job.JOB_DefLateralTpl_REF, job.JOB_DefLateralCat_REF, job.JOB_DefNodeTpl_REF, job.JOB_DefNodeCat_REF) {
            this.JobType = job.JOB_Type;
        }
    }
}
