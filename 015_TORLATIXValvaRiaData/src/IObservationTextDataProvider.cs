/*
 * Declares a provider returning a connector node key for an object, and one building an IQueryable
 * from a WCUSEREntities context.
 */
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace TORLATIX.ValvaRia.Data {
    public interface IObservationTextDataProvider {
        string GetConnectorNodeKey(object obs);
    }

    public interface IValvaRiaQueryProvider {
        IQueryable<T> PrepareQuery<T>(WCUSEREntities context);
    }
}
