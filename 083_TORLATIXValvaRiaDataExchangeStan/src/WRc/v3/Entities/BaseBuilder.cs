/*
 * Base for the record builders: it keeps the export model they look data up in and requires each
 * one to build a record of type T from a section inspection.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    public abstract class BaseBuilder<T>
    {
        protected ValvariaModelExport ValvaRiaModel { get; }

        public BaseBuilder(ValvariaModelExport valvariaModel)
        {
            ValvaRiaModel = valvariaModel;
        }
        public abstract T Build(SECINSP inspection);
    }
}
