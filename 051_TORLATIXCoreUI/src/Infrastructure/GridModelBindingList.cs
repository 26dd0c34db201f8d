using TORLATIX.Core.UI.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;


namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>
    /// Binding list for model binding in grid.
    /// </summary>
    /// <typeparam name="T">Generic type of object.</typeparam>
    public class GridModelBindingList<T> : ModelBindingListBase<T> where T : IBaseGridRowModel
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="columns">Grid columns.</param>
        public GridModelBindingList(IEnumerable<GridColumnInfo> columns)
            : base(columns)
        {
        }


        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="columns">Grid columns.</param>
        /// <param name="data">Data to bind to this model..</param>
        public GridModelBindingList(IEnumerable<GridColumnInfo> columns, IList<T> data)
            : base(columns, data)
        {
        }


        /// <summary>
        /// Updates entity in the list using current data.
        /// </summary>
        /// <param name="updatedItem">Source data with updated values.</param>
        /// <param name="pk">Key of updated item in the source list.</param>
        public void Update(EntityObject updatedItem, Guid pk)
        {
            // This only narrows the argument type to EntityObject. The row model's Update does the
            // work.
            base.Update(pk, updatedItem);
        }


        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public GridModelBindingList<T> Clone()
        {
            // This is a shallow copy: the clone shares the same Items storage, Columns, and
            // descriptors, so edits to one show in the other.
            return MemberwiseClone() as GridModelBindingList<T>;
        }

    }
}
