/*
 * Builds and drives the "classic" layout of the observation entry control: a class toolbar on top,
 * a vertical base-code strip on the left, an observation panel, nested split containers for
 * characterizations and quantifications, and a command strip on the right. ClassicLayout creates
 * the containers in a fixed order, calling ClassicObsPanel and ClassicCmdLayout on the way, and
 * then adds everything to the control and resumes layout once. The click handlers for code classes
 * and level-2 extensions reset shared selection state (m_codeClass, m_baseCode, m_charExt1/2 and
 * the quantification values) unless m_presetMode is set. They then clear and rebuild the dependent
 * lists and panels. ClassicQuantLayout stacks every quantification's caption and input in Panel2,
 * while ClassicToggleListLayout and ClassicSubparamLayout rebuild one dependent quantification in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Standards.UI
{
#region View: ManualEntryControl
	/// <summary>
	/// User control to support observation manual input
	/// </summary>
	public partial class ObsEntryControl : UserControl
	{
	#region Event handlers
		#region Level-2 characterization on extension level-1
		/// <summary>
		/// Accepts either a CharExt passed in directly or an ObsTreeNode from the tree; for a node,
		/// the extension is looked up by key in m_charExt1, so a level-1 extension must already be
		/// selected. The type test is an exact match, so only a CharExt itself takes the first
		/// branch.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ModernExtension2Node_Click(
			// Sender
			object sender,
			// Event data
			EventArgs e)
		{
			ObsTreeNode selConv = null;

			/* Set character extension2 */
			if (sender.GetType().Equals(typeof(CharExt)))
			{
				m_charExt2 = (CharExt)sender;
			}
			else
			{
				selConv = (ObsTreeNode)sender;
				// The node's Key is resolved against the current level-1 extension, not the whole
				// catalog.
				m_charExt2 = m_charExt1.CharExtByKey(selConv.Key);
			}

			/* Reset quantification before adding new quantifications */
			if (!m_presetMode)
				ResetQuants();

			/* Set local attributes */
			m_obsValue.InitialText = m_charExt2.Code;
			// The chained assignment gives both the displayed observation text and the text
			// formatter's original text the extension's observation text.
			m_txtValue.InitialText = m_textFmt.OriginalText = m_charExt2.ObsText;

			/* Build tool-tip */
			m_toolTip.SetToolTip(m_obsText, m_charExt2.ObsText + Hints(m_charExt2.Remarks));

			/* Build quantification layout */
			m_quantContainer.Panel2.Controls.Clear();
			// Panel2 was just emptied, so the quantification layout is rebuilt starting from level
			// 3.
			ModernQuantLayout(3);

			// Virtual extensions update the display but raise no change notification.
			if (!m_charExt2.IsVirtual)
				NotifyItemChanged(ObsEntryTypeFlag.Extension2, m_charExt2);
		}
		#endregion
	#endregion

	#region Layouts
		#region Classic
		/// <summary>
		/// Creates all child controls with layout suspended and assigns rising tab indices through
		/// cTabIndex. WinForms docks controls from the last-added one back to the first, so the Add
		/// order at the end decides which edge each control claims. The Fill container is added
		/// first so it takes whatever space is left.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClassicLayout()
		{
			#region Prelude
			this.SuspendLayout();

			// TabIndex counter
			int cTabIndex = 0;
			#endregion

			#region Class toolbar
			m_classStrip = new ToolStrip();
			m_classStrip.SuspendLayout();

			m_classStrip.Name = "m_classStrip";
			m_classStrip.Location = new System.Drawing.Point(0, 0);
			// AutoSize is turned off below, so with Top docking the strip keeps this height of
			// m_buttonHeight.
			m_classStrip.Size = new Size(this.Width, m_buttonHeight);
			m_classStrip.GripStyle = ToolStripGripStyle.Hidden;
			m_classStrip.TabIndex = cTabIndex++;

			m_classStrip.Text = "";
			m_classStrip.AutoSize = false;
			m_classStrip.Dock = DockStyle.Top;

			m_classStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			m_classStrip.AllowMerge = false;
			m_classStrip.ImageList = imageClass;
			m_classStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			#endregion

			#region Text at top
			// Must run before the code strip, because the strip's location and height are computed
			// from m_topLabel.Bottom.
			BuildTopLabel(cTabIndex++);
			#endregion

			#region Code strip
			m_baseCodeStrip = new ToolStrip();
			m_baseCodeStrip.SuspendLayout();

			m_baseCodeStrip.Name = "m_baseCodeStrip";
			m_baseCodeStrip.Location = new System.Drawing.Point(0, m_topLabel.Bottom);
			// Width is one button plus spacing; the height is everything below the top label, and
			// Left docking stretches it afterwards.
			m_baseCodeStrip.Size = new Size(m_buttonWidth + WIDTH_SPACING, this.Height - m_topLabel.Bottom);
			m_baseCodeStrip.GripStyle = ToolStripGripStyle.Hidden;

			m_baseCodeStrip.TabIndex = cTabIndex++;
			m_baseCodeStrip.Text = "";
			m_baseCodeStrip.AutoSize = false;
			m_baseCodeStrip.Dock = DockStyle.Left;

			m_baseCodeStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			m_baseCodeStrip.AllowMerge = false;
			m_baseCodeStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			#endregion

			#region Spacing
			// A 20-pixel spacer between the base-code strip and the observation area;
			// ClassicObsPanel reads its Right edge, so it must exist first.
			m_leftLabel = new Label();

			m_leftLabel.Name = "m_leftLabel";
			m_leftLabel.Location = new System.Drawing.Point(m_baseCodeStrip.Right, m_topLabel.Bottom);
			m_leftLabel.Size = new Size(20, m_baseCodeStrip.Height);

			m_leftLabel.TabIndex = cTabIndex++;
			m_leftLabel.Text = "";
			m_leftLabel.Dock = DockStyle.Left;
			m_leftLabel.BorderStyle = BorderStyle.None;
			m_leftLabel.BackColor = Color.LightSalmon;
			#endregion

			#region Observation panel
			// Creates m_obsPanel and returns its computed width, which seeds the initial width of
			// the quantification container below.
			int cx = ClassicObsPanel(cTabIndex++);
			#endregion

			#region Panel-2
			m_quantContainer = new SplitContainer();
			m_quantContainer.SuspendLayout();

			m_quantContainer.Name = "m_quantContainer";
			m_quantContainer.Location = new System.Drawing.Point(m_leftLabel.Right, m_obsPanel.Bottom);
			// This initial size only matters until layout runs, because Fill docking then sizes
			// the container.
			m_quantContainer.Size = new Size(cx, m_baseCodeStrip.Height - m_obsPanel.Height);
			m_quantContainer.TabIndex = cTabIndex++;
			m_quantContainer.Dock = DockStyle.Fill;
			m_quantContainer.BorderStyle = BorderStyle.Fixed3D;

			// Panel1 starts collapsed (splitter at 0, fixed) while Panel2 keeps at least two
			// button widths; ClassicCodeClassButton_Click restores the same state.
			m_quantContainer.Panel1MinSize = 0;
			m_quantContainer.Panel2MinSize = 2 * m_buttonWidth;
			m_quantContainer.SplitterDistance = 0;
			m_quantContainer.IsSplitterFixed = true;
			#endregion

			#region Panel-1.1
			// Nested in Panel1 of m_quantContainer; Horizontal orientation stacks its two panels
			// vertically.
			m_charContainer = new SplitContainer();
			m_charContainer.SuspendLayout();

			m_charContainer.Name = "m_charContainer";
			m_charContainer.Location = new System.Drawing.Point(0, 0);
			m_charContainer.Size = new Size(m_quantContainer.Panel1.Width, m_quantContainer.Panel1.Height);

			m_charContainer.TabIndex = 0;
			m_charContainer.Dock = DockStyle.Fill;
			m_charContainer.BorderStyle = BorderStyle.Fixed3D;
			m_charContainer.Orientation = Orientation.Horizontal;

			// Panel1 gets at least a quarter of the outer container's height. The splitter is
			// aimed at the full height so Panel2 (minimum 0) starts with no room.
			m_charContainer.Panel1MinSize = m_quantContainer.Height / 4;
			m_charContainer.Panel2MinSize = 0;
			m_charContainer.SplitterDistance = m_quantContainer.Height;
			m_charContainer.IsSplitterFixed = true;

			m_quantContainer.Panel1.Controls.Add(m_charContainer);
			#endregion

			#region Command panel
			m_cmdPanel = new Panel();
			m_cmdPanel.SuspendLayout();

			m_cmdPanel.Name = "m_cmdPanel";
			// Width is m_buttonHeight plus half the spacing, the same amount ClassicObsPanel
			// subtracts for this panel; Right docking stretches the height.
			m_cmdPanel.Location = new System.Drawing.Point(this.Width - m_buttonHeight - WIDTH_SPACING / 2, m_topLabel.Bottom);
			m_cmdPanel.Size = new Size(m_buttonHeight + WIDTH_SPACING / 2, m_topLabel.Bottom);
			m_cmdPanel.BorderStyle = BorderStyle.None;

			m_cmdPanel.TabIndex = cTabIndex++;
			m_cmdPanel.Dock = DockStyle.Right;

			// ClassicCmdLayout creates m_cmdStrip, which has to exist before it is added here and
			// resumed further down.
			cx = ClassicCmdLayout(0);
			m_cmdPanel.Controls.Add(m_cmdStrip);
			#endregion

			#region Tool-tip
			// Disposes any ToolTip from an earlier build before replacing it, so a rebuilt layout
			// doesn't keep the old one.
			if (m_toolTip != null) m_toolTip.Dispose();
			m_toolTip = new ToolTip();
			m_toolTip.IsBalloon = false;
			m_toolTip.ShowAlways = true;
			m_toolTip.ToolTipIcon = ToolTipIcon.Info;
			m_toolTip.ToolTipTitle = "Hints";
			#endregion

			#region Add to panel
			// Add order is the reverse of docking priority: class strip, then top label, then
			// command panel, base-code strip, spacer and observation panel, with the fill
			// container docked last.
			this.Controls.Add(m_quantContainer);
			this.Controls.Add(m_obsPanel);
			this.Controls.Add(m_leftLabel);
			this.Controls.Add(m_baseCodeStrip);
			this.Controls.Add(m_cmdPanel);
			this.Controls.Add(m_topLabel);
			this.Controls.Add(m_classStrip);

			// Each control suspended above, including those suspended inside ClassicObsPanel and
			// ClassicCmdLayout, is resumed without layout; the single PerformLayout then lays out
			// the whole tree.
			m_classStrip.ResumeLayout(false);
			m_baseCodeStrip.ResumeLayout(false);
			m_obsPanel.ResumeLayout(false);
			m_quantContainer.ResumeLayout(false);
			m_charContainer.ResumeLayout(false);
			m_cmdStrip.ResumeLayout(false);
			m_cmdPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
			#endregion
		}

		/// <summary>
		/// Computes the observation area width as the control width minus the spacer's right edge
		/// minus the command panel width. For example, Width 800, m_leftLabel.Right 150,
		/// m_buttonHeight 60 and WIDTH_SPACING 10 give 800 - 150 - 60 - 5 = 585. One row is
		/// HEIGHT_SPACING + m_buttonHeight / 2 high, and the panel gets two rows when remarks are
		/// shown on it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int ClassicObsPanel(int tabIndex)
		{
			int cWidth;
			#region Calculate width & height
			cWidth = this.Width - m_leftLabel.Right - m_buttonHeight - WIDTH_SPACING / 2;
			int cHeight = HEIGHT_SPACING + m_buttonHeight / 2;
			#endregion

			#region Observation panel
			m_obsPanel = new Panel();
			m_obsPanel.SuspendLayout();

			m_obsPanel.Name = "m_obsPanel";
			m_obsPanel.Location = new System.Drawing.Point(0, 0);
			m_obsPanel.Size = new Size(cWidth, m_remOnObsPanel ? 2 * cHeight : cHeight);
			m_obsPanel.BorderStyle = BorderStyle.None;

			m_obsPanel.TabIndex = tabIndex;
			m_obsPanel.Dock = DockStyle.Top;
			// The code label keeps a fixed width, so on resize the text label takes all remaining
			// width to its right.
			m_obsPanel.Resize += delegate
			{
				m_obsText.Width = m_obsPanel.Width - m_obsCode.Width;
			};
			#endregion

			#region Observation code
			m_obsCode = new Label();

			m_obsCode.Name = "m_obsCode";
			m_obsCode.AutoSize = false;
			m_obsCode.Location = new System.Drawing.Point(0, 0);
			m_obsCode.Size = new Size(185, cHeight);

			m_obsCode.TabIndex = 0;
			m_obsCode.Text = "";
			m_obsCode.TextAlign = ContentAlignment.MiddleLeft;
			m_obsCode.Font = new Font(ValvaRiaStandards.FontFamily, 10, FontStyle.Bold);
			m_obsCode.Dock = DockStyle.None;
			m_obsCode.BorderStyle = BorderStyle.None;
			m_obsCode.BackColor = ObsQuantValue.LABEL_COLOR;

			// Links m_obsValue to this label; the click handlers fill the label by setting
			// m_obsValue.InitialText.
			m_obsValue.Bind(ObsControlType.Undefined, null, m_obsCode, null);

			FollowerCode(100, 0, 85, cHeight);
			#endregion

			#region Observation text
			m_obsText = new Label();

			m_obsText.Name = "m_obsText";
			m_obsText.Location = new Point(m_obsCode.Width, 0);
			m_obsText.Size = new Size(m_obsPanel.Width - m_obsCode.Width, cHeight);

			m_obsText.TabIndex = 1;
			m_obsText.Text = "";
			m_obsText.TextAlign = ContentAlignment.MiddleLeft;
			m_obsText.Dock = DockStyle.None;
			m_obsText.BorderStyle = BorderStyle.None;

			// Links m_txtValue to the text label, which the click handlers set through
			// InitialText.
			m_txtValue.Bind(ObsControlType.Undefined, null, m_obsText, null);
			#endregion

			#region Observation remarks code
			// The remarks caption and combo box exist only when m_remOnObsPanel is set; they fill
			// the second row at y = cHeight, aligned under the code and text labels.
			if (m_remOnObsPanel)
			{
				m_remLabel = new Label();

				m_remLabel.Name = "m_remLabel";
				m_remLabel.AutoSize = false;
				m_remLabel.Location = new System.Drawing.Point(0, cHeight);
				m_remLabel.Size = new Size(m_obsCode.Width, cHeight);

				m_remLabel.TabIndex = 2;
				m_remLabel.Text = "";
				m_remLabel.TextAlign = ContentAlignment.MiddleCenter;
				m_remLabel.Dock = DockStyle.None;
				m_remLabel.BorderStyle = BorderStyle.None;
				m_remLabel.BackColor = ObsQuantValue.LABEL_COLOR;

				m_remLabel.UseMnemonic = true;
			}
			#endregion

			#region Observation remarks
			if (m_remOnObsPanel)
			{
				m_obsRemarks = new ComboBox();

				m_obsRemarks.Name = "m_obsRemarks";
				m_obsRemarks.Location = new System.Drawing.Point(m_obsCode.Width, cHeight);
				m_obsRemarks.Size = new Size(m_obsPanel.Width - m_obsCode.Width, cHeight);
				m_obsRemarks.DropDownStyle = ComboBoxStyle.DropDown;

				m_obsRemarks.TabIndex = 3;
				m_obsRemarks.Text = "";
				m_obsRemarks.Dock = DockStyle.None;
				// The remarks box starts disabled; a DropDown style combo box also accepts typed
				// text.
				m_obsRemarks.Enabled = false;

				// Needs m_currentBase to be set whenever remarks are on, since its MemoPath is
				// read for the memo handler.
				m_remValue.Bind(ObsControlType.Unlimited, m_remLabel, m_obsRemarks, new MemoHandler(
					"Observation_Remark", m_currentBase.MemoPath));
			}
			#endregion

			#region Add to panel
			// Remarks controls are added only when they were created above.
			if (m_remOnObsPanel)
			{
				m_obsPanel.Controls.Add(m_remLabel);
				m_obsPanel.Controls.Add(m_obsRemarks);
			}
			m_obsPanel.Controls.Add(m_obsText);
			m_obsPanel.Controls.Add(m_obsCode);
			#endregion

			// Returned so ClassicLayout can size the quantification container to the same width.
			return cWidth;

		}

		/// <summary>
		/// Runs InitQuants(fromLevel) with Panel2 suspended, then places every quantification in a
		/// fixed order. Each one gets its caption on row m_quantPos and its input on the next row,
		/// with two consecutive tab indices. For example, the remarks take rows 0 and 1, m_q1Value
		/// rows 2 and 3, and the thirteenth, m_clkValue, rows 24 and 25.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClassicQuantLayout(
			// From what level to start rebuilding
			int fromLevel)
		{
			Cursor.Current = Cursors.WaitCursor;
			m_quantContainer.Panel2.SuspendLayout();

			/* Init quantifications */
			InitQuants(fromLevel);

			// Quantification position/size factor
			m_quantPos = 0;

			// Function to schedule quantification layout
			Quant qLayout = new Quant(
				delegate(ObsQuantValue qnx)
				{
					// Set position
					qnx.Caption.Location = new Point(0, m_quantPos * m_quantHeight);
					// Each row is m_quantHeight high, so the y position is the row number times
					// m_quantHeight.
					qnx.Caption.Size = new Size(m_quantWidth, m_quantHeight);
					qnx.Input.Location = new Point(0, (m_quantPos + 1) * m_quantHeight);
					qnx.Input.Size = new Size(m_quantWidth, m_quantWidth);

					qnx.Caption.Dock = DockStyle.None;
					qnx.Input.Dock = DockStyle.None;

					// m_quantIndex is reset to 0 before the first call, so tab order follows the
					// call order below.
					qnx.Caption.TabIndex = m_quantIndex++;
					qnx.Input.TabIndex = m_quantIndex++;
					m_quantPos += 2;
				});

			// Scale button
			m_quantHeight = HEIGHT_SPACING + m_buttonHeight / 2;
			// Half of Panel2's width minus 2; a Panel2 400 pixels wide gives 198. The delegate
			// reads these fields only when it is called, so setting them after creating it is
			// enough.
			m_quantWidth = (m_quantContainer.Panel2.Width / 2) - 2;

			// Reset quantifications
			m_quantIndex = 0;

			// Remarks
			qLayout(m_remValue);

			// First characterization
			qLayout(m_q1Value);
			qLayout(m_q2Value);
			qLayout(m_q3Value);

			// Distance ajustment
			qLayout(m_ajValue);

			// Classes and codes
			qLayout(m_cdValue);
			qLayout(m_c1Value);
			qLayout(m_c2Value);

			// Parameters
			qLayout(m_o1Value);
			qLayout(m_o2Value);
			qLayout(m_o3Value);

			// Member
			qLayout(m_memValue);

			// Clock
			qLayout(m_clkValue);

			// Make visible
			foreach (ObsQuantValue qnx in m_quantList)
				qnx.Visible = true;

			// Preset values are applied only after every quantification is laid out and visible.
			if (m_presetMode) PresetQuants();

			m_quantContainer.Panel2.ResumeLayout(false);
			// Restores the default cursor after the wait cursor set at the start.
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Classic toggle list layout
		/// </summary>
		/// <param name="char1"><b>Charcterization-1</b> current quantification</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClassicToggleListLayout(ObsQuantValue char1)
		{
			// Fills characterization-2 with every characterization-1 item except the selected one.
			// For example, with four items and the second selected, listItems holds the first,
			// third and fourth.
			ComboBox char1Input = (ComboBox)char1.Input;
			try
			{
				/* Select non-selected characterization-1 items */
				ListItem[] listItems = new ListItem[char1Input.Items.Count - 1];
				int iToggle = 0;
				for (int i = 0; i < char1Input.Items.Count; i++)
				{
					if ((ListItem)char1Input.Items[i] != (ListItem)char1Input.SelectedItem)
						listItems[iToggle++] = (ListItem)char1Input.Items[i];
				}

				/* Setup characterization-2 control */
				if (listItems.Length > 0)
				{
					// Removes the previous caption and input before creating new ones, so repeated
					// toggles don't leave duplicate controls in Panel2.
					if (m_c2Value.InUse)
					{	// Remove controls if already added
						m_quantContainer.Panel2.Controls.Remove(m_c2Value.Caption);
						m_quantContainer.Panel2.Controls.Remove(m_c2Value.Input);
					}

					// Characterization-2 takes its parameter from characterization-1 and starts
					// with no value.
					m_c2Value.Parameter1 = char1.Parameter1;
					m_c2Value.OriginalValue = null;
					m_c2Value.TextValue = "";
					m_c2Value.InUse = true;

					// Create caption
					Label quantLabel = m_c2Value.CreateLabel();
					// The caption is the one characterization-2 creates, with every "1" in its
					// text turned into "2".
					quantLabel.Text = quantLabel.Text.Replace("1", "2");
					// Placed at the row and tab index stored in m_dandasPos and m_dandasIndex
					// rather than the running m_quantPos.
					quantLabel.Location = new Point(0, m_dandasPos * m_quantHeight);
					quantLabel.Size = new Size(m_quantWidth, m_quantHeight);
					quantLabel.Dock = DockStyle.None;
					quantLabel.TabIndex = m_dandasIndex;

					// Create input control
					ComboBox quantInput = (ComboBox)m_c2Value.Create(m_profile);
					quantInput.Location = new Point(0, (m_dandasPos + 1) * m_quantHeight);
					quantInput.Size = new Size(m_quantWidth, m_quantHeight);
					quantInput.Dock = DockStyle.None;
					quantInput.TabIndex = m_dandasIndex + 1;
					// Binds the remaining items, shown by their caption property, with the catalog
					// item property as the value.
					quantInput.DataSource = listItems;
					quantInput.DisplayMember = ListItem.CAPTION_PROPERTY;
					quantInput.ValueMember = CatalogRow.ITEM_PROPERTY;

					// Add controls to panel
					m_quantContainer.Panel2.Controls.Add(quantLabel);
					m_quantContainer.Panel2.Controls.Add(quantInput);

					// Make it visible
					m_c2Value.Visible = true;
				}
				else
				{	// Remove characterization-2
					// With only the selected item in the list, nothing is left to offer, so
					// characterization-2 is taken out of use and its controls removed.
					m_c2Value.InUse = false;

					// Remove controls
					m_quantContainer.Panel2.Controls.Remove(m_c2Value.Caption);
					m_quantContainer.Panel2.Controls.Remove(m_c2Value.Input);
				}
			}
			catch (CatalogError cErr)
			{
				// Catalog errors are passed to CatalogError._throw with this control and
				// ErrorLevel.Medium.
				CatalogError._throw(this, cErr, ErrorLevel.Medium);
			}
		}

		/// <summary>
		/// "Classic" subparameter layout
		/// </summary>
		/// <param name="memo"><b>Memo</b></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClassicSubparamLayout(ObsQuantValue memo)
		{
			// Looks up the parameter of the selected memo item by Param_ID in m_params. If one is
			// found, parameter-1 is rebuilt at the row in m_bakzPos; otherwise it is taken out of
			// use.
			ComboBox memoInput = (ComboBox)memo.Input;
			try
			{
				/* Setup Param-1 control */
				ListItem memListItem = (ListItem)memoInput.SelectedItem;
				Param param1 = Param.FindByParamID(m_params, memListItem.Param_ID);
				if (param1 != null)
				{
					// Fix text format
					m_memoFmt.OriginalText = m_memValue.TextValue;

					// Remove Subparam-1
					if (m_o1Value.InUse)
					{	// Remove controls if already added
						// Old controls are removed first so that a new memo selection replaces
						// parameter-1 instead of stacking a second copy.
						m_quantContainer.Panel2.Controls.Remove(m_o1Value.Caption);
						m_quantContainer.Panel2.Controls.Remove(m_o1Value.Input);
					}

					m_o1Value.Parameter1 = param1;
					m_o1Value.OriginalValue = null;
					m_o1Value.TextValue = "";
					m_o1Value.InUse = true;

					// Create caption
					Label quantLabel = m_o1Value.CreateLabel();
					// Row and tab index come from m_bakzPos and m_bakzIndex, with the input one
					// row below the caption.
					quantLabel.Location = new Point(0, m_bakzPos * m_quantHeight);
					quantLabel.Size = new Size(m_quantWidth, m_quantHeight);
					quantLabel.Dock = DockStyle.None;
					quantLabel.TabIndex = m_bakzIndex;

					// Create input control
					Control quantInput = m_o1Value.Create(m_profile);
					quantInput.Location = new Point(0, (m_bakzPos + 1) * m_quantHeight);
					quantInput.Size = new Size(m_quantWidth, m_quantHeight);
					quantInput.Dock = DockStyle.None;
					quantInput.TabIndex = m_bakzIndex + 1;

					// Add controls to panel
					m_quantContainer.Panel2.Controls.Add(quantLabel);
					m_quantContainer.Panel2.Controls.Add(quantInput);

					// Make it visible
					m_o1Value.Visible = true;
				}
				else
				{	// Remove Subparam-1
					// Without a matching parameter, parameter-1 leaves use and its controls leave
					// Panel2.
					m_o1Value.InUse = false;

					// Remove controls
					m_quantContainer.Panel2.Controls.Remove(m_o1Value.Caption);
					m_quantContainer.Panel2.Controls.Remove(m_o1Value.Input);
				}
			}
			catch (CatalogError cErr)
			{
				CatalogError._throw(this, cErr, ErrorLevel.Medium);
			}
		}

		/// <summary>
		/// Builds the vertical command strip on the right. Each button is a quarter of the height
		/// below the top label, minus 20. For example, Height 500 and m_topLabel.Bottom 40 give 460
		/// / 4 - 20 = 95.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int ClassicCmdLayout(
			// Tab order
			int tabIndex)
		{
			#region Calculate width & height
			int cHeight = this.Height - m_topLabel.Bottom;
			#endregion

			#region Command panel
			m_cmdStrip = new ToolStrip();
			m_cmdStrip.SuspendLayout();

			m_cmdStrip.Location = new System.Drawing.Point(0, 0);
			m_cmdStrip.Name = "m_cmdStrip";
			m_cmdStrip.Size = new Size(m_buttonHeight, cHeight);
			m_cmdStrip.GripStyle = ToolStripGripStyle.Hidden;

			m_cmdStrip.TabIndex = 6;
			m_cmdStrip.Text = "";
			m_cmdStrip.AutoSize = false;
			m_cmdStrip.Dock = DockStyle.Right;

			m_cmdStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			m_cmdStrip.AllowMerge = false;
			m_cmdStrip.ImageList = imageCmd;
			m_cmdStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			#endregion

			#region Command buttons
			m_buttonOK = new ToolStripButton();

			m_buttonOK.Name = "m_buttonOK";
			// Every command button's text ends with ObsQuantValue.SHORTCUT_DELIM, and all of them
			// share CommandButton_Click.
			m_buttonOK.Text = "OK" + ObsQuantValue.SHORTCUT_DELIM;
			m_buttonOK.ToolTipText = "";
			m_buttonOK.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			m_buttonOK.TextImageRelation = TextImageRelation.TextAboveImage;
			m_buttonOK.Size = new Size(m_buttonHeight, cHeight / 4 - 20);
			m_buttonOK.AutoSize = false;
			// ImageIndex picks the button image from imageCmd, the strip's ImageList.
			m_buttonOK.ImageIndex = 0;

			m_buttonOK.Click += new EventHandler(CommandButton_Click);

			/* CLOSE */
			ToolStripSeparator toolStripSeparator1 = new ToolStripSeparator();

			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new Size(m_buttonHeight, 6);
			toolStripSeparator1.AutoSize = false;

			ToolStripButton m_buttonClose = new ToolStripButton();

			m_buttonClose.Name = "m_buttonClose";
			m_buttonClose.Text = "Schließen" + ObsQuantValue.SHORTCUT_DELIM;
			m_buttonClose.ToolTipText = "";
			m_buttonClose.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			m_buttonClose.TextImageRelation = TextImageRelation.TextAboveImage;
			m_buttonClose.Size = new Size(m_buttonHeight, cHeight / 4 - 20);
			m_buttonClose.AutoSize = false;
			m_buttonClose.ImageIndex = 1;

			m_buttonClose.Click += new EventHandler(CommandButton_Click);

			/* RED/BLUE */
			ToolStripSeparator toolStripSeparator2 = new ToolStripSeparator();

			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new Size(m_buttonHeight, 6);
			toolStripSeparator2.AutoSize = false;

			ToolStripButton m_buttonRedBlue = new ToolStripButton();

			m_buttonRedBlue.Name = "m_buttonRedBlue";
			m_buttonRedBlue.Text = "Rot/Blau" + ObsQuantValue.SHORTCUT_DELIM;
			m_buttonRedBlue.ToolTipText = "";
			m_buttonRedBlue.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			m_buttonRedBlue.TextImageRelation = TextImageRelation.TextAboveImage;
			m_buttonRedBlue.Size = new Size(m_buttonHeight, cHeight / 4 - 20);
			m_buttonRedBlue.AutoSize = false;
			m_buttonRedBlue.ImageIndex = 6;

			m_buttonRedBlue.Click += new EventHandler(CommandButton_Click);

			/* RED */
			ToolStripButton m_buttonRed = new ToolStripButton();

			m_buttonRed.Name = "m_buttonRed";
			m_buttonRed.Text = "Rot" + ObsQuantValue.SHORTCUT_DELIM;
			m_buttonRed.ToolTipText = "";
			m_buttonRed.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			m_buttonRed.TextImageRelation = TextImageRelation.TextAboveImage;
			m_buttonRed.Size = new Size(m_buttonHeight, cHeight / 4 - 20);
			m_buttonRed.AutoSize = false;
			m_buttonRed.ImageIndex = 7;

			m_buttonRed.Click += new EventHandler(CommandButton_Click);

			ToolStripSeparator toolStripSeparator3 = new ToolStripSeparator();

			toolStripSeparator3.Name = "toolStripSeparator3";
			toolStripSeparator3.Size = new Size(m_buttonHeight, 6);
			toolStripSeparator3.AutoSize = false;

			m_cmdStrip.Items.AddRange(new ToolStripItem[]
				{
					m_buttonOK,
					toolStripSeparator1,
					m_buttonClose,
					toolStripSeparator2,
					m_buttonRedBlue,
				});
			// The Red button and its separator are added only when bit 128 of m_buttonMask is set;
			// OK, Close and Red/Blue are always added.
			if ((m_buttonMask & 128L) != 0)
				m_cmdStrip.Items.AddRange(new ToolStripItem[]
				{
					toolStripSeparator3,
					m_buttonRed
				});
			#endregion

			// The result is always 0.
			return 0;
		}

		/// <summary>
		/// With a non-empty class list, adds one button and separator per class to m_classStrip.
		/// With an empty list, it reads the catalog's first code class and then calls the click
		/// handler with a null sender, which leaves no code class selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClassicCodeClassList(
			// Catalog
			Catalog fromCatalog,
			// Code Class list
			CodeClass[] classes)
		{
			/* This is "end-point" operator :D */
			bool selectDefault = classes.Length <= 0;

			if (!selectDefault)
			{
				for (int i = 0; i < classes.Length; i++)
				{
					// Code class button
					ToolStripButton clsButton = new ToolStripButton();
					// The class key is stored in the button's Name; ClassicCodeClassButton_Click
					// parses it back with new Guid, so the key's string must be in Guid form.
					clsButton.Name = classes[i].Key.ToString();
					// Only the first 12 classes get a visible label, "F1" to "F12" plus the
					// delimiter and the first 15 characters of the item. For example, i = 0 gives
					// "F1" followed by the class name. Later buttons keep only the tooltip and
					// image.
					if (i < 12)
						clsButton.Text = "F" + (i + 1).ToString() + ObsQuantValue.SHORTCUT_DELIM + " " +
							ValvaRiaStandards.CoreLib.Left(classes[i].Item, 15, "");
					clsButton.ToolTipText = classes[i].Item;
					clsButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
					clsButton.Size = new Size(m_buttonWidth - 10, m_buttonHeight);
					clsButton.AutoSize = false;
					// MapClassIcon turns the class's Icon_ID into an index into imageClass, the
					// strip's ImageList.
					clsButton.ImageIndex = MapClassIcon(classes[i].Icon_ID);

					clsButton.Click += new EventHandler(ClassicCodeClassButton_Click);

					// Spacer
					ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
					toolStripSeparator.Name = "toolStripSeparator" + i.ToString();
					toolStripSeparator.Size = new Size(6, m_buttonHeight);
					toolStripSeparator.AutoSize = false;

					// Add to strip
					m_classStrip.Items.AddRange(new ToolStripItem[] { clsButton, toolStripSeparator });
				}
			}
			else
			{	/* Default */
				try
				{
					// Retrieve
					CodeClass pipesClass = fromCatalog.CodeClasses(false)[0];

					// Set selected
					ClassicCodeClassButton_Click(null, null);
				}
				catch (CatalogError cErr)
				{
					// Catalog errors while reading the default class are reported at
					// ErrorLevel.Medium.
					CatalogError._throw(this, cErr, ErrorLevel.Medium);
				}
			}
		}

		/// <summary>
		/// The sender can be null, which clears the code class; a CodeClass, matched by exact type;
		/// or a ToolStripButton whose Name holds the class key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClassicCodeClassButton_Click(
			// Sender
			object sender,
			// Event data
			EventArgs e)
		{
			ToolStripButton selClass = null;

			/* Get code class */
			if (sender != null)
			{
				if (sender.GetType().Equals(typeof(CodeClass)))
				{
					m_codeClass = (CodeClass)sender;
				}
				else
				{
					selClass = (ToolStripButton)sender;
					// Resolves the button's Name as a Guid key in m_catalog.
					m_codeClass = m_catalog.CodeClassByKey(new Guid(selClass.Name));
				}
			}
			else m_codeClass = null;

			/* Reset quantification before adding new quantifications */
			if (!m_presetMode)
			{
				// Outside preset mode, the quantifications and every downstream selection are
				// cleared so nothing from the previous class remains; in preset mode they are kept
				// for the preset to use.
				ResetQuants();
				m_baseCode = null;
				m_charExt1 = null;
				m_charExt2 = null;
			}

			/* Set local attributes */
			m_obsValue.InitialText = "";
			// The code, text and tooltip are blanked until a base code or extension is chosen
			// again.
			m_txtValue.InitialText = m_textFmt.OriginalText = "";

			m_toolTip.SetToolTip(m_obsText, "");

			// Restores the same collapsed, fixed splitter state that ClassicLayout set up, and
			// empties both characterization panels.
			m_charContainer.SplitterDistance = m_quantContainer.Height;
			m_charContainer.IsSplitterFixed = true;
			m_charContainer.Panel1.Controls.Clear();
			m_charContainer.Panel2.Controls.Clear();

			m_quantContainer.SplitterDistance = 0;
			m_quantContainer.IsSplitterFixed = true;
			m_quantContainer.Panel2.Controls.Clear();

			// The base-code strip is emptied before ClassicBaseCodeList repopulates it, even when
			// m_codeClass is null.
			m_baseCodeStrip.Items.Clear();

			/* Build base-code list */
			ClassicBaseCodeList(m_codeClass);

			// Only a real, non-virtual code class raises a change notification.
			if (m_codeClass != null)
			{
				if (!m_codeClass.IsVirtual)
					NotifyItemChanged(ObsEntryTypeFlag.CodeClass, m_codeClass);
			}
		}
		#endregion
	#endregion
	}
#endregion
}
