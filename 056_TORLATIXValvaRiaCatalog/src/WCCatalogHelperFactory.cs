/*
 * Turns a WCCatalog into a WCCatalogHelper by converting each CatalogOpCode into a
 * WCCatalogHelper.OpCode. For each op code it walks the navigation items from the assigned item up
 * through ParentId to the root, appends the op code itself as the last level, and maps the first
 * five levels onto code-class, base-code and three characteristic-extension infos. Localized texts
 * are picked by the id of the catalog's first supported identifier, falling back to the first text
 * present. Parameters are ordered by SortOrder then ColumnId and copied into CatalogParamInfo
 * records with data types reduced to three-letter codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Catalog
{
    internal static class WCCatalogHelperFactory
    {
        public static WCCatalogHelper CreateFromWCCatalog(WCCatalog catalog)
        {
            var identifierGuid = catalog.SupportedIdentifiers?.FirstOrDefault()?.Id ?? Guid.Empty;
            // ToDictionary throws on a duplicate or null navigation item Id, so ids must be unique
            // and set.
            var navItemsById = catalog.NavigationItems.ToDictionary(n => n.Id);

            var wcCatalogHelper = new WCCatalogHelper(catalog);

            foreach (var opCode in catalog.OpCodes) {
                var navChain = ResolveNavigationChain(opCode.AssignedNavigationItem, navItemsById);
                var helperOpCode = BuildOpCode(opCode, navChain, identifierGuid);
                wcCatalogHelper.AddOpCode(helperOpCode);
            }

            // Set only after every op code is added, so a helper with IsReady true carries its
            // full index.
            wcCatalogHelper.IsReady = true;
            return wcCatalogHelper;
        }

        /// <summary>
        /// Resolves the full navigation hierarchy by walking up the parent chain.
        /// Traversal returns a list ordered from root to leaf: [L0, L1, L2, L3, L4].
        /// </summary>
        private static List<CatalogNavigationItem> ResolveNavigationChain(
            string assignedNavItemId,
            Dictionary<string, CatalogNavigationItem> navItemsById)
        {
            var chain = new List<CatalogNavigationItem>();
            var currentId = assignedNavItemId;
            // Stops at a null ParentId or an id not in the dictionary, so a broken link yields a
            // chain that starts at the highest item found. Example: assigned "c", parent "b",
            // parent "a" with no parent gives [a, b, c].
            while (currentId != null && navItemsById.TryGetValue(currentId, out var nav)) {
                // Inserting at index 0 keeps the root first while the walk moves upward.
                chain.Insert(0, nav);
                currentId = nav.ParentId;
            }
            return chain;
        }

        /// <summary>
        /// Builds a WCCatalogHelper.OpCode from the level-based model.
        /// Chain is ordered from root to leaf: [L0, L1, L2, L3, L4].
        /// </summary>
        private static WCCatalogHelper.OpCode BuildOpCode(
            CatalogOpCode opCode,
            List<CatalogNavigationItem> navChain,
            Guid identifierGuid)
        {
            // Assemble all levels into the full chain including the op code itself as leaf
            CatalogCodeClassInfo ccInfo = null;
            CatalogBaseCodeInfo bcInfo = null;
            CatalogCharExtInfo ce1Info = null;
            CatalogCharExtInfo ce2Info = null;
            CatalogCharExtInfo ce3Info = null;

            // The op code leaf is always appended (IsVirtual = false)
            var allLevels = new List<CatalogNavigationItem>(navChain)
            {
                new CatalogNavigationItem
                {
                    // The leaf id is the op code's Guid as text, which ParseGuid turns back into
                    // the same Guid for the level key.
                    Id = opCode.Id.ToString(),
                    Code = opCode.OpCode,
                    Text = opCode.Text,
                    ObsText = opCode.ObservationText?.Items?.FirstOrDefault()?.Value,
                    Follower = opCode.Follower,
                    CloseCode = opCode.CloseCode,
                    MetaCode = opCode.MetaCode,
                    AutoPicture = opCode.AutoPicture,
                    Remarks = opCode.Remarks,
                    TypeFlags = opCode.TypeFlags,
                    IsVirtual = false
                }
            };

            // Level mapping:
            //   allLevels[0] = L0 (CC)
            //   allLevels[1] = L1 (BC)
            //   allLevels[2] = L2 (CE1)
            //   allLevels[3] = L3 (CE2)
            //   allLevels[4] = L4 (CE3)

            if (allLevels.Count >= 1) {
                // The code-class level keeps only key, text, remarks, virtual flag and icon id, so
                // if the op code itself lands here its Code and flags are not carried into CC.
                var l0 = allLevels[0];
                ccInfo = new CatalogCodeClassInfo
                {
                    Key = ParseGuid(l0.Id),
                    Item = GetText(l0.Text, identifierGuid),
                    Remarks = GetText(l0.Remarks, identifierGuid),
                    IsVirtual = l0.IsVirtual,
                    Icon_ID = l0.IconId
                };
            }

            // Chain length decides where the op code lands: with two navigation items it is
            // allLevels[2] and becomes CE1, and with none it becomes the CC level alone, leaving
            // BC and the CE infos null.
            if (allLevels.Count >= 2) {
                var l1 = allLevels[1];
                bcInfo = new CatalogBaseCodeInfo
                {
                    Key = ParseGuid(l1.Id),
                    Code = l1.Code,
                    Item = GetText(l1.Text, identifierGuid),
                    Remarks = GetText(l1.Remarks, identifierGuid),
                    TypeFlags = l1.TypeFlags,
                    IsVirtual = l1.IsVirtual,
                    Follower = l1.Follower,
                    CloseCode = l1.CloseCode,
                    MetaCode = l1.MetaCode,
                    ObsText = l1.ObsText,
                    ObsText2 = l1.ObsText2,
                    AutoPicture = l1.AutoPicture
                };
            }

            if (allLevels.Count >= 3) {
                var l2 = allLevels[2];
                ce1Info = BuildCharExtInfo(l2, identifierGuid);
            }

            if (allLevels.Count >= 4) {
                var l3 = allLevels[3];
                ce2Info = BuildCharExtInfo(l3, identifierGuid);
            }

            // Entries past index 4 are never mapped, so with five or more navigation ancestors the
            // op code's own level is left out of the infos.
            if (allLevels.Count >= 5) {
                var l4 = allLevels[4];
                ce3Info = BuildCharExtInfo(l4, identifierGuid);
            }

            // Example: BC "Crack", CE1 "Open", no further levels gives "Crack, Open".
            var item = BuildDisplayText(opCode, bcInfo, ce1Info, ce2Info, ce3Info, identifierGuid);
            var description = GetText(opCode.Remarks, identifierGuid);
            // A direct numeric cast, so the op code's TypeFlags bits must match CodeTypeFlag's
            // values.
            var codeTypeFlag = (CodeTypeFlag)opCode.TypeFlags;
            var metaCode = opCode.MetaCode;

            // Build parameter infos
            var parameterInfos = opCode.Parameters
                .OrderBy(p => p.SortOrder)
                .ThenBy(p => p.ColumnId)
                .Select(p => BuildParamInfo(p, identifierGuid))
                .ToArray();

            return new WCCatalogHelper.OpCode(
                code: opCode.OpCode,
                codePK: opCode.Id,
                text: item,
                description: description,
                codeTypeFlag: codeTypeFlag,
                metaCode: metaCode,
                ccInfo: ccInfo,
                bcInfo: bcInfo,
                ce1Info: ce1Info,
                ce2Info: ce2Info,
                ce3Info: ce3Info,
                paramInfos: parameterInfos
            );
        }

        /// <summary>
        /// Builds CatalogCharExtInfo from a navigation item.
        /// </summary>
        private static CatalogCharExtInfo BuildCharExtInfo(
            CatalogNavigationItem nav,
            Guid identifierGuid)
        {
            return new CatalogCharExtInfo
            {
                Key = ParseGuid(nav.Id),
                Code = nav.Code,
                Item = GetText(nav.Text, identifierGuid),
                Remarks = GetText(nav.Remarks, identifierGuid),
                TypeFlags = nav.TypeFlags,
                IsVirtual = nav.IsVirtual,
                Follower = nav.Follower,
                CloseCode = nav.CloseCode,
                MetaCode = nav.MetaCode,
                ObsText = nav.ObsText,
                ObsText2 = nav.ObsText2,
                AutoPicture = nav.AutoPicture
            };
        }

        private static CatalogParamInfo BuildParamInfo(
            CatalogOpCodeParameter param,
            Guid identifierGuid)
        {
            // A missing text or range restriction yields 0 for length, range, step and precision;
            // NaN, infinity or a double outside decimal range also becomes 0 through
            // SafeConvertToDecimal.
            var paramInfo = new CatalogParamInfo
            {
                Column_ID = param.ColumnId,
                Placeholder = param.Placeholder,
                DataType = ConvertDataTypeToString(param.DataType),
                Caption = GetText(param.Caption, identifierGuid),
                Prefix = GetText(param.Prefix, identifierGuid),
                Suffix = GetText(param.Suffix, identifierGuid),
                Unit = GetText(param.Unit, identifierGuid),
                Visible = param.IsVisible,
                Mandatory = param.IsMandatory,
                Default = param.DefaultValue,
                ClockType = (int)param.ClockType,
                Length = param.TextLengthRestriction?.Max ?? 0,
                RangeFrom = param.NumericRangeRestriction?.From.SafeConvertToDecimal() ?? 0,
                RangeTo = param.NumericRangeRestriction?.To.SafeConvertToDecimal() ?? 0,
                Steps = param.NumericRangeRestriction?.Step.SafeConvertToDecimal() ?? 0,
                Precision = param.NumericRangeRestriction?.Precision ?? 0,
                ListClass_ID = param.ListClassId,
                SortOrder = param.SortOrder
            };
            return paramInfo;
        }

        private static string BuildDisplayText(
            CatalogOpCode opCode,
            CatalogBaseCodeInfo bcInfo,
            CatalogCharExtInfo ce1Info,
            CatalogCharExtInfo ce2Info,
            CatalogCharExtInfo ce3Info,
            Guid identifierGuid)
        {
            // Build display text from the levels with their item names;
            // a virtual base code level is omitted from display
            bool bcIsVirtual = bcInfo?.IsVirtual ?? false;
            var displayParts = new List<string>();

            // A virtual base code is left out when extension levels follow; with no extension
            // levels the fallback below adds it anyway, so the result is empty only when there is
            // no BC level.
            if (!bcIsVirtual && bcInfo != null)
                displayParts.Add(bcInfo.Item);

            if (ce1Info != null)
                displayParts.Add(ce1Info.Item);

            if (ce2Info != null)
                displayParts.Add(ce2Info.Item);

            if (ce3Info != null)
                displayParts.Add(ce3Info.Item);

            // Fallback: if no display parts, use BC item
            if (displayParts.Count == 0 && bcInfo != null)
                displayParts.Add(bcInfo.Item);

            // Example: virtual BC "Pipe" with CE1 "Joint" gives "Joint"; virtual BC "Pipe" alone
            // gives "Pipe".
            return string.Join(", ", displayParts);
        }

        private static string GetText(
            CatalogTextCollection textCollection,
            Guid identifierGuid)
        {
            // A null collection, null item list or empty list yields an empty string rather than
            // null.
            if (textCollection?.Items == null || textCollection.Items.Count == 0)
                return string.Empty;

            // A null or empty localized text for this identifier falls through to the first item's
            // value.
            var text = textCollection.Get(identifierGuid);
            if (!string.IsNullOrEmpty(text))
                return text;

            // Fallback to first available text item
            return textCollection.Items.FirstOrDefault()?.Value ?? string.Empty;
        }

        private static string ConvertDataTypeToString(CatalogColumnDataType dataType)
        {
            // Unlisted data types are written as "TXT", the same as Text.
            switch (dataType) {
                case CatalogColumnDataType.Text: return "TXT";
                case CatalogColumnDataType.Integer: return "INT";
                case CatalogColumnDataType.Boolean: return "BOL";
                case CatalogColumnDataType.Decimal: return "DEC";
                case CatalogColumnDataType.Date: return "DAT";
                case CatalogColumnDataType.Time: return "TIM";
                case CatalogColumnDataType.Guid: return "GUI";
                default: return "TXT";
            }
        }

        private static Guid ParseGuid(string id)
        {
            // Null or non-GUID ids map to Guid.Empty instead of throwing, so several levels can
            // end up with the same empty key.
            return Guid.TryParse(id, out var guid) ? guid : Guid.Empty;
        }
    }
}
