/*
 * Holds the rows and filtering logic behind the modified-entries dialog and writes the visible
 * rows to a CSV file. AssetExportItem is one asset row whose StatusDisplay and ActionDisplay texts
 * come from translated lookup tables built once per type. ModifiedEntriesReportViewModel keeps the
 * full row list and a derived filtered list. ApplyFilter narrows that list by status, then search
 * text, then asset type, and selection, GetFilteredItems and CSV export all work on the filtered
 * list. Marking and resetting change UseOriginalData on the row objects themselves, which are the
 * same objects the caller passed to LoadAssets.
 */
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using TORLATIX.Core.LOGIC;
using System.Collections.Concurrent;

namespace TORLATIX.ValvaRia.DataExchange.UI.ViewModels
{
    public class AssetExportItem
    {
        /// <summary>
        /// Static tables are filled once when the type is first used, so they hold the texts of the
        /// translation active at that moment.
        /// </summary>
        private static readonly Dictionary<ActionDisplayType, string> _actionDisplayTextTranslated = new Dictionary<ActionDisplayType, string>()
        {
            { ActionDisplayType.Special, Translation.Txt("TORLATIX.ValvaRia.DataExchange.UI.ViewModels.AssetExportItem", "ActionDisplay_Special", "Use Original " + "🟡") },
            { ActionDisplayType.UseOriginal, Translation.Txt("TORLATIX.ValvaRia.DataExchange.UI.ViewModels.AssetExportItem", "ActionDisplay_UseOriginal", "Use Original") },
            { ActionDisplayType.UseVXData, Translation.Txt("TORLATIX.ValvaRia.DataExchange.UI.ViewModels.AssetExportItem", "ActionDisplay_UseVXData", "Use VX Data") },
        };
        private static readonly string _statusUnknownTextTranslated = Translation.Txt("TORLATIX.ValvaRia.DataExchange.UI.ViewModels.AssetExportItem", "AssetStatus_Unknown", "Unknown");
        private static readonly Dictionary<AssetStatus, string> _statusTextTranslated = new Dictionary<AssetStatus, string>()
        {
            { AssetStatus.Unmodified, Translation.Txt("TORLATIX.ValvaRia.DataExchange.UI.ViewModels.AssetExportItem", "AssetStatus_Unmodified", "Unmodified") },
            { AssetStatus.Modified, Translation.Txt("TORLATIX.ValvaRia.DataExchange.UI.ViewModels.AssetExportItem", "AssetStatus_Modified", "Modified") },
            { AssetStatus.ModifiedGeometryPreserved, Translation.Txt("TORLATIX.ValvaRia.DataExchange.UI.ViewModels.AssetExportItem", "AssetStatus_ModifiedGeometryPreserved", "Modified (Geometry Preserved)") },
            { AssetStatus.New, Translation.Txt("TORLATIX.ValvaRia.DataExchange.UI.ViewModels.AssetExportItem", "AssetStatus_New", "New") },
        };
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.ViewModels.AssetExportItem";
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public AssetStatus Status { get; set; }
        public AssetStatus OriginalStatus { get; set; }
        public bool IsSelected { get; set; }
        public string Remarks { get; set; }
        public bool UseOriginalData { get; set; } //whether the data should be exported using the original (loaded) values or the current (VX modified) values

        /// <summary>
        /// The four known statuses are looked up in the table; any other AssetStatus value gets the
        /// Unknown text instead of a KeyNotFoundException.
        /// </summary>
        public string StatusDisplay => Status switch
        {
            AssetStatus.New or AssetStatus.Unmodified or AssetStatus.Modified or AssetStatus.ModifiedGeometryPreserved
                => _statusTextTranslated[Status],
            _ => _statusUnknownTextTranslated,
        };

        /// <summary>
        /// Checks run in order. A non-New row with UseOriginalData shows Special, any other row not
        /// Unmodified shows Use VX Data, and only an Unmodified row without the flag shows Use
        /// Original. Example: a New row with UseOriginalData true shows Use VX Data, because the
        /// first check excludes New.
        /// </summary>
        public string ActionDisplay
        {
            get
            {
                if (UseOriginalData && Status != AssetStatus.New)
                {
                    return _actionDisplayTextTranslated[ActionDisplayType.Special];
                }
                else if (Status != AssetStatus.Unmodified)
                {
                    return _actionDisplayTextTranslated[ActionDisplayType.UseVXData];
                }
                return _actionDisplayTextTranslated[ActionDisplayType.UseOriginal];
            }
        }
    }

    public class ModifiedEntriesReportViewModel
    {
        private List<AssetExportItem> _allItems;
        /// <summary>
        /// Result of the last filter run; GetFilteredItems hands out this list itself, not a copy.
        /// </summary>
        private List<AssetExportItem> _filteredItems;
        /// <summary>
        /// Status filter kept between calls so that ApplyFilter(searchText, type) and ApplySearch
        /// reuse it; null means all statuses.
        /// </summary>
        private AssetStatus? _currentFilter;

        public ModifiedEntriesReportViewModel()
        {
            _allItems = new List<AssetExportItem>();
            _filteredItems = new List<AssetExportItem>();
        }

        public void LoadAssets(IEnumerable<AssetExportItem> assets)
        {
            _allItems = assets.ToList();
            // Loading clears search and type filtering but keeps any status filter set earlier.
            ApplyFilter(_currentFilter, null, AssetType.All);
        }

        public void ApplyFilter(string searchText, AssetType type)
        {
            ApplyFilter(_currentFilter, searchText, type);
        }

        /// <summary>
        /// The status is stored first because ApplySearch rebuilds the list from _allItems using
        /// _currentFilter. The type filter runs last, since a search that ran after it would
        /// discard it.
        /// </summary>
        public void ApplyFilter(AssetStatus? status, string searchText, AssetType type)
        {
            _currentFilter = status;
            
            if (status.HasValue)
            {
                _filteredItems = _allItems.Where(x => x.Status == status.Value).ToList();
            }
            else
            {
                _filteredItems = _allItems.ToList();
            }

            ApplySearch(searchText);
            ApplyTypeFilter(type);
        }

        private void ApplyTypeFilter(AssetType type)
        {
            HashSet<string> filterTypes = new HashSet<string>();
            switch (type)
            {
                case AssetType.Section:
                    filterTypes = new HashSet<string> { "SEC" };
                    break;
                case AssetType.Lateral:
                    filterTypes = new HashSet<string> { "LAT" };
                    break;
                case AssetType.Node:
                    filterTypes = new HashSet<string> { "NOD", "CON" };
                    break;
                case AssetType.All:
                default:
                    filterTypes = new HashSet<string>(); // no filter, show all
                    break;
            }
            // Example: AssetType.Node keeps rows typed NOD or CON and drops SEC and LAT, while All
            // or an unlisted value leaves the set empty and the list unchanged.
            if (filterTypes.Count == 0) return;
            _filteredItems = _filteredItems.Where(item => filterTypes.Contains(item.Type)).ToList();
        }

        /// <summary>
        /// Blank or null text changes nothing. Otherwise the list is rebuilt from all items with
        /// the current status, keeping rows whose Id or Name contains the text case-insensitively
        /// (e.g. "ab" matches "MH-AB12"). Called on its own, it therefore drops any type filter
        /// applied earlier.
        /// </summary>
        public void ApplySearch(string searchText)
        {
            if (string.IsNullOrWhiteSpace(searchText)) return;
            
            var source = _currentFilter.HasValue 
                ? _allItems.Where(x => x.Status == _currentFilter.Value)
                : _allItems;

            _filteredItems = source.Where(x =>
                (x.Id != null && x.Id.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0) ||
                (x.Name != null && x.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
            ).ToList();
        }

        public List<AssetExportItem> GetFilteredItems()
        {
            return _filteredItems;
        }

        /// <summary>
        /// Counts cover all loaded rows regardless of filters, and a status with no rows has no
        /// key.
        /// </summary>
        public Dictionary<AssetStatus, int> GetSummary()
        {
            return _allItems
                .GroupBy(x => x.Status)
                .ToDictionary(g => g.Key, g => g.Count());
        }

        /// <summary>
        /// New rows are left untouched, so only existing assets can be switched to their original
        /// data here.
        /// </summary>
        public void MarkAsUnmodified(IEnumerable<AssetExportItem> items)
        {
            foreach (var item in items.Where(x => x.Status != AssetStatus.New))
            {
                // Override to use original entry, export as unchanged
                item.UseOriginalData = true;
            }
        }

        /// <summary>
        /// Clears the flag on every given row, New or not.
        /// </summary>
        public void ResetToOriginal(IEnumerable<AssetExportItem> items)
        {
            foreach (var item in items)
            {
                item.UseOriginalData = false;
            }
        }

        /// <summary>
        /// Only rows in the current filtered list change; rows hidden by the filter keep their
        /// selection.
        /// </summary>
        public void SelectAll(bool selected)
        {
            foreach (var item in _filteredItems)
            {
                item.IsSelected = selected;
            }
        }

        /// <summary>
        /// The Where query is evaluated on enumeration, so IsSelected is read then, over the list
        /// that was current at this call even if a later filter replaces _filteredItems.
        /// </summary>
        public IEnumerable<AssetExportItem> GetSelectedItems()
        {
            return _filteredItems.Where(x => x.IsSelected);
        }

        /// <summary>
        /// propertyTexts must contain Name, Type, StatusDisplay, Remarks and ActionDisplay or the
        /// indexer throws; the Id header is fixed, and header texts are written without escaping.
        /// </summary>
        public void ExportToCsv(Dictionary<string, string> propertyTexts)
        {
            var headers = new List<string>
            {
                "Id",
                propertyTexts["Name"],
                propertyTexts["Type"],
                propertyTexts["StatusDisplay"],
                propertyTexts["Remarks"],
                propertyTexts["ActionDisplay"]
            };

            // The column separator follows the current culture, e.g. ';' under German settings and
            // ',' under en-US.
            var separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo?.ListSeparator ?? ",";
            
            // Export only visible/filtered items
            var itemsToExport = _filteredItems;

            // Save to temp file
            var tempFolderPath = VxPathsProvider.GetPublicTempFolderPath();

            System.IO.Directory.CreateDirectory(tempFolderPath);
            // The file name has second precision; a second export in the same second goes to the
            // same file and replaces the earlier content.
            string tempFilePath = System.IO.Path.Combine(tempFolderPath, $"IsybauAssetExport_{DateTime.Now:yyyyMMdd_HHmmss}.csv");
            
            // Passing false overwrites an existing file, and Encoding.UTF8 writes a byte order
            // mark before the header.
            using (var writer = new System.IO.StreamWriter(tempFilePath, false, System.Text.Encoding.UTF8))
            {
                // Header
                writer.WriteLine(string.Join(separator, headers));

                // Data
                foreach (var item in itemsToExport)
                {
                    var values = new List<string>
                    {
                        EscapeCsvField(separator, item.Id),
                        EscapeCsvField(separator, item.Name),
                        EscapeCsvField(separator, item.Type),
                        EscapeCsvField(separator, item.StatusDisplay),
                        EscapeCsvField(separator, item.Remarks),
                        EscapeCsvField(separator, item.ActionDisplay),
                    };
                    var line = string.Join(separator, values);
                    writer.WriteLine(line);
                }
            }
            
            // Open temp file with default application (Excel if installed)
            var startInfo = new System.Diagnostics.ProcessStartInfo
            {
                FileName = tempFilePath,
                UseShellExecute = true
            };

            // The process is started but not waited for, so the method returns while the file is
            // still being opened.
            System.Diagnostics.Process.Start(startInfo);
        }

        /// <summary>
        /// Null or empty becomes an empty field. A field containing the separator, a comma, a
        /// semicolon, a quote or a line break is wrapped in quotes with inner quotes doubled, e.g.
        /// 5"x becomes "5""x". Commas and semicolons are checked whatever the separator, so such
        /// fields are quoted under either culture.
        /// </summary>
        private static string EscapeCsvField(string separator, string field)
        {
            if (string.IsNullOrEmpty(field)) return string.Empty;
            if (field.Contains(separator) || field.Contains(",") || field.Contains("\"") || field.Contains("\r") || field.Contains("\n") || field.Contains(";"))
            {
                return $"\"{field.Replace("\"", "\"\"")}\"";
            }
            return field;
        }
    }
}
