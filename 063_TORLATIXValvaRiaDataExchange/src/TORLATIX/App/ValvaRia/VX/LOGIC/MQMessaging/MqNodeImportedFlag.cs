using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Helpers;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    /// <summary>
    /// Kapselt die Befuellung von <see cref="MQNode.IsImported"/> fuer die MQ/REST-Anzeigeschicht.
    /// </summary>
    public static class MqNodeImportedFlag
    {
        /// <summary>
        /// Belegt <see cref="MQNode.IsImported"/> fuer alle uebergebenen Bilder. Importierte NODEs
        /// werden per <see cref="ImportedNodeProtection.IsImportedNode"/> klassifiziert; nur die Kandidaten,
        /// deren Klassifikation vom Baseline-Nachweis abhaengt, gehen gebuendelt in
        /// <paramref name="getImportedNodeIds"/>.
        /// </summary>
        /// <param name="pairs">Paare aus MQ-Modell und EF-NODE; <c>IsImported</c> wird in place gesetzt.</param>
        /// <param name="getImportedNodeIds">
        /// Liefert die Teilmenge der uebergebenen NODE_PKs, bei denen der
        /// Import-Nachweis besteht (z. B. <c>ImportedGeometryMetadataStore.GetImportedNodeIds</c>).
        /// </param>
        public static void Apply(
            IEnumerable<KeyValuePair<MQNode, NODE>> pairs,
            Func<IReadOnlyCollection<Guid>, ISet<Guid>> getImportedNodeIds)
        {
            // Null pairs and pairs with a null side are dropped, so an empty or all-null input
            // returns without ever calling the lookup.
            var list = pairs?.Where(p => p.Key != null && p.Value != null).ToList();
            if (list == null || list.Count == 0)
            {
                return;
            }

            // Only nodes whose classification flips with the baseline are looked up, and duplicate
            // PKs are collapsed, so the callback runs at most once per call with a distinct ID
            // list.
            var needBaseline = list
                .Where(p => NeedsBaselineLookup(p.Value.OBJ_ActivityType))
                .Select(p => p.Value.OBJ_PK)
                .Distinct()
                .ToList();

            // With no callback or no candidates this stays null, and every node is then classified
            // as having no baseline.
            ISet<Guid> baselineIds = null;
            if (needBaseline.Count > 0 && getImportedNodeIds != null)
            {
                baselineIds = getImportedNodeIds(needBaseline);
            }

            foreach (var pair in list)
            {
                // A PK missing from the returned set counts as having no baseline, including PKs
                // never asked for.
                bool hasBaseline = baselineIds != null && baselineIds.Contains(pair.Value.OBJ_PK);
                pair.Key.IsImported = ImportedNodeProtection.IsImportedNode(pair.Value.OBJ_ActivityType, hasBaseline);
            }
        }

        /// <summary>
        /// Einzelimport-Variante fuer Schnittstellenpfade, die genau einen Datensatz
        /// uebergeben. Wirkt nur, wenn es sich um ein MQ-NODE und ein EF-NODE handelt.
        /// </summary>
        public static void Apply(
            MQEntity mqEntity,
            object efObject,
            Func<IReadOnlyCollection<Guid>, ISet<Guid>> getImportedNodeIds)
        {
            // Any other entity or EF type leaves the model untouched.
            var mqNode = mqEntity as MQNode;
            var efNode = efObject as NODE;
            if (mqNode != null && efNode != null)
            {
                Apply(new[] { new KeyValuePair<MQNode, NODE>(mqNode, efNode) }, getImportedNodeIds);
            }
        }

        /// <summary>
        /// True only when the result is false without a baseline and true with one; types decided
        /// either way skip the metadata query.
        /// </summary>
        private static bool NeedsBaselineLookup(int? activityType)
        {
            // Der Metadaten-Lookup ist nur noetig, wenn die Klassifikation
            // vom Baseline-Nachweis abhaengt.
            return !ImportedNodeProtection.IsImportedNode(activityType, hasImportedGeometryBaseline: false)
                && ImportedNodeProtection.IsImportedNode(activityType, hasImportedGeometryBaseline: true);
        }
    }
}
