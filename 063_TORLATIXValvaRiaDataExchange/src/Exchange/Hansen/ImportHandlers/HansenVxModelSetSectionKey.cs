/*
 * Fills in object keys on the sections of the Valvaria import model already stored on the context,
 * building each key from the section's sort order. The sections are changed in place, so this
 * handler must run after a handler that has set and filled that model.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;
using TORLATIX.ValvaRia.Database.RpcImplementation;

using TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.ImportHandlers
{
    public class HansenVxModelSetSectionKey : DataExchangeHandler
    {
        public HansenVxModelSetSectionKey(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            FillObjectKeyForSecion(context.GetValvariaModel<ValvariaModelImport>());
        }

        private static void FillObjectKeyForSecion(ValvariaModelImport model)
        {
            foreach (var secionde in model.Sections)
            {
                // A SEC key of "X" gets the sort order put in front, so sort order 3 gives "3X";
                // other SEC keys are left unchanged.
                if (secionde.OBJ_Type == "SEC" && secionde.OBJ_Key == "X")
                {
                    secionde.OBJ_Key = secionde.OBJ_SortOrder.ToString() + secionde.OBJ_Key;
                }
                // A LAT with a null or empty key gets the sort order alone, so sort order 5 gives
                // "5".
                if (secionde.OBJ_Type == "LAT" && string.IsNullOrEmpty(secionde.OBJ_Key))
                {
                    secionde.OBJ_Key =  secionde.OBJ_SortOrder.ToString();
                }
            }
        }
    }
}
