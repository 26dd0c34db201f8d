/*
 * Shows one connection variant as a single row of four text boxes plus a remove button. A row is
 * created empty or filled from a ConnectionVariant, and ToConnectionCondition reads the current
 * text back into a new variant. Each box keeps its translated tooltip text in its Tag. On focus
 * that text is shown above the box, and on losing focus it is hidden. The remove button takes the
 * row out of its parent and disposes it, so the row cannot be used after removal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure;
using TORLATIX.Core;
using TORLATIX.Core.Extensions;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Double = System.Double;

namespace TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral
{
    public class VariantRecordControl : UserControl
    {
        /// <summary>
        /// Translation scope key shared by every text that this row translates.
        /// </summary>
        private const string CLASS_NAME = "PluginAutoCreateConnections.SettingsPanelControl.ConditionRecordControl";

        private IContainer components;
        private TextBox txtUpperNodeType;
        private UltraButton buttonRemoveCondition;
        private TextBox txtUpperNodeNamePattern;
        private TextBox txtLowerNodeNodeType;
        private TextBox txtLowerNodeNamePattern;

        public TextBox UpperNodeTypeBox => txtUpperNodeType;
        public TextBox LowerNodeNamePatternBox => txtLowerNodeNamePattern;
        public TextBox LowerNodeTypeBox => txtLowerNodeNodeType;
        public TextBox UpperNodeNamePatternBox => txtUpperNodeNamePattern;

        private ToolTip _toolTip = new ToolTip();
        private ToolTip _buttonToolTip = new ToolTip();

        public VariantRecordControl()
        {
            InitializeComponent();

            // ShowTooltip reads these Tag strings when a box gains focus.
            txtLowerNodeNamePattern.Tag = Translation.Txt(CLASS_NAME, "txtLowerNodeNamePatternTooltip", "Lower node name pattern");
            txtUpperNodeType.Tag = Translation.Txt(CLASS_NAME, "txtUpperNodeNodeTypeTooltip", "Upper node node type");
            txtLowerNodeNodeType.Tag = Translation.Txt(CLASS_NAME, "txtLowerNodeNodeTypeTooltip", "Lower node node type");
            txtUpperNodeNamePattern.Tag = Translation.Txt(CLASS_NAME, "txtUpperNodeNamePatternTooltip", "Upper node name pattern");
            _buttonToolTip.SetToolTip(buttonRemoveCondition, Translation.Txt(CLASS_NAME, "txtRemoveCond", "Remove condition"));

            AddHandlers();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so handlers and tooltips exist before the boxes
        /// are filled.
        /// </summary>
        public VariantRecordControl(ConnectionVariant variant) : this()
        {
            txtLowerNodeNamePattern.Text = variant.LowerNodeNamePattern;
            txtUpperNodeType.Text = variant.UpperNodeNodeType;
            txtLowerNodeNodeType.Text = variant.LowerNodeType;
            txtUpperNodeNamePattern.Text = variant.UpperNodeNamePattern;
        }

        /// <summary>
        /// Builds a new variant on each call and copies the text as typed, so empty boxes give
        /// empty strings.
        /// </summary>
        public ConnectionVariant ToConnectionCondition()
        {
            var condition = new ConnectionVariant
            {
                LowerNodeNamePattern = txtLowerNodeNamePattern.Text,
                UpperNodeNodeType = txtUpperNodeType.Text,
                LowerNodeType = txtLowerNodeNodeType.Text,
                UpperNodeNamePattern = txtUpperNodeNamePattern.Text
            };

            return condition;
        }

        private void AddHandlers()
        {
            txtLowerNodeNamePattern.GotFocus += ShowTooltip;
            txtUpperNodeType.GotFocus += ShowTooltip;
            txtLowerNodeNodeType.GotFocus += ShowTooltip;
            txtUpperNodeNamePattern.GotFocus += ShowTooltip;

            txtLowerNodeNamePattern.LostFocus += HideTooltip;
            txtUpperNodeType.LostFocus += HideTooltip;
            txtLowerNodeNodeType.LostFocus += HideTooltip;
            txtUpperNodeNamePattern.LostFocus += HideTooltip;
        }

        /// <summary>
        /// Places the tooltip 8 pixels right of the box's left edge and 30 pixels above its top, in
        /// this control's coordinates. For txtUpperNodeType at (143, 3) that point is (151, -27). A
        /// null Tag shows empty text.
        /// </summary>
        private void ShowTooltip(object sender, EventArgs e)
        {
            var tbx = (Control)sender;
            var c = 30;

            _toolTip.Show(tbx.Tag?.ToString() ?? string.Empty, this, tbx.Location.X + 8, tbx.Location.Y - c);
        }

        private void HideTooltip(object sender, EventArgs e)
        {
            // All four boxes share one tooltip, so hiding it clears whichever box showed it last.
            _toolTip.Hide(this);
        }

        private void buttonRemoveCondition_Click(object sender, EventArgs e)
        {
            Parent?.Controls.Remove(this);
            // Disposing releases the components container, the tooltips and the child controls of
            // this row.
            this.Dispose();
        }

        /// <summary>
        /// The two tooltips are not in the components container, so they are disposed here
        /// explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _toolTip.Dispose();
                _buttonToolTip.Dispose();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The boxes sit from left to right at x = 2, 143, 207 and 271, with the button at 412. Tab
        /// order follows that layout from 1 to 5. AutoSize with GrowAndShrink fits the row to its
        /// children around the 436 × 27 design size.
        /// </summary>
        private void InitializeComponent()
        {
            var appearance1 = new Infragistics.Win.Appearance();
            var resources = new ComponentResourceManager(typeof(VariantRecordControl));
            txtUpperNodeType = new TextBox();
            buttonRemoveCondition = new UltraButton();
            txtUpperNodeNamePattern = new TextBox();
            txtLowerNodeNodeType = new TextBox();
            txtLowerNodeNamePattern = new TextBox();
            this.SuspendLayout();
            // 
            // txtUpperNodeType
            // 
            txtUpperNodeType.Font = new Font("Microsoft Sans Serif", 9F);
            txtUpperNodeType.Location = new Point(143, 3);
            txtUpperNodeType.Name = "txtUpperNodeType";
            txtUpperNodeType.Size = new Size(58, 21);
            txtUpperNodeType.TabIndex = 2;
            // 
            // buttonRemoveCondition
            // 
            buttonRemoveCondition.AcceptsFocus = false;
            appearance1.Image = resources.GetObject("appearance1.Image");
            appearance1.ImageHAlign = HAlign.Center;
            buttonRemoveCondition.Appearance = appearance1;
            buttonRemoveCondition.Location = new Point(412, 0);
            buttonRemoveCondition.Margin = new Padding(3, 3, 0, 3);
            buttonRemoveCondition.Name = "buttonRemoveCondition";
            buttonRemoveCondition.Size = new Size(24, 24);
            buttonRemoveCondition.TabIndex = 5;
            buttonRemoveCondition.Click += buttonRemoveCondition_Click;
            // 
            // txtUpperNodeNamePattern
            // 
            txtUpperNodeNamePattern.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtUpperNodeNamePattern.Location = new Point(271, 3);
            txtUpperNodeNamePattern.Name = "txtUpperNodeNamePattern";
            txtUpperNodeNamePattern.Size = new Size(135, 21);
            txtUpperNodeNamePattern.TabIndex = 4;
            // 
            // txtLowerNodeNodeType
            // 
            txtLowerNodeNodeType.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtLowerNodeNodeType.Location = new Point(207, 3);
            txtLowerNodeNodeType.Name = "txtLowerNodeNodeType";
            txtLowerNodeNodeType.Size = new Size(58, 21);
            txtLowerNodeNodeType.TabIndex = 3;
            // 
            // txtLowerNodeNamePattern
            // 
            txtLowerNodeNamePattern.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtLowerNodeNamePattern.Location = new Point(2, 3);
            txtLowerNodeNamePattern.Margin = new Padding(0, 3, 3, 3);
            txtLowerNodeNamePattern.Name = "txtLowerNodeNamePattern";
            txtLowerNodeNamePattern.Size = new Size(135, 21);
            txtLowerNodeNamePattern.TabIndex = 1;
            // 
            // VariantRecordControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(txtUpperNodeType);
            this.Controls.Add(buttonRemoveCondition);
            this.Controls.Add(txtUpperNodeNamePattern);
            this.Controls.Add(txtLowerNodeNodeType);
            this.Controls.Add(txtLowerNodeNamePattern);
            this.Margin = new Padding(0);
            this.Name = "VariantRecordControl";
            this.Size = new Size(436, 27);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
