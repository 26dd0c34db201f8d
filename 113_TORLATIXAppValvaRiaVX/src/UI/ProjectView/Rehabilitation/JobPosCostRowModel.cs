/*
 * Wraps a JOBPOSCOST entity as an editable row model whose Id is the entity's COST_PK. MetaDB is
 * always false, and Invalidate does nothing.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.Data.EF;
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation
{
    /// <summary>
    /// Viewmodel representation of a <see cref="JOBPOSCOST"/>.
    /// </summary>
    public class JobPosCostRowModel : EditModelBase
    {
        #region constructors

        private JOBPOSCOST _jobPosCost;

        public override Guid Id
        {
            get { return _jobPosCost.COST_PK; }
        }

        public override bool MetaDB
        {
            get { return false; }
        }

        /// <summary>
        /// The same entity goes to the base class and to the local field. isNew defaults to false
        /// for rows built from existing entities.
        /// </summary>
        public JobPosCostRowModel(JOBPOSCOST jobPosCost, ViewModelDataProvider provider, bool isNew = false)
            : base(jobPosCost, provider)
        {
            _jobPosCost = jobPosCost;
            this.IsNew = isNew;
        }

        #endregion

        #region overrides

        public override void Invalidate()
        {
        }

        public override void Update(object dataObject)
        {
            // Objects of any other type are ignored and the current entity is kept.
            if (dataObject is JOBPOSCOST)
            {
                _jobPosCost = (JOBPOSCOST)dataObject;
                // Both references are replaced together so that Id and the base class read the
                // same entity.
                _entity = _jobPosCost;
            }
        }

        #endregion


    }
}
