/*
 * Exercises the IsyBau review of modified entries at two levels. Two tests work on the view model
 * alone, using five assets of mixed type and status, to check filtering, per-status counts and the
 * marking of entries to use their original data. The last test runs the internal review handler,
 * which opens the review form. A one-shot Idle handler clicks through that form, and the test then
 * checks the unchanged assets written into the export config.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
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

            // The three-argument filter sets the status, the search text and the type together.
            // Modified keeps S1, L1 and C1.
            review.ApplyFilter(AssetStatus.Modified, null, AssetType.All);
            Assert.Equal(new[] { "S1", "L1", "C1" }, review.GetFilteredItems().Select(i => i.Id));

            // The stored status filter stays while the search and the type narrow it: nodes are NOD and CON.
            review.ApplyFilter("12", AssetType.Node);
            // N1 matches "12" and is a node but is New, so only C1 is left.
            Assert.Equal(new[] { "C1" }, review.GetFilteredItems().Select(i => i.Id));

            // A null status lifts the status filter, so the unmodified S2 comes back. The
            // lowercase search still matches Main 12 and Main 13.
            review.ApplyFilter(null, "main", AssetType.Section);
            Assert.Equal(new[] { "S1", "S2" }, review.GetFilteredItems().Select(i => i.Id));

            // The summary counts all loaded assets, not only the filtered ones: it reports three
            // as Modified although only S1 and S2 are shown.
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

            // The new asset N1 is selected as well, but it is not marked.
            review.MarkAsUnmodified(review.GetSelectedItems());
            var items = review.GetFilteredItems();
            Assert.False(items.Single(i => i.Id == "N1").UseOriginalData);
            Assert.True(items.Where(i => i.Id != "N1").All(i => i.UseOriginalData));
            // The action shown for an asset left as new differs from the action shown for one
            // marked to use its original data.
            Assert.NotEqual(items.Single(i => i.Id == "N1").ActionDisplay, items.Single(i => i.Id == "S1").ActionDisplay);

            review.ResetToOriginal(items);
            Assert.True(items.All(i => !i.UseOriginalData));
        }

        [Fact]
        public void Assets_marked_unmodified_go_into_the_export_config_when_it_lists_no_unchanged_assets_yet()
        {
            // All three assets start with activity type 3, and the export is expected to list them
            // with 2.
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "Main 12", OBJ_Type = "SEC", OBJ_ActivityType = 3 };
            var lateral = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "House 12", OBJ_Type = "LAT", OBJ_ActivityType = 3 };
            var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "MH 12", OBJ_Type = "NOD", OBJ_ActivityType = 3 };
            // As the unchanged-asset marking leaves it for a project without unchanged assets.
            var config = new DataExchangeExportConfigIsyBauXml { UnchangedAssets = new IsyBauUnchangedElements() };
            var context = new DataExchangeContext("ISYBAU 2017", config);
            context.SetValvariaModel(new ValvariaModelExport { FilteredSections = new[] { section, lateral }, FilteredNodes = new[] { node } });
            // The handler type is internal, so it is made by reflection with null for both
            // constructor arguments.
            var handler = (DataExchangeHandler)Activator.CreateInstance(
                typeof(ModifiedEntriesReport).Assembly.GetType("TORLATIX.ValvaRia.DataExchange.UI.ModifiedEntriesReportHandler"), new object[] { null, null });

            // The user selects all entries, marks them as unmodified and exports.
            EventHandler review = null;
            // This handler acts on the first idle moment when the review form is open. It
            // unsubscribes first so that it acts only once, then selects all entries, marks them
            // unmodified and exports.
            review = (sender, e) =>
            {
                var form = Application.OpenForms.OfType<ModifiedEntriesReport>().FirstOrDefault();
                if (form == null) return;
                Application.Idle -= review;
                ((CheckBox)form.Controls.Find("_cbxSelectAll", true)[0]).Checked = true;
                ((Button)form.Controls.Find("_btnMarkUnmodified", true)[0]).PerformClick();
                ((IButtonControl)form.Controls.Find("_btnExport", true)[0]).PerformClick();
            };
            Application.Idle += review;
            // The form's message loop runs inside this call, so the Idle handler fires during it
            // and the config is filled by the time the call returns.
            handler.HandleRequest(context);

            // Each asset lands in the list for its type: SEC in sections, LAT in laterals and NOD
            // in nodes.
            Assert.Equal(new[] { section.OBJ_PK }, config.UnchangedAssets.sections.Select(x => x.PK));
            Assert.Equal(new[] { lateral.OBJ_PK }, config.UnchangedAssets.laterals.Select(x => x.PK));
            Assert.Equal(new[] { node.OBJ_PK }, config.UnchangedAssets.nodes.Select(x => x.PK));
            Assert.True(config.UnchangedAssets.sections.Concat(config.UnchangedAssets.laterals).Concat(config.UnchangedAssets.nodes).All(x => x.ActivityType == 2));
        }
    }
}
