/*
 * Shows a dialog that lists quantity features as checkboxes and keeps the ids of the checked ones
 * in FeatureIds, seeded from the last-used ids that still exist. The feature list is pulled
 * through the supplied function at construction and again on each OK click, so the selection is
 * always checked against fresh quantities. OK closes the form only when every selected id maps to
 * a feature with quantity above zero. Otherwise the panel is rebuilt from the fresh list, where
 * zero-quantity features show in red with their aliases.
 */
using TORLATIX.Net.Licensing.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Net.Utils;

namespace TORLATIX.Net.UI
{
    public class FeaturesSelectionForm : Form
    {
        private const string GuiName = "TORLATIX.Net.UI.FeaturesSelectionForm";
        /// <summary>
        /// Called once in the constructor and again on every OK click, so each validation sees
        /// current quantities.
        /// </summary>
        private readonly Func<IReadOnlyList<QuantityFeature>> _getFeaturesFn;
        private List<int> _featureIds;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected Button buttonOK;
        private Label labelTitle;
        private FlowLayoutPanel flowLayoutPanel1;

        public FeaturesSelectionForm(Func<IReadOnlyList<QuantityFeature>> getFeaturesFn, IReadOnlyList<int> lastUsedFeatures)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                _getFeaturesFn = getFeaturesFn;
                LoadGUI();

                var allFeatures = _getFeaturesFn();

                // Null last-used input counts as empty, ids absent from the current list are
                // dropped, and duplicates are removed: last-used [4, 9, 4] with features 4 and 7
                // gives [4]. The result is a new mutable list, which the checkbox handler edits in
                // place.
                FeatureIds = (lastUsedFeatures ?? new int[] { }).Where(x => allFeatures.Any(y => y.Id == x)).Distinct().ToList();

                // Runs after FeatureIds is set because each checkbox takes its initial Checked
                // state from it.
                CreateCheckBoxes(allFeatures);
            }
        }

        public List<int> FeatureIds { get => _featureIds; private set => _featureIds = value; }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            IReadOnlyList<QuantityFeature> allFeatures = _getFeaturesFn();
            // An empty selection passes, since All over no ids is true.
            if (IsAllFeaturesAreValid(allFeatures))
            {
                Close();
            }
            else
            {
                // FeatureIds is left as is, so the selected ids stay checked on the rebuilt boxes
                // and the user has to uncheck the invalid ones.
                CreateCheckBoxes(allFeatures);
            }
        }

        private void OnCheckboxChanged(object sender, EventArgs e)
        {
            FeatureCheckBox checkbox = sender as FeatureCheckBox;
            // Fires only on a change of state, and initial states are set before the handler is
            // attached, so each add follows a real check and each remove a real uncheck.
            if (checkbox.Checked)
            {
                FeatureIds.Add(checkbox.FeatureId);
            }
            else
            {
                FeatureIds.Remove(checkbox.FeatureId);
            }
        }

        private void LoadGUI()
        {
            Text = NetTranslation.Txt(GuiName, "Title.Window", "Select Features");
            labelTitle.Text = NetTranslation.Txt(GuiName, "Label.Title", "Select Features:");
        }

        private void CreateCheckBoxes(IReadOnlyList<QuantityFeature> allAvailableFeatures)
        {
            flowLayoutPanel1.Controls.Cast<Control>().Where(x => x is CheckBox).ForEach(RemoveOnCheckEvent); //Do not trigger "OnCheckboxChanged" while clearing
            var oldControls = flowLayoutPanel1.Controls.Cast<Control>().ToList();
            // Clear only detaches the controls; they are disposed in the loop below.
            flowLayoutPanel1.Controls.Clear();
            foreach (var oldControl in oldControls)
            {
                // Alias labels get their own Font in CreateAliasesLabel, so it is read before the
                // label is disposed and then disposed as well; checkbox fonts are not created here
                // and are left alone.
                Font oldFont = oldControl is Label ? oldControl.Font : null;
                oldControl.Dispose();
                if (oldFont != null)
                {
                    oldFont.Dispose();
                }
            }
            // Features with stock come first, then ties are ordered by name: quantities A=0, B=3,
            // C=3 give B, C, A, with A followed by its alias label.
            foreach (var feature in allAvailableFeatures.ToList().OrderByDescending(x => x.Quantity).ThenBy(x => x.Name))
            {
                CreateCheckboxForFeature(feature);
                // Only a quantity of exactly zero gets an alias line; a negative quantity is drawn
                // red like zero but without aliases.
                if (feature.Quantity == 0)
                {
                    CreateAliasesLabel(feature.Aliases);
                }
            }
        }

        private void CreateCheckboxForFeature(QuantityFeature feature)
        {
            var checkbox = new FeatureCheckBox
            {
                FeatureId = feature.Id,
                Text = feature.Name,
                ForeColor = feature.Quantity > 0 ? Color.Black : Color.Red,
                Checked = FeatureIds.Contains(feature.Id),
                AutoSize = true,
            };
            // Attached after Checked is set in the initializer, so the initial state does not add
            // the id to FeatureIds a second time.
            checkbox.CheckedChanged += OnCheckboxChanged;

            flowLayoutPanel1.Controls.Add(checkbox);
        }

        private void CreateAliasesLabel(string[] aliases)
        {
            string aliasText = NetTranslation.Txt(GuiName, "Message.Aliases", "Aliases: ");
            // Shows at most five aliases and appends ", ..." when there are more, so seven aliases
            // give "Aliases: a, b, c, d, e, ...". The 6.75 pt Font is disposed by CreateCheckBoxes
            // when the panel is rebuilt.
            var label = new Label
            {
                Text = aliasText + string.Join(", ", aliases.Take(5)) + (aliases.Length > 5 ? ", ..." : ""),
                Margin = new Padding(0),
                Font = new Font(DefaultFont.FontFamily, 6.75F),
                AutoSize = true,
            };

            flowLayoutPanel1.Controls.Add(label);
        }

        private bool IsAllFeaturesAreValid(IReadOnlyList<QuantityFeature> allFeatures)
        {
            // True only if every selected id exists in the fresh list with quantity above zero; an
            // id missing from the list fails as well.
            return FeatureIds.All(x => allFeatures.Any(y => y.Id == x && y.Quantity > 0));
        }

        /// <summary>
        /// Carries the feature id so OnCheckboxChanged can map a box back to its feature.
        /// </summary>
        private class FeatureCheckBox : CheckBox
        {
            private int _featureId;

            public int FeatureId { get => _featureId; set => _featureId = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeaturesSelectionForm));
            labelTitle = new Label();
            flowLayoutPanel1 = new FlowLayoutPanel();
            buttonOK = new Button();
            SuspendLayout();
            // 
            // labelTitle
            // 
            labelTitle.AutoSize = true;
            labelTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            labelTitle.Location = new System.Drawing.Point(7, 6);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new System.Drawing.Size(133, 24);
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Select Features:";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoScroll = true;
            flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel1.Location = new System.Drawing.Point(12, 37);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(225, 190);
            flowLayoutPanel1.TabIndex = 4;
            flowLayoutPanel1.WrapContents = false;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Right;
            buttonOK.Image = (System.Drawing.Image)resources.GetObject("buttonOK.Image");
            buttonOK.Location = new System.Drawing.Point(137, 233);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(100, 44);
            buttonOK.TabIndex = 3;
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += ButtonOK_Click;
            // 
            // FeaturesSelectionForm
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(249, 287);
            ControlBox = false;
            Controls.Add(flowLayoutPanel1);
            Controls.Add(labelTitle);
            Controls.Add(buttonOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FeaturesSelectionForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Features";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// CreateCheckBoxes applies this only to CheckBox controls, so the cast does not yield null
        /// there.
        /// </summary>
        private void RemoveOnCheckEvent(Control item)
        {
            (item as CheckBox).CheckedChanged -= OnCheckboxChanged;
        }

        #endregion


    }

}
