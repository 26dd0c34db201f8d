/*
 * A single row of the rehab query builder, made up of a button that toggles between ADD and REMOVE
 * and a combo box of fields. Whenever the field or the button changes, the row builds a
 * RehabQueryActivity from its own index (kept in Tag), the operator held in the button's Tag, the
 * selected field and QueryPartType, and passes it to OnQueryChanged. ResetFieldComboBoxItems must
 * fill the list before LoadActivity can restore a field. FindWord and FindControlByTextAndSendChar
 * let a parent route typed text to the row.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems
{
    public class RehabActivity : UserControl, IKeyReceiverControl
    {
        public QueryComponentType QueryPartType { get; set; }

        /// <summary>
        /// A public delegate field; when it is null, changes are not reported anywhere.
        /// </summary>
        public Action<QueryArgs<IRehabQueryComponent>> OnQueryChanged;

        private System.ComponentModel.IContainer components;
        private Panel panel;
        private ComboBox comboBox1;
        private Button addRemoveBtn;

        public RehabActivity()
        {
            InitializeComponent();
            HandleDestroyed += QueryCondition_OnHandleDestroyed;
            addRemoveBtn.Tag = ERehabActivity.ADD;
        }

        /// <summary>
        /// The owner must store a boxed int in Tag before any change is reported; otherwise the
        /// cast throws.
        /// </summary>
        internal int GetMyIndex()
        {
            return (int)Tag;
        }

        /// <summary>
        /// Adds columns/table names to the field combo box
        /// </summary>
        public void ResetFieldComboBoxItems(QueryActivityField[] items)
        {
            comboBox1.Items.Clear();
            comboBox1.ValueMember = "Text1";
            comboBox1.DisplayMember = "Text1";
            comboBox1.Items.AddRange(items);
            // Subscribing here rather than in the constructor means a second call would add a
            // second handler, so any earlier one is removed first.
            comboBox1.SelectedIndexChanged -= comboBox1_SelectedIndexChanged;
            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            // Because the handler is attached first, this assignment fires it at once, so the
            // listener receives the first field. An empty array makes this line throw
            // ArgumentOutOfRangeException.
            comboBox1.SelectedIndex = 0;
        }

        void QueryCondition_OnHandleDestroyed(object sender, EventArgs e)
        {
            // The handle is also destroyed and rebuilt while it is being recreated, and the
            // handlers must survive that. Only a final destroy detaches them.
            if (RecreatingHandle)
            {
                return;
            }
            HandleDestroyed -= QueryCondition_OnHandleDestroyed;
            comboBox1.SelectedIndexChanged -= comboBox1_SelectedIndexChanged;
        }

        void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnQueryChanged?.Invoke(new QueryArgs<IRehabQueryComponent>(GetQueryActivity()));
        }

        RehabQueryActivity GetQueryActivity()
        {
            var iField = comboBox1.SelectedItem as QueryActivityField;
            var iIndex = GetMyIndex();
            // The constructor puts an ERehabActivity into the button's Tag, so this always yields
            // a value.
            var iRehab = (addRemoveBtn.Tag as ERehabActivity?);

            return new RehabQueryActivity(iIndex, iRehab, iField, QueryPartType);
        }
        
        void addRemoveCheck_Click(object sender, EventArgs e)
        {
            // The state is read from the button text, and Tag is kept in step so that
            // GetQueryActivity sees the same operator.
            if (addRemoveBtn.Text == "ADD")
            {
                addRemoveBtn.Text = "REMOVE";
                addRemoveBtn.Tag = ERehabActivity.REMOVE;
            }
            else
            {
                addRemoveBtn.Text = "ADD";
                addRemoveBtn.Tag = ERehabActivity.ADD;
            }
            OnQueryChanged?.Invoke(new QueryArgs<IRehabQueryComponent>(GetQueryActivity()));

        }

        internal void LoadActivity(RehabQueryActivity activity)
        {
            // Restoring the operator reports a change at once. Selecting the field reports again
            // only if the index actually changes, and nothing is selected when no item's Text1
            // matches.
            if ( activity.ActivityOperator.HasValue)
            {
                addRemoveBtn.Text = activity.ActivityOperator.Value== ERehabActivity.REMOVE ? "REMOVE" : "ADD";
                addRemoveBtn.Tag = activity.ActivityOperator.Value;
                OnQueryChanged?.Invoke(new QueryArgs<IRehabQueryComponent>(GetQueryActivity()));
            }

            for (int i=0; i < comboBox1.Items.Count; i++)
            {
                var itemObject = comboBox1.Items[i] as QueryActivityField;
                if ( itemObject != null && itemObject.Text1 == activity.FieldValue )
                {
                    comboBox1.SelectedIndex = i;

                    break;
                }
            }
        }

        public void FindControlByTextAndSendChar( string text, char c)
        {
            // Text found on the button toggles it, and the character is not sent. Text found in
            // the combo box moves focus there first, so the character is typed into it. Otherwise
            // the character goes to whichever control already has focus.
            if ( addRemoveBtn.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) > -1)
            {
                addRemoveCheck_Click(addRemoveBtn,new EventArgs());
                return;
            } else if ( comboBox1.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) > -1)
            {
                comboBox1.Focus();
            }
            SendKeys.Send(c.ToString());
        }

        /// <summary>
        /// Null or empty words never match; the search is case-insensitive over the button text and
        /// the combo box text.
        /// </summary>
        public bool FindWord(string wordToCheck) =>
            !string.IsNullOrEmpty(wordToCheck)
            && (addRemoveBtn.Text.IndexOf(wordToCheck, StringComparison.OrdinalIgnoreCase) > -1
            || comboBox1.Text.IndexOf(wordToCheck, StringComparison.OrdinalIgnoreCase) > -1);

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel = new Panel();
            addRemoveBtn = new Button();
            comboBox1 = new ComboBox();
            panel.SuspendLayout();
            SuspendLayout();
            // 
            // panel
            // 
            panel.AutoSize = true;
            panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel.BackColor = System.Drawing.SystemColors.Control;
            panel.Controls.Add(addRemoveBtn);
            panel.Controls.Add(comboBox1);
            panel.Dock = DockStyle.Fill;
            panel.Location = new System.Drawing.Point(0, 0);
            panel.Margin = new Padding(0);
            panel.Name = "panel";
            panel.Size = new System.Drawing.Size(667, 29);
            panel.TabIndex = 0;
            // 
            // addRemoveBtn
            // 
            addRemoveBtn.AutoSize = true;
            addRemoveBtn.Location = new System.Drawing.Point(3, 3);
            addRemoveBtn.Name = "addRemoveBtn";
            addRemoveBtn.Size = new System.Drawing.Size(80, 23);
            addRemoveBtn.TabIndex = 1;
            addRemoveBtn.Text = "ADD";
            addRemoveBtn.Click += addRemoveCheck_Click;
            // 
            // comboBox1
            // 
            comboBox1.FormattingEnabled = true;
            comboBox1.AutoCompleteMode = AutoCompleteMode.Suggest;
            comboBox1.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBox1.Location = new System.Drawing.Point(95, 4);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(569, 21);
            comboBox1.TabIndex = 2;
            // 
            // RehabActivity
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(panel);
            Name = "RehabActivity";
            Size = new System.Drawing.Size(667, 29);
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
