// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): the summaries of a band. A summary's
// value is computed from the band's filtered-in rows (sum, average, count, minimum, maximum, or a custom
// calculator) and the grid shows each summary, formatted by its DisplayFormat, in a footer line under its rows.
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    public enum SummaryType { Average, Count, Custom, Formula, Maximum, Minimum, Sum }

    public enum SummaryPosition { Left, Center, Right, UseSummaryPositionColumn }

    [Flags]
    public enum SummaryDisplayAreas { None = 0, Top = 1, TopFixed = 2, Bottom = 4, BottomFixed = 8, InGroupByRows = 16, GroupByRowsFooter = 32, RootRowsFootersOnly = 64 }

    public interface ICustomSummaryCalculator
    {
        void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows);
        void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row);
        object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows);
    }

    public partial class SummarySettings : Infragistics.Shared.KeyedSubObjectBase
    {
        internal SummarySettings(UltraGridBand band, string key, SummaryType type, ICustomSummaryCalculator calculator, UltraGridColumn sourceColumn)
        {
            Band = band;
            Key = key;
            SummaryType = type;
            CustomSummaryCalculator = calculator;
            SourceColumn = sourceColumn;
            SummaryPositionColumn = sourceColumn;
        }

        public UltraGridBand Band { get; }
        public SummaryType SummaryType { get; set; }
        public ICustomSummaryCalculator CustomSummaryCalculator { get; set; }
        public UltraGridColumn SourceColumn { get; set; }
        public UltraGridColumn SummaryPositionColumn { get; set; }
        public SummaryPosition SummaryPosition { get; set; } = SummaryPosition.UseSummaryPositionColumn;
        public SummaryDisplayAreas SummaryDisplayArea { get; set; } = SummaryDisplayAreas.Bottom;
        /// <summary>The format of the shown value, "{0}" standing for the value (a text without it is shown as it is).</summary>
        public string DisplayFormat { get; set; }
        public Appearance Appearance { get; } = new Appearance();

        /// <summary>The summary of the band's filtered-in rows.</summary>
        public object Value
        {
            get
            {
                var grid = Band.Layout?.Grid;
                var rows = grid == null ? new List<UltraGridRow>() : grid.Rows.List.Where(r => r.Band == Band && !r.IsFilteredOut).ToList();
                if (SummaryType == SummaryType.Custom)
                {
                    if (CustomSummaryCalculator == null) return null;
                    CustomSummaryCalculator.BeginCustomSummary(this, grid?.Rows);
                    foreach (var row in rows) CustomSummaryCalculator.AggregateCustomSummary(this, row);
                    return CustomSummaryCalculator.EndCustomSummary(this, grid?.Rows);
                }
                var values = rows.Select(r => r.GetCellValue(SourceColumn)).Where(v => v != null && !(v is DBNull)).ToList();
                if (SummaryType == SummaryType.Count) return values.Count;
                if (SummaryType == SummaryType.Minimum || SummaryType == SummaryType.Maximum)
                {
                    var ordered = values.OrderBy(v => v, Comparer<object>.Create(FilterCondition.CompareValues)).ToList();
                    return ordered.Count == 0 ? null : SummaryType == SummaryType.Minimum ? ordered.First() : ordered.Last();
                }
                // Any summary type not handled above, Formula included, ends here as the sum of
                // the source column's values. UltraWinGrid instead works a Formula summary out
                // from the summary's formula.
                var numbers = values.Select(v => Convert.ToDecimal(v)).ToList();
                if (SummaryType == SummaryType.Average) return numbers.Count == 0 ? 0m : numbers.Average();
                return numbers.Sum();
            }
        }

        /// <summary>The value as the footer shows it.</summary>
        public string SummaryText
        {
            get
            {
                var value = Value;
                return string.IsNullOrEmpty(DisplayFormat) ? SummaryType + " = " + value : string.Format(DisplayFormat, value);
            }
        }
    }

    public partial class SummarySettingsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<SummarySettings>
    {
        private readonly UltraGridBand _band;

        internal SummarySettingsCollection(UltraGridBand band) { _band = band; }

        public SummarySettings this[int index] => (SummarySettings)GetItem(index);

        public SummarySettings this[string key] => (SummarySettings)GetItem(key);

        public SummarySettings Add(SummaryType type, UltraGridColumn sourceColumn) => Add(null, type, sourceColumn);

        public SummarySettings Add(string key, SummaryType type, UltraGridColumn sourceColumn) => Add(key, type, null, sourceColumn);

        public SummarySettings Add(string key, SummaryType type, ICustomSummaryCalculator calculator, UltraGridColumn sourceColumn)
        {
            var summary = new SummarySettings(_band, key, type, calculator, sourceColumn);
            InnerList.Add(summary);
            _band.Layout?.Grid.RefreshView();
            return summary;
        }

        public void Clear()
        {
            InnerList.Clear();
            _band.Layout?.Grid.RefreshView();
        }

        public new IEnumerator<SummarySettings> GetEnumerator() => InnerList.Cast<SummarySettings>().ToList().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class UltraGridBand
    {
        private SummarySettingsCollection _summaries;

        public SummarySettingsCollection Summaries => _summaries ??= new SummarySettingsCollection(this);
    }

    public partial class UltraGridOverride
    {
        public DefaultableBoolean SummaryFooterCaptionVisible { get; set; }
        public Appearance SummaryFooterAppearance { get; set; } = new Appearance();
    }
}
