/*
 * Exercises the navigator tree with a plain source object whose methods supply each level's rows.
 * Level 0 calls Groups for the top items sorted by text. Level 1 calls SubGroups with criteria
 * holding the parent node's key, taken from PrimaryKey. The test builds the tree, expands the
 * Pipes node to load its child, selects the child and checks that DataNodeSelected reports its key
 * and data item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.UI;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// The rehabilitation editor's method tree: levels whose rows come from the editor's own
    /// methods (criteria holding the parent's key), loaded when a node is expanded and reported
    /// to the editor when one is selected.
    /// </summary>
    public class NavigatorTreeTests
    {
        public class Item
        {
            public Guid PrimaryKey { get; set; }
            public string Text { get; set; }
            public string Type { get; set; }
            public Guid Parent { get; set; }
        }

        public class Source
        {
            /// <summary>
            /// Items with an empty Parent are top-level; the others hold their parent's PrimaryKey.
            /// </summary>
            public readonly List<Item> Items = new List<Item>();

            /// <summary>
            /// The criteria, order, skip and take arguments are ignored; ordering by Text puts
            /// Manholes before Pipes.
            /// </summary>
            public object[] Groups(string criteria, string orderBy, int skip, int take)
            {
                return Items.Where(i => i.Parent == Guid.Empty).OrderBy(i => i.Text).ToArray<object>();
            }

            public object[] SubGroups(string criteria, string orderBy, int skip, int take)
            {
                // The parent Guid is read from the 36 characters after the first single quote in
                // criteria, the length of a Guid's hyphenated form.
                var parent = new Guid(criteria.Substring(criteria.IndexOf('\'') + 1, 36));
                return Items.Where(i => i.Parent == parent).ToArray<object>();
            }
        }

        [Fact]
        public void ChildLevelIsReadForTheExpandedNodeAndSelectionReportsItsKey()
        {
            var source = new Source();
            var pipes = new Item { PrimaryKey = Guid.NewGuid(), Text = "Pipes", Type = "MG1" };
            var manholes = new Item { PrimaryKey = Guid.NewGuid(), Text = "Manholes", Type = "MG1" };
            var liner = new Item { PrimaryKey = Guid.NewGuid(), Text = "Liner", Type = "SM1", Parent = pipes.PrimaryKey };
            source.Items.AddRange(new[] { pipes, manholes, liner });

            using (var form = new Form())
            using (var tree = new NavigatorTree { SourceObject = source })
            {
                form.Controls.Add(tree);
                // The handles are created before Levels is set and the tree is built.
                form.CreateControl();
                // Level 1's ParentKeyField names the parent item's field whose value SubGroups
                // receives in its criteria; each level's NextLevel names the level below it.
                tree.Levels = new[]
                {
                    new NavigatorTreeDataSource { Level = 0, DataOrigin = "MethodGroup", DataSourceType = TORLATIX.ValvaRia.Data.WCSchemaType.SourceObject, MethodName = "Groups", KeyFieldName = "PrimaryKey", TextFieldName = "Text", IconFieldName = "Type", NextLevel = 1 },
                    new NavigatorTreeDataSource { Level = 1, DataOrigin = "MethodGroup", DataSourceType = TORLATIX.ValvaRia.Data.WCSchemaType.SourceObject, MethodName = "SubGroups", KeyFieldName = "PrimaryKey", TextFieldName = "Text", IconFieldName = "Type", ParentKeyField = "PrimaryKey", NextLevel = 2 },
                };
                NavigatorTreeNode selected = null;
                tree.DataNodeSelected += (s, e) => selected = e.Node;

                tree.BuildTree();

                // Root holds the top nodes as Groups ordered them, so Pipes is at index 1.
                Assert.Equal(new[] { "Manholes", "Pipes" }, tree.Root.Cast<TreeNode>().Select(n => n.Text));
                var pipesNode = (NavigatorTreeNode)tree.Root[1];
                // Expanding Pipes calls SubGroups with its key and yields the single Liner node,
                // whose Type is SM1.
                pipesNode.Expand();
                var child = Assert.Single(pipesNode.Nodes.Cast<NavigatorTreeNode>());
                Assert.Equal("Liner", child.Text);
                Assert.Equal("SM1", child.Type);

                // The handler sets selected before SelectNode returns, so the assertions see the
                // selected node at once.
                tree.SelectNode(child);
                Assert.Same(child, selected);
                Assert.Equal(liner.PrimaryKey, selected.Key);
                Assert.Same(liner, selected.DataItem);
            }
        }
    }
}
