/*
 * Wraps one query component of type T in an argument object; the component is set once by the
 * constructor and cannot be reassigned.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems;
using TORLATIX.Core;
using System.Windows.Controls;

namespace TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems
{
    public class QueryArgs<T> where T : LOGIC.RehabCatalog.IRehabQueryComponent
    {
        public QueryArgs(T rehabQueryPart)
        {
            RehabQueryPart = rehabQueryPart;
        }

        public readonly T RehabQueryPart;
    }
}
