/*
 * A chain handler that, when the first project's country is UK, rebuilds each section's key from
 * the key of the node it starts at plus the section's suffix. Projects from any other country, or
 * with no country, are left unchanged.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    public class MiraculixVxModelUkSepcificValues : DataExchangeHandler
    {
        public MiraculixVxModelUkSepcificValues(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {

            var importModel = context.GetValvariaModel<ValvariaModelImport>();

            // The first project decides the country, so a missing project list or first project
            // stops the import with an exception.
            if (importModel.Projects == null || importModel.Projects.Count == 0 || importModel.Projects[0] == null)
            {
                throw new InvalidOperationException("Vx model is missing project record!");
            }

            // The match ignores case, so "uk" and "Uk" also qualify; a blank country skips the
            // rewrite.
            if (string.IsNullOrWhiteSpace(importModel.Projects[0].PRJ_Country) || !importModel.Projects[0].PRJ_Country.EqualsCaseLess("UK"))
            {
                return;
            }

            foreach (SECTION section in importModel.Sections)
            {

                var node = importModel.Nodes.FirstOrDefault(x => x.OBJ_PK == section.OBJ_FromNode_REF);
                if (node != null)
                {
                    // For example, a node key of "SK1234" with suffix "A" gives the section key
                    // "SK1234A"; a section whose start node is not in the model keeps its key, and
                    // a null suffix leaves just the node key.
                    section.OBJ_Key = node.OBJ_Key + section.OBJ_PLRSuffix;
                }
            }
        }
    }
}
