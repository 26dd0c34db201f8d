namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Job
{
    using TORLATIX.App.ValvaRia.VX.LOGIC;
    using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
    using TORLATIX.ValvaRia.Data.EF;
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;

    /// <summary>
    /// Job row model
    /// </summary>
    public class JobRowModel : EditModelBase
    {
        /// <summary>
        /// Job instance bound to grid
        /// </summary>
        private JOB _job;

        /// <summary>
        /// Initializes a new instance of the <see cref="JobRowModel" /> class.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <param name="dataProvider">The data provider.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        public JobRowModel(JOB job, ViewModelDataProvider dataProvider, bool isNew = false) : base(job, dataProvider)
        {
            _job = job;
            IsNew = isNew;
        }

        /// <summary>
        /// Gets the object identifier.
        /// </summary>
        /// <value>
        /// The object identifier.
        /// </value>
        public override Guid Id => _job.JOB_PK;

        public string JobType => _job.JOB_Type;

        /// <summary>
        /// When JOB_IsDefault is null, the job counts as not default.
        /// </summary>
        public bool IsDefault => _job.JOB_IsDefault.GetValueOrDefault();

        /// <summary>
        /// Indicates whether reference object is stored in meta database
        /// </summary>
        public override bool MetaDB => false;

        public override object GetValue(Core.UI.Infrastructure.GridColumnInfo column)
        {
            // Columns that are not references, and reference selections that already have an
            // object, use the base lookup. Other reference columns are resolved through the cache
            // below.
            if (column.RefersTo == null || (column.IsReferenceSelection && ReferenceCreated(column)))
            {
                return base.GetValue(column);
            }

            // A reference column binds as "foreign key|target property". The first part is read
            // from the job and the second from the referenced entity, so a name without '|' fails.
            var propertyNames = column.BoundColumn.Split('|');

            var value = _job.GetValue(propertyNames[0]);

            if (value == null)
            {
                return null;
            }

            // The foreign key value is taken to be a Guid. A missing or uncached reference gives
            // null rather than an error.
            var referenceObject = GetCachedEntity((Guid)value, column);

            if (referenceObject == null)
            {
                return null;
            }

            return referenceObject.GetValue(propertyNames[1]);
        }

        /// <summary>
        /// This does nothing. Job rows are not recomputed when invalidated.
        /// </summary>
        public override void Invalidate()
        {
            
        }

        /// <summary>
        /// Sets the specified data object.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        public override void Update(object dataObject)
        {
            _job = (JOB)dataObject;
            // The base entity is replaced together with _job, so base lookups and job-specific
            // lookups read the same object.
            _entity = _job;
        }
    }
}
