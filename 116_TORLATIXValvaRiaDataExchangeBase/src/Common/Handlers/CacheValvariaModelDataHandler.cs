/*
 * Turns every collection of the export model into an in-memory list. Code that enumerates these
 * collections again then reads fixed data instead of re-running any deferred query behind a
 * property. Only the two observation-media collections may be null; each of them is replaced with
 * an empty list.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class CacheValvariaModelDataHandler : DataExchangeHandler
    {
        public CacheValvariaModelDataHandler(DataExchangeHandler successor)
            : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var model = context.GetValvariaModel<ValvariaModelExport>();

            // Enumerable.ToList throws ArgumentNullException on a null source, so a null value in
            // any of these properties other than the media ones stops the handler.
            model.Sections = model.Sections.ToList();
            model.SectionStatistics = model.SectionStatistics.ToList();
            model.SectionObservations = model.SectionObservations.ToList();
            model.SectionInspections = model.SectionInspections.ToList();
            // A null media collection becomes an empty SECOBSMM list, so code that runs later can
            // enumerate it without a null check.
            model.SectionObservationMedias = model.SectionObservationMedias?.ToList() ?? new System.Collections.Generic.List<ValvaRia.Data.EF.SECOBSMM>();
            model.Documents = model.Documents.ToList();
            model.Docuxs = model.Docuxs.ToList();
            model.Nodes = model.Nodes.ToList();
            model.NodeStatistics = model.NodeStatistics.ToList();
            model.Jobs = model.Jobs.ToList();
            model.Jobpxs = model.Jobpxs.ToList();
            model.Secpx = model.Secpx.ToList();
            model.NodeParts = model.NodeParts.ToList();
            model.NodeBuildings = model.NodeBuildings.ToList();
            model.NodeObservations = model.NodeObservations.ToList();
            model.NodeInspections = model.NodeInspections.ToList();
            model.NodeObservationMedias = model.NodeObservationMedias?.ToList() ?? new System.Collections.Generic.List<ValvaRia.Data.EF.NODOBSMM>();
            model.Participants = model.Participants.ToList();
            model.Operators = model.Operators.ToList();
            model.TechnicalAssets = model.TechnicalAssets.ToList();
        }
    }
}
