/*
 * Assembles handler chains: build links a root and its non-null successors in order, and add hands
 * each factory's built handler to a root through addSuccessor.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

using CBase = TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using CExchange = TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using CStandards = TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using EE = TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL;
using HS = TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.ImportHandlers;
using CExportHandler = TORLATIX.ValvaRia.DataExchange.Exchange.CopyProject.Handlers;
using CIsyBauCommon = TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;
using IB2006 = TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers;
using IB2013 = TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2013.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        /// <summary>
        /// Factories are built and attached in array order; a null factories array changes nothing.
        /// </summary>
        protected void add(DataExchangeHandler root, params IDataExchangeHandlerFactory[] factories)
        {
            if (factories == null)
                return;

            foreach (IDataExchangeHandlerFactory factory in factories)
                root.addSuccessor(factory.build());
        }

        public DataExchangeHandler build()
        {
            // The second null binds as the params array itself, so the overload below returns the
            // null root.
            return build(null, null);
        }

        public DataExchangeHandler build(DataExchangeHandler root, params DataExchangeHandler[] successors)
        {
            if (successors == null)
                return root;

            // Null entries are dropped; e.g. root R with A, null, B links R to A, A to B, B to
            // null, and returns R.
            List<DataExchangeHandler> list = successors.Where(h => h != null).ToList();
            if (list.Count == 0)
                return root;

            for (int i = 0; i < list.Count; i++)
            {
                // Without a root, list[0] briefly points to itself until the step below relinks
                // it, and it becomes the head.
                if (i == 0)
                {
                    (root ?? list[0]).setSuccessor(list[0]);
                }
                // The last handler's successor is set to null, which ends the chain.
                list[i].setSuccessor(i != list.Count - 1 ? list[i + 1] : null);
            }
            return root ?? list[0];
        }
    }
}
