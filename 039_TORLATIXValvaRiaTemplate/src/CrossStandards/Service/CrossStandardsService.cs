/*
 * Compares two CatalogTemplateInfo records and classifies them as equal, related through a
 * configured cross standard, or not equal. The public method handles nulls and full equality
 * first. It then splits each record into its section, lateral and node template/catalog pairs
 * through the mapping table and compares those pairs one at a time. A pair that differs still
 * counts when some entry of the configuration given at construction links the two pairs. A single
 * unlinked pair makes the whole result NotEqual.
 */
using TORLATIX.ValvaRia.Template.CrossStandards.Model;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.Template.CrossStandards.Service
{
    internal class CrossStandardsService : ICrossStandardsService
    {
        private CrossStandardsConfiguration _configuration;

        /// <summary>
        /// One mapping per part of the record. Adding a part means adding an entry here, and every
        /// entry's pairs must be equal or linked for the records to relate.
        /// </summary>
        readonly CatalogTemplateMapping[] _mappings = new[]
        {
            new CatalogTemplateMapping(t => t.SectionTemplateId, t => t.SectionCatalogId),
            new CatalogTemplateMapping(t => t.LateralTemplateId, t => t.LateralCatalogId),
            new CatalogTemplateMapping(t => t.NodeTemplateId, t => t.NodeCatalogId),
        };

        internal CrossStandardsService(CrossStandardsConfiguration configuration)
        {
            _configuration = configuration;
        }

        public CatalogTemplateRelation GetCrossStandardRelation(
            CatalogTemplateInfo targetItem,
            CatalogTemplateInfo fromItem)
        {
            if (targetItem == null || fromItem == null)
            {
                return CatalogTemplateRelation.NotEqual;
            }

            // Value equality over all six ids. When this check passes, the configuration is not
            // consulted at all.
            if (targetItem.Equals(fromItem))
            {
                return CatalogTemplateRelation.Equal;
            }

            return EvaluateCrossStandardMapping(
                targetItem,
                fromItem
            );
        }

        private CatalogTemplateRelation EvaluateCrossStandardMapping(
            CatalogTemplateInfo targetItem,
            CatalogTemplateInfo fromItem)
        {
            bool hasCrossStandard = false;

            // Example: the section pairs are equal, the lateral pairs are linked by a configured
            // entry and the node pairs are equal, which gives CrossStandard. If the node pairs
            // also differed with no linking entry, the loop would stop there with NotEqual.
            foreach (var mapping in _mappings)
            {
                var targetItemMapping = mapping.Map(targetItem);
                var fromItemCrossStandardMapping = mapping.Map(fromItem);

                var itemRelation = EvaluateCrossStandardMapping(
                    targetItemMapping,
                    fromItemCrossStandardMapping
                );

                if (itemRelation == CatalogTemplateRelation.NotEqual)
                {
                    return CatalogTemplateRelation.NotEqual;
                }
                else if (itemRelation == CatalogTemplateRelation.CrossStandard)
                {
                    hasCrossStandard = true;
                }
            }

            if (!hasCrossStandard)
            {
                return CatalogTemplateRelation.Equal;

            }
            else
            {
                return CatalogTemplateRelation.CrossStandard;
            }
        }

        private CatalogTemplateRelation EvaluateCrossStandardMapping(
            CrossCatalogTemplateItem targetCatalogTemplateItem,
            CrossCatalogTemplateItem fromCatalogTemplateItem)
        {
            if (targetCatalogTemplateItem == null || fromCatalogTemplateItem == null)
            {
                return CatalogTemplateRelation.NotEqual;
            }

            if (targetCatalogTemplateItem.Equals(fromCatalogTemplateItem))
            {
                return CatalogTemplateRelation.Equal;
            }

            // An entry matches when its From side equals fromItem's pair and its To side equals
            // targetItem's pair, and bidirectional entries also match the swapped direction.
            // Example: an entry From (T1,C1) To (T2,C2) with IsBidirectional false relates target
            // (T2,C2) to from (T1,C1). It does not relate target (T1,C1) to from (T2,C2).
            var crossStandardMatching = _configuration.CrossStandards.Any(t =>
                IsMatchingCrossStandard(t, targetCatalogTemplateItem, fromCatalogTemplateItem) ||
                (t.IsBidirectional && IsMatchingCrossStandard(t, fromCatalogTemplateItem, targetCatalogTemplateItem)));

            if (!crossStandardMatching)
            {
                return CatalogTemplateRelation.NotEqual;
            }

            return CatalogTemplateRelation.CrossStandard;
        }

        private bool IsMatchingCrossStandard(
            CrossStandardItem crossStandardItem,
            CrossCatalogTemplateItem targetCatalogTemplateItem,
            CrossCatalogTemplateItem fromCatalogTemplateItem)
        {
            return crossStandardItem.FromTemplateId == fromCatalogTemplateItem.TemplateId &&
                   crossStandardItem.FromCatalogId == fromCatalogTemplateItem.CatalogId &&
                   crossStandardItem.ToTemplateId == targetCatalogTemplateItem.TemplateId &&
                   crossStandardItem.ToCatalogId == targetCatalogTemplateItem.CatalogId;
        }
    }
}
