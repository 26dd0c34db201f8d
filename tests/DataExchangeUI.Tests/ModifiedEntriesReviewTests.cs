using System.Linq;
using TORLATIX.ValvaRia.DataExchange.UI.ViewModels;
using Xunit;

namespace DataExchangeUI.Tests
{
    /// <summary>
    /// The IsyBau export's review of modified entries: the user filters the assets by status, search
    /// text and type, and marks some to be exported with their original data.
    /// </summary>
    public class ModifiedEntriesReviewTests
    {
        private static AssetExportItem Item(string id, string name, string type, AssetStatus status)
        {
            return new AssetExportItem { Id = id, Name = name, Type = type, Status = status, OriginalStatus = status };
        }

        private static ModifiedEntriesReportViewModel Review()
        {
            var review = new ModifiedEntriesReportViewModel();
            review.LoadAssets(new[]
            {
                Item("S1", "Main 12", "SEC", AssetStatus.Modified),
                Item("S2", "Main 13", "SEC", AssetStatus.Unmodified),
                Item("L1", "House 12", "LAT", AssetStatus.Modified),
                Item("N1", "MH 12", "NOD", AssetStatus.New),
                Item("C1", "Conn 12", "CON", AssetStatus.Modified),
            });
            return review;
        }

        [Fact]
        public void Filters_by_status_search_and_type_and_counts_all_statuses()
        {
            var review = Review();

            review.ApplyFilter(AssetStatus.Modified, null, AssetType.All);
            Assert.Equal(new[] { "S1", "L1", "C1" }, review.GetFilteredItems().Select(i => i.Id));

            // The stored status filter stays while the search and the type narrow it: nodes are NOD and CON.
            review.ApplyFilter("12", AssetType.Node);
            Assert.Equal(new[] { "C1" }, review.GetFilteredItems().Select(i => i.Id));

            review.ApplyFilter(null, "main", AssetType.Section);
            Assert.Equal(new[] { "S1", "S2" }, review.GetFilteredItems().Select(i => i.Id));

            var summary = review.GetSummary();
            Assert.Equal(3, summary[AssetStatus.Modified]);
            Assert.Equal(1, summary[AssetStatus.New]);
        }

        [Fact]
        public void Marking_as_unmodified_skips_new_assets_and_reset_takes_the_vx_data_again()
        {
            var review = Review();
            review.ApplyFilter(null, null, AssetType.All);
            review.SelectAll(true);

            review.MarkAsUnmodified(review.GetSelectedItems());
            var items = review.GetFilteredItems();
            Assert.False(items.Single(i => i.Id == "N1").UseOriginalData);
            Assert.True(items.Where(i => i.Id != "N1").All(i => i.UseOriginalData));
            Assert.NotEqual(items.Single(i => i.Id == "N1").ActionDisplay, items.Single(i => i.Id == "S1").ActionDisplay);

            review.ResetToOriginal(items);
            Assert.True(items.All(i => !i.UseOriginalData));
        }
    }
}
