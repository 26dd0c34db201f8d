/*
 * Shows a section or node statistics entity as a read-only grid row, with columns read by bound
 * column name from whichever entity the constructor received. Writes and updates have no effect,
 * and Id is never assigned, so it stays Guid.Empty.
 */
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using TORLATIX.ValvaRia.Data.EF;
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel
{
    internal class ScoringRowModel : IBaseGridRowModel
    {
        private SECSTAT _secStats;
        private NODSTAT _nodStats;

        public object DataObject
        {
            get { return null; }
        }

        public Guid Id { get; }

        public bool IsClone
        {
            get { return false; }
        }

        public ScoringRowModel()
        {

        }

        public ScoringRowModel(SECSTAT secStats)
        {
            _secStats = secStats;
        }

        public ScoringRowModel(NODSTAT nodStats)
        {
            _nodStats = nodStats;
        }

        /// <summary>
        /// Section statistics win if both exist. A row built with the parameterless constructor
        /// returns null for every column.
        /// </summary>
        public object GetValue(GridColumnInfo column)
        {
            if (_secStats != null)
            {
                return _secStats.GetValue(column.BoundColumn);
            }
            else if (_nodStats != null)
            {
                return _nodStats.GetValue(column.BoundColumn);
            }
      

            return null;
        }

        public void Invalidate()
        {
          
        }

        public void SetValue(GridColumnInfo column, object value)
        {
        
        }


        public void Update(object dataObject)
        {
        }
    }
}
