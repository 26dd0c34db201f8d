/*
 * Runs the shape generator for each asset and keeps statistics across calls: how many nodes were
 * processed, how many produced non-empty WKT, and how often each node issue flag was set.
 * LogIssuesSummary writes these totals at Info level, so it belongs after the last
 * GenerateShapeWkt call. The counters are never reset, so one context covers one import run.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.ShapeWktGenerators
{
    class IsyBauShapeWktGeneratorContext
    {
        private int _nodesProceededCount = 0;
        private int _nodesCountWithShapeWkt = 0;
        /// <summary>
        /// Keys look like "IsyBauNodeShapeWktGenerator.HasIgnoredGeoPoints"; a key appears only
        /// once its issue has occurred.
        /// </summary>
        private Dictionary<String, int> _issuesCounters = new Dictionary<String, int>();

        public IsyBauShapeWktGeneratorContext(string standardName)
        {
            Logger.Get<IsyBauShapeWktGeneratorContext>().Debug("Shape Wkt Generator Context created for standard " + standardName);
            StandardName = standardName;
        }

        internal String StandardName { get; }

        private void IncreaseIssueCounter(string issueCounterName) 
        {
            // The first occurrence inserts 1 and later ones increment, so no key ever holds 0.
            if (!_issuesCounters.ContainsKey(issueCounterName))
            {
                _issuesCounters.Add(issueCounterName, 1);
            }
            else
            {
                _issuesCounters[issueCounterName]++;
            }
        }

        /// <summary>
        /// Returns null when Proceed yields no generator. Only node generators feed the statistics,
        /// so other assets leave every counter unchanged.
        /// </summary>
        public String GenerateShapeWkt(AbwassertechnischeAnlageType anlage, bool isCon)
        {
            var generator = IsyBauShapeWktGenerator.Proceed(anlage, StandardName);
            var genResult =  generator?.GenerateShapeWkt(isCon);
            if (generator is IsyBauNodeShapeWktGenerator nodeGenerator) 
            {
                // The issue flags are read only after GenerateShapeWkt has run on that generator.
                ProceedResult(nodeGenerator, genResult);
            }
            return genResult;
        }

        private void ProceedResult(IsyBauNodeShapeWktGenerator generator, string? generatedShapeWkt) 
        {
            _nodesProceededCount++;
            // A null or empty result still counts as processed but not as having WKT. For example,
            // 10 nodes with 7 non-empty results give 10 and 7.
            if (!String.IsNullOrEmpty(generatedShapeWkt))
            {
                _nodesCountWithShapeWkt++;
            }            
            // The doubled braces escape to a literal {0}, so the template is
            // "IsyBauNodeShapeWktGenerator.{0}", filled with each flag name.
            var template = $"{nameof(IsyBauNodeShapeWktGenerator)}.{{0}}";
            // Each flag is checked on its own, so one node can raise several counters.
            if (generator.HasDifferentSpecsOfXY)
            {
                IncreaseIssueCounter(String.Format(template, nameof(IsyBauNodeShapeWktGenerator.HasDifferentSpecsOfXY)));
            }
            if (generator.HasDifferentSpecsOfZLevels)
            {
                IncreaseIssueCounter(String.Format(template, nameof(IsyBauNodeShapeWktGenerator.HasDifferentSpecsOfZLevels)));
            }
            if (generator.HasIgnoredGeoPoints)
            {
                IncreaseIssueCounter(String.Format(template, nameof(IsyBauNodeShapeWktGenerator.HasIgnoredGeoPoints)));
            }
            if (generator.HasPointsWithIncompleteXY)
            {
                IncreaseIssueCounter(String.Format(template, nameof(IsyBauNodeShapeWktGenerator.HasPointsWithIncompleteXY)));
            }
            if (generator.HasPointsWithInvalidDefaultValue)
            {
                IncreaseIssueCounter(String.Format(template, nameof(IsyBauNodeShapeWktGenerator.HasPointsWithInvalidDefaultValue)));
            }
            if (generator.HasPointsWithoutXYZ)
            {
                IncreaseIssueCounter(String.Format(template, nameof(IsyBauNodeShapeWktGenerator.HasPointsWithoutXYZ)));
            }
            if (generator.IsUsingDefaultNodeDepth)
            {
                IncreaseIssueCounter(String.Format(template, nameof(IsyBauNodeShapeWktGenerator.IsUsingDefaultNodeDepth)));
            }
        }

        public void LogIssuesSummary() 
        {
            var logger = Logger.Get<IsyBauShapeWktGeneratorContext>();
            // The totals line is skipped when no node was processed. "#,##0" groups thousands with
            // the current culture's separator.
            if (_nodesProceededCount > 0)
            {
                logger.Info($"{_nodesProceededCount:#,##0} nodes having Geometriedaten/Knoten imported, " +
                $"{_nodesCountWithShapeWkt:#,##0} with resulting shape Wkt");
            }
            foreach (var issueCounter in _issuesCounters.Where(t => t.Value > 0))
            {
                logger.Info($"For {issueCounter.Value:#,##0} entries, the issue \"{issueCounter.Key}\" occured. Check log types (WARN, DEBUG etc) for details.");
            }
        }
    }
}
