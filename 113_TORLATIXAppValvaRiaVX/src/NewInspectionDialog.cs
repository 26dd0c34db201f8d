/*
 * Presents a modal choice for deriving a new inspection from an existing section/lateral or node
 * inspection. The constructor loads the source inspection and its parent by id, then Initialize
 * builds the controls, applies translated captions and shows the cleaning options only when the
 * licence enables that feature. Clicking OK maps the checked radio button to an
 * InspectionDirection and a cleaning flag. It then attaches the stored entities to a fresh
 * context, creates and auto-names the new inspection, saves, and broadcasts two messages. Callers
 * read CreatedInspection or IsCombineInspectionsSelected once the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.Interfaces;

using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.LOGIC.InspectionOperations;

using TORLATIX.Core.UI;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using TORLATIX.ValvaRia.UI.Wizards.AutoProcessing;

namespace TORLATIX.App.ValvaRia.VX
{
    public class NewInspectionDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.NewInspectionDialog";
        private const string NO_LENGTH = "-.--";

        /// <summary>
        /// Chosen once in the constructor; it decides which table is queried, which captions are
        /// shown and which direction values OK produces.
        /// </summary>
        private TORLATIX.ValvaRia.Data.Interfaces.ObjectType _inspectionType;

        /// <summary>
        /// Loaded in one ExecuteAction context and attached to another in cmdOk_Click.
        /// </summary>
        private EntityObject _sourceParent;
        private EntityObject _sourceInspection;

        private string _withFlowText;
        private string _againstFlowText;

        private System.ComponentModel.IContainer components;
        private ButtonCancel cmdCancel;
        private ButtonOK cmdOk;
        private RadioButton optNewBlankInspection;
        private RadioButton optNewDownstreamInspection;
        private RadioButton optNewUpstreamInspection;
        private RadioButton optCombineInspections;
        private FlowLayoutPanel flowLayoutPanel1;
        private RadioButton optNewBlankCleaningInspection;
        private RadioButton optNewDownstreamCleaningInspection;
        private RadioButton optNewUpstreamCleaningInspection;

        /// <summary>
        /// Stays null when Cancel or the combine option is chosen; set only by a completed OK
        /// action.
        /// </summary>
        public EntityObject CreatedInspection { get; private set; }

        public bool IsNewBlankInspection
        {
            get { return optNewBlankInspection.Checked; }
        }

        /// <summary>
        /// inspectionId must name a SECINSP or NODINSP row whose INS_Deleted is null, because the
        /// result is cast and its parent is read immediately.
        /// </summary>
        public NewInspectionDialog(Guid inspectionId, Guid parentId, TORLATIX.ValvaRia.Data.Interfaces.ObjectType type)
        {
            _inspectionType = type;

            WCProject.CurrentProject.UserDatabase.ExecuteAction((context) =>
            {
                if (type == TORLATIX.ValvaRia.Data.Interfaces.ObjectType.SectionOrLateral)
                {
                    _sourceInspection = context.SECINSP.FirstOrDefault(secinsp => secinsp.INS_Deleted == null && secinsp.INS_PK == inspectionId);
                    // The parent comes from the inspection's own navigation property, read inside
                    // the action while the context is open.
                    _sourceParent = ((SECINSP)_sourceInspection).SECTION;
                }
                else
                {
                    _sourceInspection = context.NODINSP.FirstOrDefault(nodinsp => nodinsp.INS_Deleted == null && nodinsp.INS_PK == inspectionId);
                    _sourceParent = ((NODINSP)_sourceInspection).NODE;
                }
            });

            // Runs after _inspectionType is set, because InitializeLanguage picks its captions
            // from it.
            Initialize();
        }

        /// <summary>
        /// Initialize always hides this option, so this only has effect when called after
        /// construction.
        /// </summary>
        public void SetCombineInspectionsOptionVisibility(bool visible)
        {
            this.optCombineInspections.Visible = visible;
        }

        private void Initialize()
        {
            InitializeComponent();

            // Skips translation and licence checks when the form is hosted by the designer.
            if (!this.DesignMode)
            {
                this.InitializeLanguage();

                // Starting on the blank option guarantees one choice is checked, so the mapping in
                // cmdOk_Click always has a defined result.
                optNewBlankInspection.Checked = true;

                optCombineInspections.Visible = false;

                // All three cleaning options share one licence check, e.g. a licence without
                // CleaningJobs hides the three cleaning rows and leaves four choices.
                bool cleaningEnabled = (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature((int)Modules.CleaningJobs).Value == LicResult.Enabled);
                optNewBlankCleaningInspection.Visible = cleaningEnabled;
                optNewDownstreamCleaningInspection.Visible = cleaningEnabled;
                optNewUpstreamCleaningInspection.Visible = cleaningEnabled;
            }
        }

        private void InitializeLanguage()
        
        {
            this.Text = Translation.Txt(NewInspectionDialog.CLASS_NAME, "Caption", "Create new inspection");

            // The OK and Cancel buttons show only their images.
            this.cmdCancel.Text = string.Empty;
            cmdOk.Text = string.Empty;
            optNewBlankInspection.Text = Translation.Txt(NewInspectionDialog.CLASS_NAME, "optNew", "Create new (blank) inspection");
            optNewBlankCleaningInspection.Text = Translation.Txt(NewInspectionDialog.CLASS_NAME, "optNewCleaning", "Create new (blank) cleaning inspection");

            // Sections describe direction by flow, nodes by top and bottom; nodes get no combine
            // caption, so that option keeps its designer text.
            if (_inspectionType == TORLATIX.ValvaRia.Data.Interfaces.ObjectType.SectionOrLateral)
            {
                optNewDownstreamInspection.Text = Translation.Txt(NewInspectionDialog.CLASS_NAME, "optNewDownstreamInspection", "Create new downstream inspection");
                optNewUpstreamInspection.Text = Translation.Txt(NewInspectionDialog.CLASS_NAME, "optNewUpstreamInspection", "Create new upstream inspection");

                optNewDownstreamCleaningInspection.Text = Translation.Txt(NewInspectionDialog.CLASS_NAME, "optNewDownstreamCleaningInspection", "Create new downstream cleaning inspection");
                optNewUpstreamCleaningInspection.Text = Translation.Txt(NewInspectionDialog.CLASS_NAME, "optNewUpstreamCleaningInspection", "Create new upstream cleaning inspection");

                optCombineInspections.Text = Translation.Txt(NewInspectionDialog.CLASS_NAME, "optCombineInspections", "Combine inspections");
            }
            else
            {
                optNewDownstreamInspection.Text = Translation.Txt(NewInspectionDialog.CLASS_NAME, "optNewTopToBottomInspection", "Create new inspection from the top");
                optNewUpstreamInspection.Text = Translation.Txt(NewInspectionDialog.CLASS_NAME, "optNewBottomToTopInspection", "Create new inspection from the bottom");

                optNewDownstreamCleaningInspection.Text = Translation.Txt(NewInspectionDialog.CLASS_NAME, "optNewTopToBottomCleaningInspection", "Create new cleaning inspection from the top");
                optNewUpstreamCleaningInspection.Text = Translation.Txt(NewInspectionDialog.CLASS_NAME, "optNewBottomToTopCleaningInspection", "Create new cleaning inspection from the bottom");
            }

            _withFlowText = Translation.Txt(NewInspectionDialog.CLASS_NAME, "CombineInspWithFlow", "With flow");
            _againstFlowText = Translation.Txt(NewInspectionDialog.CLASS_NAME, "CombineInspAgainstFlow", "Against flow");
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // cmdOk carries DialogResult.OK, so the form closes after this handler whether or not
            // anything is created.
            this.Enabled = false;

            if (this.optCombineInspections.Checked)
            {
                // Combining is left to the caller, which checks IsCombineInspectionsSelected;
                // nothing is created or saved here.
                return;
            }

            WCProject.CurrentProject.UserDatabase.ExecuteAction((context) =>
            {
                InspectionDirection mode;

                if (_inspectionType == TORLATIX.ValvaRia.Data.Interfaces.ObjectType.SectionOrLateral)
                {
                    // Plain and cleaning options map to the same direction, e.g. downstream
                    // cleaning checked gives Downstream here and cleaning true below; any option
                    // not blank or downstream falls through to Upstream.
                    mode =  (optNewBlankInspection.Checked || optNewBlankCleaningInspection.Checked )?
                        InspectionDirection.Blank : 
                        (optNewDownstreamInspection.Checked || optNewDownstreamCleaningInspection.Checked) ? 
                        InspectionDirection.Downstream : InspectionDirection.Upstream;
                }
                else
                {
                    mode =  (optNewBlankInspection.Checked || optNewBlankCleaningInspection.Checked ) ?
                        InspectionDirection.Blank :
                        (optNewDownstreamInspection.Checked || optNewDownstreamCleaningInspection.Checked) ?
                        InspectionDirection.TopToBottom : InspectionDirection.BottomToTop;
                }

                bool cleaning = optNewBlankCleaningInspection.Checked || optNewDownstreamCleaningInspection.Checked || optNewUpstreamCleaningInspection.Checked;

                // The entities were loaded by the constructor's context, so they are attached to
                // this one before the creator and auto-naming use them.
                context.Attach(_sourceParent);
                context.Attach(_sourceInspection);
                this.CreatedInspection = WCProject.CurrentProject.ObjectCreator.NewInspectionFromExisting(_sourceInspection, _sourceParent, false, mode, cleaning);

                // The exact runtime types select the section overload; every other pairing is cast
                // to NODINSP and NODE.
                if (this.CreatedInspection.GetType() == typeof(SECINSP) && _sourceParent.GetType()==typeof(SECTION))
                {
                    AutoNamingService.PerformInspectionAutoNaming((SECINSP)this.CreatedInspection, (SECTION)_sourceParent, (Guid?)this.CreatedInspection.GetValue("INS_Template_REF"));
                }
                else
                {
                    AutoNamingService.PerformInspectionAutoNaming((NODINSP)this.CreatedInspection, (NODE)_sourceParent, (Guid?)this.CreatedInspection.GetValue("INS_Template_REF"));
                }

                // Saving happens before the messages so listeners that reload see the new
                // inspection.
                context.SaveChanges(false);

                Messaging.SpreadMessage(this, Messages.ChildInspectionCreated, this.CreatedInspection);
                // Listeners get the parent so they can refresh its inspection list.
                Messaging.SpreadMessage(this, Messages.InspectionListRefreshRequired, _sourceParent);
            });
        }

        public bool IsCombineInspectionsSelected
        {
            get { return this.optCombineInspections.Checked; }
            // The setter is empty, so the value always reflects the radio button.
            private set { }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: all seven radio buttons share flowLayoutPanel1, which makes them
        /// mutually exclusive, and the buttons' DialogResult values close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewInspectionDialog));
            this.cmdCancel = new ButtonCancel();
            this.cmdOk = new ButtonOK();
            this.optNewBlankInspection = new RadioButton();
            this.optNewDownstreamInspection = new RadioButton();
            this.optNewUpstreamInspection = new RadioButton();
            this.optCombineInspections = new RadioButton();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.optNewBlankCleaningInspection = new RadioButton();
            this.optNewDownstreamCleaningInspection = new RadioButton();
            this.optNewUpstreamCleaningInspection = new RadioButton();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Image = (System.Drawing.Image)resources.GetObject("cmdCancel.Image");
            this.cmdCancel.Location = new System.Drawing.Point(245, 240);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 44);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdOk.DialogResult = DialogResult.OK;
            this.cmdOk.Image = (System.Drawing.Image)resources.GetObject("cmdOk.Image");
            this.cmdOk.Location = new System.Drawing.Point(144, 240);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 44);
            this.cmdOk.TabIndex = 3;
            this.cmdOk.Text = "OK";
            this.cmdOk.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // optNewBlankInspection
            // 
            this.optNewBlankInspection.AutoSize = true;
            this.optNewBlankInspection.Checked = true;
            this.optNewBlankInspection.Location = new System.Drawing.Point(3, 3);
            this.optNewBlankInspection.Name = "optNewBlankInspection";
            this.optNewBlankInspection.Size = new System.Drawing.Size(165, 17);
            this.optNewBlankInspection.TabIndex = 5;
            this.optNewBlankInspection.Text = "Create new (blank) inspection";
            this.optNewBlankInspection.UseVisualStyleBackColor = true;
            // 
            // optNewDownstreamInspection
            // 
            this.optNewDownstreamInspection.AutoSize = true;
            this.optNewDownstreamInspection.Location = new System.Drawing.Point(3, 26);
            this.optNewDownstreamInspection.Name = "optNewDownstreamInspection";
            this.optNewDownstreamInspection.Size = new System.Drawing.Size(190, 17);
            this.optNewDownstreamInspection.TabIndex = 6;
            this.optNewDownstreamInspection.Text = "Create new downstream inspection";
            this.optNewDownstreamInspection.UseVisualStyleBackColor = true;
            // 
            // optNewUpstreamInspection
            // 
            this.optNewUpstreamInspection.AutoSize = true;
            this.optNewUpstreamInspection.Location = new System.Drawing.Point(3, 49);
            this.optNewUpstreamInspection.Name = "optNewUpstreamInspection";
            this.optNewUpstreamInspection.Size = new System.Drawing.Size(176, 17);
            this.optNewUpstreamInspection.TabIndex = 6;
            this.optNewUpstreamInspection.Text = "Create new upstream inspection";
            this.optNewUpstreamInspection.UseVisualStyleBackColor = true;
            // 
            // optCombineInspections
            // 
            this.optCombineInspections.AutoSize = true;
            this.optCombineInspections.Location = new System.Drawing.Point(3, 72);
            this.optCombineInspections.Name = "optCombineInspections";
            this.optCombineInspections.Size = new System.Drawing.Size(122, 17);
            this.optCombineInspections.TabIndex = 6;
            this.optCombineInspections.Text = "Combine inspections";
            this.optCombineInspections.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.optNewBlankInspection);
            this.flowLayoutPanel1.Controls.Add(this.optNewDownstreamInspection);
            this.flowLayoutPanel1.Controls.Add(this.optNewUpstreamInspection);
            this.flowLayoutPanel1.Controls.Add(this.optCombineInspections);
            this.flowLayoutPanel1.Controls.Add(this.optNewBlankCleaningInspection);
            this.flowLayoutPanel1.Controls.Add(this.optNewDownstreamCleaningInspection);
            this.flowLayoutPanel1.Controls.Add(this.optNewUpstreamCleaningInspection);
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(328, 195);
            this.flowLayoutPanel1.TabIndex = 7;
            // 
            // optNewBlankCleaningInspection
            // 
            this.optNewBlankCleaningInspection.AutoSize = true;
            this.optNewBlankCleaningInspection.Location = new System.Drawing.Point(3, 95);
            this.optNewBlankCleaningInspection.Name = "optNewBlankCleaningInspection";
            this.optNewBlankCleaningInspection.Size = new System.Drawing.Size(208, 17);
            this.optNewBlankCleaningInspection.TabIndex = 7;
            this.optNewBlankCleaningInspection.Text = "Create new (blank) cleaning inspection";
            this.optNewBlankCleaningInspection.UseVisualStyleBackColor = true;
            // 
            // optNewDownstreamCleaningInspection
            // 
            this.optNewDownstreamCleaningInspection.AutoSize = true;
            this.optNewDownstreamCleaningInspection.Location = new System.Drawing.Point(3, 118);
            this.optNewDownstreamCleaningInspection.Name = "optNewDownstreamCleaningInspection";
            this.optNewDownstreamCleaningInspection.Size = new System.Drawing.Size(233, 17);
            this.optNewDownstreamCleaningInspection.TabIndex = 8;
            this.optNewDownstreamCleaningInspection.Text = "Create new downstream cleaning inspection";
            this.optNewDownstreamCleaningInspection.UseVisualStyleBackColor = true;
            // 
            // optNewUpstreamCleaningInspection
            // 
            this.optNewUpstreamCleaningInspection.AutoSize = true;
            this.optNewUpstreamCleaningInspection.Location = new System.Drawing.Point(3, 141);
            this.optNewUpstreamCleaningInspection.Name = "optNewUpstreamCleaningInspection";
            this.optNewUpstreamCleaningInspection.Size = new System.Drawing.Size(219, 17);
            this.optNewUpstreamCleaningInspection.TabIndex = 9;
            this.optNewUpstreamCleaningInspection.Text = "Create new upstream cleaning inspection";
            this.optNewUpstreamCleaningInspection.UseVisualStyleBackColor = true;
            // 
            // NewInspectionDialog
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(352, 288);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewInspectionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "NewInspectionDialog";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
