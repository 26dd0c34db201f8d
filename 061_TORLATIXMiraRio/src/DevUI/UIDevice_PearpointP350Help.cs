/*
 * Shows a dialog that lists keyboard shortcuts and their crawler, camera and lens actions in a
 * two-column, read-only grid. The constructor first builds the grid and its columns, then adds one
 * row for each shortcut and action pair.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.MiraRio.DevUI
{
    public class UIDevice_PearpointP350Help : Form
    {
        private IContainer components;
        private DataGridView dataGridViewKeyboardControls;
        private DataGridViewTextBoxColumn KeyCommand;
        private DataGridViewTextBoxColumn Action;

        public UIDevice_PearpointP350Help()
        {
            // InitializeComponent must run first, because it creates the grid and its columns;
            // before it runs the grid field is null and SetupDataGrid would fail.
            this.InitializeComponent();
            this.SetupDataGrid();
        }

        private void SetupDataGrid()
        {
            // Each pair fills KeyCommand, then Action, by position. Rows appear in array order,
            // grouped by modifier key.
            string[][] CONTROLS = new string[][]
            {
                new string[] { "Shift + Navigation Arrow Up", "Crawler Forward or Increase Speed" },
                new string[] { "Shift + Navigation Arrow Down", "Crawler Reverse or Decrease Speed" },
                new string[] { "Shift + Navigation Arrow Left", "Crawler Left" },
                new string[] { "Shift + Navigation Arrow Right", "Crawler Right" },
                new string[] { "Shift + Spacebar", "Crawler Stop" },

                new string[] { "CTRL + Navigation Arrow Up", "Rotate Counter Clockwise" },
                new string[] { "CTRL + Navigation Arrow Down", "Rotate Clockwise" },
                new string[] { "CTRL + Navigation Arrow Left", "Pan Left" },
                new string[] { "CTRL + Navigation Arrow Right", "Pan Right" },
                new string[] { "CTRL + Spacebar", "Center" },
                new string[] { "CTRL + J", "Scan Joint" },

                new string[] { "Alt + Navigation Arrow Up", "Iris Open" },
                new string[] { "Alt + Navigation Arrow Down", "Iris Close" },
                new string[] { "Alt + Navigation Arrow Left", "Focus Out" },
                new string[] { "Alt + Navigation Arrow Right", "Focus In" },
                new string[] { "Alt + Spacebar", "Iris Auto" },
                new string[] { "Alt + K", "Zoom In" },
                new string[] { "Alt + L", "Zoom Out" },
                new string[] { "Alt + M", "Reset Zoom" },
            };

            for (int i = 0; i < CONTROLS.Length; i++)
            {
                this.dataGridViewKeyboardControls.Rows.Add(CONTROLS[i]);
            }
        }

        /// <summary>
        /// Disposes the designer container only when disposing is true, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid and both columns are read-only, and adding or deleting rows is disabled, so
        /// users can only view the table.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewKeyboardControls = new DataGridView();
            this.KeyCommand = new DataGridViewTextBoxColumn();
            this.Action = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.dataGridViewKeyboardControls).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewKeyboardControls
            // 
            this.dataGridViewKeyboardControls.AllowUserToAddRows = false;
            this.dataGridViewKeyboardControls.AllowUserToDeleteRows = false;
            this.dataGridViewKeyboardControls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridViewKeyboardControls.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewKeyboardControls.Columns.AddRange(new DataGridViewColumn[] { this.KeyCommand, this.Action });
            this.dataGridViewKeyboardControls.Location = new Point(12, 12);
            this.dataGridViewKeyboardControls.Name = "dataGridViewKeyboardControls";
            this.dataGridViewKeyboardControls.ReadOnly = true;
            this.dataGridViewKeyboardControls.Size = new Size(504, 442);
            this.dataGridViewKeyboardControls.TabIndex = 5;
            // 
            // KeyCommand
            // 
            this.KeyCommand.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.KeyCommand.HeaderText = "KeyCommand";
            this.KeyCommand.Name = "KeyCommand";
            this.KeyCommand.ReadOnly = true;
            // 
            // Action
            // 
            this.Action.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Action.HeaderText = "Action";
            this.Action.Name = "Action";
            this.Action.ReadOnly = true;
            // 
            // UIDevice_PearpointP350Help
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(528, 466);
            this.Controls.Add(this.dataGridViewKeyboardControls);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UIDevice_PearpointP350Help";
            this.ShowInTaskbar = false;
            this.Text = "Help";
            ((ISupportInitialize)this.dataGridViewKeyboardControls).EndInit();
            this.ResumeLayout(false);
        }
    }
}
