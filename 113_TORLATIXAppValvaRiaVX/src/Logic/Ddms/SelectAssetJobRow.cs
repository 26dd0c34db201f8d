/*
 * Adapts a JobChecker.Section to a grid row, showing its key read-only and letting the grid write
 * its JobToSet. Reads and writes go straight to the wrapped section, so a job chosen in the grid
 * is visible on the section object.
 */
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ddms
{
    /// <summary>
    /// Data Transfer Object for a Section and a job
    /// </summary>
    internal class SelectAssetJobRow : IBaseGridRowModel
    {
        JobChecker.Section _section;
        public SelectAssetJobRow(JobChecker.Section section)
        {
            _section = section;
        }

        public object DataObject
        {
            get { return _section; }
        }

        public bool IsClone
        {
            get { return false; }
        }

        public Guid Id
        {
            get { return _section.Id; }
        }

        /// <summary>
        /// ID of the job to set against the section.<br/>
        /// If set to Guid.Empty, no job will be set.
        /// </summary>
        public Guid JobToSet
        {
            get { return _section.JobToSet; }
        }

        /// <summary>
        /// Maps a bound column name to a section value; any column other than "Key" and "JobToSet"
        /// reads as null.
        /// </summary>
        public object GetValue(GridColumnInfo column)
        {
            switch (column.BoundColumn)
            {
                case "Key":
                    return _section.Key;
                case "JobToSet":
                    return _section.JobToSet;
                default:
                    return null;
            }
        }

        public void Invalidate()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only "JobToSet" is writable; the value must be a boxed Guid, as the dropdown supplies,
        /// and other columns are ignored.
        /// </summary>
        public void SetValue(GridColumnInfo column, object value)
        {
            switch (column.BoundColumn)
            {
                case "JobToSet":
                    _section.JobToSet = (Guid)value;
                    break;
                default:
                    break;
            }
        }

        public void Update(object dataObject)
        {
            throw new NotImplementedException();
        }
    }
}
