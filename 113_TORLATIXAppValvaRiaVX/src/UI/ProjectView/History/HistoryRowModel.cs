namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.History
{
    using TORLATIX.Core.UI.Infrastructure;
    using TORLATIX.Core.UI.Model;
    using TORLATIX.ValvaRia.Data.EF;
    using System;

    /// <summary>
    /// This is a read-only row over exactly one of three history entities. The constructor used
    /// decides which field is set, and the others stay null.
    /// </summary>
    internal class HistoryRowModel : IBaseGridRowModel
    {
        /// <summary>
        /// Project history instance bound to grid
        /// </summary>
        private PROJHIST _projectHistory;

        /// <summary>
        /// Section history instance bound to grid
        /// </summary>
        private SECHIST _sectionHistory;

        /// <summary>
        /// Node history instance bound to grid
        /// </summary>
        private NODHIST _nodeHistory;

        #region IBaseRowViewModel implementation

        /// <summary>
        /// Gets the object identifier.
        /// </summary>
        /// <value>
        /// The object identifier.
        /// </value>
        public Guid Id => _projectHistory != null ? _projectHistory.H_PK : _sectionHistory != null ? _sectionHistory.H_PK : _nodeHistory != null ? _nodeHistory.H_PK : Guid.Empty;

        /// <summary>
        /// Gets the data object.
        /// </summary>
        /// <value>
        /// The data object.
        /// </value>
        public object DataObject => _projectHistory != null ? (object)_projectHistory : _sectionHistory != null ? _sectionHistory : _nodeHistory != null ? (object)_nodeHistory : null;

        /// <summary>
        /// Indicates whether this instance is clone.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is clone; otherwise, <c>false</c>.
        /// </value>
        public bool IsClone
        {
            // History rows are never clones, so no clone-specific handling applies to them.
            get { return false; }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryRowModel"/> class.
        /// </summary>
        /// <param name="projHistory">The project history entity.</param>
        public HistoryRowModel(PROJHIST projHistory)
        {
            _projectHistory = projHistory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryRowModel"/> class.
        /// </summary>
        /// <param name="secHistory">The section history entity.</param>
        public HistoryRowModel(SECHIST secHistory)
        {
            _sectionHistory = secHistory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryRowModel"/> class.
        /// </summary>
        /// <param name="nodHistory">The Node history entity.</param>
        public HistoryRowModel(NODHIST nodHistory)
        {
            _nodeHistory = nodHistory;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public object GetValue(GridColumnInfo column)
        {
            // The entity that was set is asked for the column's bound name. The checks follow the
            // same precedence as Id and DataObject.
            if (_projectHistory != null)
            {
                return _projectHistory.GetValue(column.BoundColumn);
            }

            if (_sectionHistory != null)
            {
                return _sectionHistory.GetValue(column.BoundColumn);
            }

            if (_nodeHistory != null)
            {
                return _nodeHistory.GetValue(column.BoundColumn);
            }

            // A row with no entity has no values, so every column reads as null.
            return null;
        }

        /// <inheritdoc/>
        public void Invalidate() { }

        /// <inheritdoc/>
        public void SetValue(GridColumnInfo column, object value) { }

        /// <inheritdoc/>
        public void Update(object dataObject) { }
        #endregion
    }
}
