/*
 * Edit control for a section inspection row that adds a flip-inspection-direction button to its
 * action panel. The constructor builds the designer components and then creates the button, whose
 * click runs a FlipInspectionCommand built with GetGridCell. Each call to Edit loads the row
 * through the base control and then recomputes whether the flip button is shown and enabled and
 * whether saving is allowed.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.UseCases;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.SharedFeatures;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.SharedFeatures.ViewModel;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Common.Project;
using TORLATIX.ValvaRia.Database.ViewModel.Project.Sewer.Section;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Input;


namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section
{
    public class SecInspectionObjectEditDesignerControl : ObjectEditControl<SecInspRowModel>
    {
        /// <summary>
        /// Scope key passed to Translation.Txt for this control's texts.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section.SecInspectionObjectEditDesignerControl";

        private ICommand _flipCommand;

        private System.ComponentModel.IContainer components;

        #region Constructors & properties

        public SecInspectionObjectEditDesignerControl()
        {
            InitializeComponent();
            InitializeFlipInspectionAction();
        }

        #endregion

        #region Initialization

        private void InitializeFlipInspectionAction()
        {
            _flipCommand = new FlipInspectionCommand(GetGridCell);
            Action flipDirectionClick = () =>
            {
                _flipCommand.Execute(null);
                
            };

            // A 24 by 24 button that is left-aligned, takes no focus and has 6 pixels of space on
            // its right.
            var itemOptions = new ItemOptions
            {
                AcceptFocus = false,
                Align = Alignment.Left,
                Size = new Size(24, 24),
                Margin = new Padding(0, 0, 6, 0)
            };

            var flipInspectionDirection = ActionItem.CreateFlipInspectionDirection(Translation.Txt(CLASS_NAME, "ContextMenuEdit_FlipInspectionDirection", "Flip inspection direction"), flipDirectionClick);
            flipInspectionDirection.Options = itemOptions;

            ActionPanel.Add(flipInspectionDirection);
        }

        /// <summary>
        /// Hides the base Edit instead of overriding it, so the button state is refreshed only when
        /// Edit is called through this type.
        /// </summary>
        public new void Edit(SecInspRowModel sourceObject)
        {
            base.Edit(sourceObject);

            SetFlipInspectionDirectionButton();
        }

        private void SetFlipInspectionDirectionButton()
        {
            ActionItem flipInspectionDirection = ActionPanel["ACTION_FLIP_INSPECTION_DIRECTION"];

            // The button is shown only when the row is not editable and the current user has level
            // 9; for an editable row it stays hidden and Save follows CanEdit alone.
            flipInspectionDirection.Visible = !CanEdit && TORLATIXCommon.Application.CurrentUser.UserLevel == 9;
            flipInspectionDirection.Enabled = flipInspectionDirection.Visible && _flipCommand.CanExecute(null);
            ActionPanel["ACTION_SAVE"].Enabled = CanEdit || flipInspectionDirection.Enabled;
        }

        #endregion

        #region  Component Designer generated code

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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
