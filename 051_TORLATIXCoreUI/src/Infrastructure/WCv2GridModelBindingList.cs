using TORLATIX.Core.UI.Model;
using System.Collections.Generic;

namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>
    /// Binding list for model binding.
    /// </summary>
    /// <typeparam name="T">Type of row.</typeparam>
    public class WCv2GridModelBindingList<T> : ModelBindingListBase<T> where T : IBaseGridRowModel
	{
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="columns">Grid columns.</param>
        public WCv2GridModelBindingList(IEnumerable<GridColumnInfo> columns)
            : base(columns)
        {
        }


        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="columns">Grid columns.</param>
        /// <param name="data">Data to bind to this model.</param>
        public WCv2GridModelBindingList(IEnumerable<GridColumnInfo> columns, IList<T> data)
            : base(columns, data)
        {
        }
    }
}
