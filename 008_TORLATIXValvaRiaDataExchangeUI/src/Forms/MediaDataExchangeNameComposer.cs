/*
 * Shows a modal dialog that hosts a media naming composer control for naming imported media.
 * Construction builds the controls first and then the localized texts. Each ShowDialog call gives
 * the composer the application's system database and runs its preset steps in a fixed order before
 * the form appears. Laden and Speichern load or save a composition, and OK closes the dialog.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;

using TORLATIX.Data.UI;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public class MediaDataExchangeNameComposer : BaseDialog
    {
        #region BaseDialog members

        /// <summary>
        /// Created in InitializeComponent, so it is null until that call. ShowDialog and the button
        /// handlers use it without a null check.
        /// </summary>
        MediaNameComposer namingComposer;
        private System.ComponentModel.IContainer components;

        public MediaDataExchangeNameComposer()
            :base()
        {
            this.components = null;
            this.InitializeComponent();
            this.InitializeResources();
            this.Text = Translation.Txt("Import", "Name-Gestaltung", "Namen der importierten Medien");
        }
        /// <summary>
        /// Unlike the parameterless constructor, this one does not overwrite Text after
        /// initialization.
        /// </summary>
        public MediaDataExchangeNameComposer(string title) :
            base(title)
        {
            this.components = null;
            this.InitializeComponent();
            this.InitializeResources();
        }

        private void InitializeResources()
        {
            this.SuspendLayout();

            this.TopTitle = Translation.Txt("Import", "", "Namen der importierten Medien festlegen");
            this.TopRemarks = Translation.Txt("Import", "", "");
            this.TopLogo = ImageResources.DialogIcon48x48("Text_Sign_32.gif");
            this.ButtonOKText = Translation.Txt("Import", "Übernehmen", "");
            this.bottomPanel.OKButton.Enabled = true;

            // This runs after InitializeComponent, which set ButtonCancelVisible to true, so this
            // line is what leaves the cancel button hidden. Swapping the two calls in the
            // constructors would change that.
            this.bottomPanel.CancelButton.Visible = false;
            this.ResumeLayout(false);
        }        
        #endregion

        #region BaseDialog override methods
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            this.m_config = config;
            // Assigned on every show, replacing the null that InitializeComponent set, and before
            // the three preset calls run.
            namingComposer.SystemDatabase = Common.Application.Environment.SystemDatabase;
            namingComposer.BeforePreset(this.Title);
            namingComposer.Preset("Datenaustausch/Import/Namenskomposition");
            namingComposer.AfterPreset(presetMode, config);

            return base.ShowDialog();
        }

        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            namingComposer.LoadComposition(true);
            Cursor.Current = Cursors.Default;
        }

        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            namingComposer.SaveComposition();
            Cursor.Current = Cursors.Default;
        }

        protected override void bottomPanel_ButtonOK_Click(object sender, System.EventArgs e)
        {
            // Assigning DialogResult on a form shown modally closes it and makes ShowDialog return
            // OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected override void bottomPanel_ButtonCancel_Click(object sender, System.EventArgs e)
        {

        }        
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.namingComposer = new TORLATIX.ValvaRia.UI.MediaNameComposer();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(780, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.namingComposer);
            this.midPanel.Size = new System.Drawing.Size(780, 390);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 470);
            this.bottomPanel.Size = new System.Drawing.Size(780, 80);
            // 
            // namingComposer
            // 
            this.namingComposer.AdvancedList_SelectedIndexChanged = null;
            this.namingComposer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.namingComposer.Location = new System.Drawing.Point(0, 0);
            this.namingComposer.Margin = new System.Windows.Forms.Padding(0);
            this.namingComposer.Name = "namingComposer";
            this.namingComposer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.namingComposer.Size = new System.Drawing.Size(780, 390);
            this.namingComposer.SystemDatabase = null;
            this.namingComposer.TabIndex = 0;
            // 
            // MediaDataExchangeNameComposer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.Button1Text = "Laden";
            this.Button1Visible = true;
            this.Button2Text = "Speichern";
            this.Button2Visible = true;
            this.ButtonCancelVisible = true;
            this.ButtonHelpVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(780, 550);
            this.MidPanelVisible = true;
            this.Name = "MediaDataExchangeNameComposer";
            this.Text = "MediaDataExchangeNameComposer";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
