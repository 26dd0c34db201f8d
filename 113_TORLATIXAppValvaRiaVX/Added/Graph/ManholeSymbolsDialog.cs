/*
 * Lets the user edit the manhole symbols: each symbol is an image file plus a list of conditions,
 * and one check box sets whether all conditions match the node name or the node type. The
 * constructor loads the stored settings into m_symbols. The list box shows one row per entry of
 * m_symbols, in the same order, so its selected index is also the symbol's index. Adding a symbol
 * copies its image through ManholeSymbolStore, and removing one moves it to m_removed with Removed
 * set. OK saves the active and removed symbols together and clears the store cache; Cancel writes
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.CommonBase.Helpers;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// The manhole symbols editor of the ribbon's tools tab (MainForm.ReportingAndLogin ShowManholeSymbolsDialog):
    /// the symbols the graphs draw for nodes, each an image with the node names or types it stands
    /// for (one condition a line, * as wildcard). OK writes the user's symbol list through
    /// <see cref="ManholeSymbolStore.SaveSettings"/>; a removed default symbol is kept there as removed.
    /// </summary>
    public class ManholeSymbolsDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.ManholeSymbolsDialog";

        private readonly List<ManholeSymbol> m_symbols = new List<ManholeSymbol>();
        /// <summary>
        /// Removed symbols are kept here, flagged, so that Save passes them to the store along with
        /// the active ones.
        /// </summary>
        private readonly List<ManholeSymbol> m_removed = new List<ManholeSymbol>();
        private readonly ListBox lstSymbols = new ListBox();
        private readonly PictureBox picSymbol = new PictureBox();
        private readonly TextBox txtConditions = new TextBox();
        private readonly CheckBox chkByNodeName = new CheckBox();
        private readonly Button cmdAdd = new Button();
        private readonly Button cmdRemove = new Button();
        private readonly Button cmdOK = new Button();
        private readonly Button cmdCancel = new Button();

        public ManholeSymbolsDialog()
        {
            Text = Translation.Txt(CLASS_NAME, "Title", "Manhole symbols");
            ClientSize = new Size(560, 380);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;

            lstSymbols.SetBounds(10, 10, 220, 320);
            lstSymbols.SelectedIndexChanged += (s, e) => ShowSelected();
            picSymbol.SetBounds(240, 10, 96, 96);
            picSymbol.SizeMode = PictureBoxSizeMode.Zoom;
            picSymbol.BorderStyle = BorderStyle.FixedSingle;
            txtConditions.SetBounds(240, 116, 310, 150);
            txtConditions.Multiline = true;
            txtConditions.ScrollBars = ScrollBars.Vertical;
            txtConditions.TextChanged += (s, e) => StoreConditions();
            chkByNodeName.SetBounds(240, 276, 310, 20);
            chkByNodeName.Text = Translation.Txt(CLASS_NAME, "ByNodeName", "Conditions name the node (else the node type)");
            cmdAdd.SetBounds(10, 340, 105, 28);
            cmdAdd.Text = Translation.Txt(CLASS_NAME, "Add", "Add...");
            cmdAdd.Click += (s, e) => AddSymbol();
            cmdRemove.SetBounds(125, 340, 105, 28);
            cmdRemove.Text = Translation.Txt(CLASS_NAME, "Remove", "Remove");
            cmdRemove.Click += (s, e) => RemoveSymbol();
            cmdOK.SetBounds(370, 340, 85, 28);
            cmdOK.Text = Translation.Txt(CLASS_NAME, "OK", "OK");
            cmdOK.Click += (s, e) => { Save(); DialogResult = DialogResult.OK; };
            cmdCancel.SetBounds(465, 340, 85, 28);
            cmdCancel.Text = Translation.Txt(CLASS_NAME, "Cancel", "Cancel");
            cmdCancel.DialogResult = DialogResult.Cancel;
            CancelButton = cmdCancel;
            Controls.AddRange(new System.Windows.Forms.Control[] { lstSymbols, picSymbol, txtConditions, chkByNodeName, cmdAdd, cmdRemove, cmdOK, cmdCancel });

            // The cache is cleared before reading, so the dialog starts from the stored settings
            // and not from an older cached copy.
            ManholeSymbolStore.ClearStoreCache();
            if (ManholeSymbolStore.ReadSettings(out var list) && list != null)
            {
                chkByNodeName.Checked = list.ByNodeName;
                m_symbols.AddRange(list.Symbols.Select(x => x.Clone()));
            }
            RefreshList();
        }

        /// <summary>The symbols as edited, without the removed ones.</summary>
        public IReadOnlyList<ManholeSymbol> Symbols => m_symbols;

        /// <summary>
        /// This works only because RefreshList adds one row per symbol in list order; with no
        /// selection the index is -1 and the result is null.
        /// </summary>
        private ManholeSymbol Selected => lstSymbols.SelectedIndex >= 0 ? m_symbols[lstSymbols.SelectedIndex] : null;

        private void RefreshList(int select = 0)
        {
            lstSymbols.Items.Clear();
            foreach (var symbol in m_symbols)
                lstSymbols.Items.Add(Path.GetFileNameWithoutExtension(symbol.ImagePath) + "  (" + string.Join(", ", symbol.Conditions) + ")");
            // The requested index is capped at the last row. For example, after removing the third
            // of three symbols, index 2 becomes 1. With an empty list the index is -1, so nothing
            // is selected.
            lstSymbols.SelectedIndex = Math.Min(select, m_symbols.Count - 1);
            // ShowSelected is called directly so the detail view is refreshed even if setting the
            // index raised no change event.
            ShowSelected();
        }

        private void ShowSelected()
        {
            var symbol = Selected;
            txtConditions.Enabled = cmdRemove.Enabled = symbol != null;
            txtConditions.Text = symbol == null ? string.Empty : string.Join(Environment.NewLine, symbol.Conditions);
            // The previous image is disposed before it is replaced, so its handle is released.
            picSymbol.Image?.Dispose();
            picSymbol.Image = null;
            var path = symbol == null ? null : Path.Combine(ManholeSymbolStore.SYMBOLS_DIR, symbol.ImagePath);
            if (path != null && File.Exists(path))
            {
                // The image is copied into a new Bitmap and the loaded one disposed, because an
                // image from Image.FromFile keeps its file locked while it lives.
                using (var image = Image.FromFile(path))
                    picSymbol.Image = new Bitmap(image);
            }
        }

        private void StoreConditions()
        {
            var symbol = Selected;
            // The Focused check keeps ShowSelected's own assignment to Text, which also raises
            // TextChanged, from writing back into the symbol. Lines are trimmed and blank ones
            // dropped: "  MH*", "", " A1 " gives MH* and A1.
            if (symbol != null && txtConditions.Focused)
                symbol.Conditions = txtConditions.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
        }

        private void AddSymbol()
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = Translation.Txt(CLASS_NAME, "ImageFiles", "Images") + "|*.png;*.bmp;*.gif;*.jpg;*.jpeg";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                var path = ManholeSymbolStore.CopySymbolImage(dialog.FileName);
                // When the copy returns no path, no symbol is added.
                if (string.IsNullOrEmpty(path))
                    return;
                // A new symbol starts with no conditions and becomes the selected last row.
                m_symbols.Add(new ManholeSymbol(path, new List<string>()));
                RefreshList(m_symbols.Count - 1);
            }
        }

        private void RemoveSymbol()
        {
            var symbol = Selected;
            if (symbol == null)
                return;
            var index = lstSymbols.SelectedIndex;
            m_symbols.RemoveAt(index);
            symbol.Removed = true;
            m_removed.Add(symbol);
            RefreshList(index);
        }

        private void Save()
        {
            StoreConditions();
            // The active symbols come first, then the removed ones, in one list; the cache is
            // cleared afterwards so later readers load the saved state.
            ManholeSymbolStore.SaveSettings(chkByNodeName.Checked, m_symbols.Concat(m_removed).ToList());
            ManholeSymbolStore.ClearStoreCache();
        }
    }
}
