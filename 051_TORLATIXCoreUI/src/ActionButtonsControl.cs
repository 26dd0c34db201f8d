using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Control which provides buttons placement services
    /// </summary>
    public partial class ActionButtonsControl : UserControl
    {
        /// <summary>
        /// Required designer variable
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Panel holding the left aligned actions
        /// </summary>
        private FlowLayoutPanel leftButtonsPanel;

        /// <summary>
        /// Panel holding the right aligned actions
        /// </summary>
        private FlowLayoutPanel rightButtonsPanel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The buttons, pictures, context menu and tooltip are created in the other part of
            // this class and are not added to the designer container; the context menu and the
            // tooltip are released here with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                _contextMenu.Dispose();
                _toolTip.Dispose();
            }

            // The base call runs on both the disposing and the finalizer path, which is what the
            // UserControl dispose pattern expects.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component inside the UserControl
        /// </summary>
        private void InitializeComponent()
        {
            leftButtonsPanel = new FlowLayoutPanel();
            rightButtonsPanel = new FlowLayoutPanel();
            SuspendLayout();

            // 
            // leftButtonsPanel
            // 
            leftButtonsPanel.AutoSize = true;
            leftButtonsPanel.BackColor = System.Drawing.SystemColors.Control;
            leftButtonsPanel.Dock = DockStyle.Left;
            leftButtonsPanel.Location = new System.Drawing.Point(0, 0);
            leftButtonsPanel.Margin = new Padding(0);
            leftButtonsPanel.Name = "leftButtonsPanel";
            leftButtonsPanel.Padding = new Padding(2, 0, 0, 0);
            leftButtonsPanel.Size = new System.Drawing.Size(2, 26);
            leftButtonsPanel.TabIndex = 0;
            leftButtonsPanel.WrapContents = false;
            // 
            // rightButtonsPanel
            // 
            rightButtonsPanel.AutoSize = true;
            rightButtonsPanel.BackColor = System.Drawing.SystemColors.Control;
            rightButtonsPanel.Dock = DockStyle.Right;
            rightButtonsPanel.FlowDirection = FlowDirection.RightToLeft;
            rightButtonsPanel.Location = new System.Drawing.Point(58, 0);
            rightButtonsPanel.Margin = new Padding(0);
            rightButtonsPanel.Name = "rightButtonsPanel";
            rightButtonsPanel.Padding = new Padding(0, 0, 2, 0);
            rightButtonsPanel.Size = new System.Drawing.Size(2, 26);
            rightButtonsPanel.TabIndex = 1;
            rightButtonsPanel.WrapContents = false;
            // 
            // ActionButtonsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(rightButtonsPanel);
            Controls.Add(leftButtonsPanel);
            MaximumSize = new System.Drawing.Size(0, 26);
            MinimumSize = new System.Drawing.Size(60, 26);
            Name = "ActionButtonsControl";
            Size = new System.Drawing.Size(60, 26);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
