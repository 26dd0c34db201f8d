using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Plugin;
using PluginDuplicatesFinder.Infrastructure;
using PluginDuplicatesFinder.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PluginDuplicatesFinder.Merger
{
    /// <summary>
    /// Tool that is responsible for updating PLR suffixes of sections.
    /// </summary>
    class PlrSuffixUpdater
    {
        PluginMiscToolsModel _model;
        /// <summary>
        /// These are the suffixes for the single-character scheme. A suffix's position in this
        /// array is its index, so their order matters: "X" is index 0 and "M" is index 14.
        /// </summary>
        private string[] _wrcPlrSuffixes = new[] {"X", "Y", "Z", "A", "B", "C", "D", "E", "F", "G", "H",
            "I", "J", "L", "M"};

        /// <summary>
        /// These are the two-character suffixes, indexed the same way. Both arrays must keep 15
        /// entries so that an index stays valid when switching schemes.
        /// </summary>
        private string[] _ddmsPlrSuffixes = new[] {".1", ".2", ".3", ".a", ".b", ".c", ".d", ".e", ".f",
            ".g", ".h", ".i", ".j", ".k", ".l"};

        public PlrSuffixUpdater(PluginMiscToolsModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Update the PLR suffixes for duplicated sections.
        /// </summary>
        /// <param name="groups"></param>
        internal void UpdatePlrSuffixes(IEnumerable<GroupData> groups)
        {
            // All groups are handled inside a single database action, which gives one context for
            // every group.
            _model.CurrentUserDatabase.ExecuteAction(dbContext =>
            {
                foreach (var g in groups)
                {
                    FixPrefixesForGroup(dbContext, g.DuplicatedSections);
                }
            });
        }

        private void FixPrefixesForGroup(WCUSEREntities dbContext, SectionBindingList duplicatedSections)
        {
            foreach (var fromNodeGroup in duplicatedSections.GroupBy(x => x.FromNodeKey))
            {
                // A FromNodeKey with only one section needs no renumbering. A null key is skipped
                // because it cannot identify a shared start node.
                if (fromNodeGroup.Count() != 1 && fromNodeGroup.Key != null)
                {
                    var fromNodeId = fromNodeGroup.First().FromNodeId;
                    //Get all sections that have the start segment so we can see max PLR suffix
                    var sections = dbContext.SECTION.Where(x => x.OBJ_FromNode_REF == fromNodeId && x.OBJ_Deleted == null).ToList();

                    // This returns -1 when no section has a known suffix, so the first section
                    // updated gets index 0.
                    var maxSuffixIndex = GetMaxSuffixIndex(sections);
                    //Skip first group since we don't need to fix PLR suffix for it (that would mean leaving first segment intact).
                    foreach (var section in fromNodeGroup.Skip(1)
                                                .GroupBy(x => x.ToNodeKey)
                                                .SelectMany(group => group.Select(x => sections.First(s => s.OBJ_PK == x.PK))))
                    {
                        // The index increases once per section. For example, if the max is 2 and
                        // three sections follow, they get indices 3, 4 and 5. Once an index passes
                        // 14, the section keeps its current suffix.
                        UpdatePlrSuffix(section, ++maxSuffixIndex);

                    }
                }
            }
            // Changes are saved once per group, after all of its suffixes have been assigned.
            dbContext.SaveChanges(false);
        }

        private void UpdatePlrSuffix(SECTION section, int suffixIndex)
        {
            // A section with no suffix follows the project standard. Otherwise the scheme is
            // inferred from the length of its current suffix.
            string[] suffix = section.OBJ_PLRSuffix == null
                ? _model.IsDDMSStandard ? _ddmsPlrSuffixes : _wrcPlrSuffixes
                : section.OBJ_PLRSuffix.Length == 1 ? _wrcPlrSuffixes : _ddmsPlrSuffixes;

            if (suffixIndex < suffix.Length)
                section.OBJ_PLRSuffix = suffix[suffixIndex];
        }

        private int GetMaxSuffixIndex(IEnumerable<SECTION> sections)
        {
            int maxIndex = -1;
            foreach (var section in sections)
            {
                if (section.OBJ_PLRSuffix != null)
                {
                    // A suffix that is not in the matched array gives -1, so it never raises the
                    // max.
                    int index = Array.FindIndex(section.OBJ_PLRSuffix.Length == 1 ?
                        _wrcPlrSuffixes : _ddmsPlrSuffixes, x => x == section.OBJ_PLRSuffix);

                    if (index > maxIndex)
                        maxIndex = index;
                }
            }
            return maxIndex;
        }
    }
}
