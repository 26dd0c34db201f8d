/*
 * Runs the 3D measurement validation whenever the wizard view model enters its Validation step,
 * then either advances the wizard, blocks skipping on errors, or offers a review on warnings.
 * Assigning ViewModel subscribes to its PropertyChanged and binds the two buttons to the
 * previous-step and next-step commands. The change notification may arrive off the UI thread or
 * before a window handle exists, so the handler re-posts itself with BeginInvoke or parks itself
 * in a bag that HandleCreated drains under the same lock. ValidationHandler must be set before the
 * Validation step is reached, because that path calls it without a null check.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.ViewModel;

using Infragistics.Win.UltraWinDataSource;
using System.Collections.Concurrent;

namespace ValvaRia.Measurement3D.UI
{
    public partial class ValidationResultPanel : UserControl
    {
        /// <summary>
        /// Class key passed to Translation.Msg for this panel's status messages.
        /// </summary>
        public static string CLASS_NAME = "ValvaRia.Measurement3D.UI.ValidationResultPanel";

        MeasurementWizardViewModel viewModel;
        public MeasurementWizardViewModel ViewModel
        {
            get => viewModel;
            set
            {
                // Each assignment calls InitializeViewModel, which adds a PropertyChanged
                // subscription to the new value.
                viewModel = value;
                InitializeViewModel();
            }
        }
        /// <summary>
        /// Assigned from outside this panel; the click path tolerates null, the validation path
        /// does not.
        /// </summary>
        internal IValidationHandler ValidationHandler;
        string _errorStatusText;
        string _warningStatusText;
        Logger _logger = Logger.Get<ValidationResultPanel>(VXComponent.Measurement3D);

        /// <summary>
        /// Deferred calls parked while no window handle exists; the bag is replaced after being
        /// run.
        /// </summary>
        ConcurrentBag<Action> actionsToBePerformedWhenHandleIsCreated = new ConcurrentBag<Action>();
        /// <summary>
        /// Shared by the check-then-park step in ViewModel_PropertyChanged and the draining in
        /// HandleCreated, so a call cannot be parked after the drain has already passed.
        /// </summary>
        readonly object handleCreationLock = new object();

        public ValidationResultPanel()
        {
            InitializeComponent();
            InitializeTranslations();
            this.HandleCreated += ValidationResultPanel_HandleCreated;
        }

        public void InitializeViewModel()
        {
            viewModel.PropertyChanged += ViewModel_PropertyChanged;

            openValidationResultButton.Bind(viewModel.previousStepCommand);
            skipValidationWarningsButton.Bind(viewModel.nextStepCommand);
        }

        void ValidationResultPanel_HandleCreated(object sender, EventArgs e)
        {
            // Runs parked calls on the UI thread once the handle exists, so deferred validation
            // starts then.
            lock (handleCreationLock)
            {
                foreach (Action action in actionsToBePerformedWhenHandleIsCreated)
                {
                    action();
                }

                // Emptying the bag lets a later handle recreation park a new call.
                actionsToBePerformedWhenHandleIsCreated = new ConcurrentBag<Action>();
            }
        }

        void OpenValidationResultButton_Click(object sender, EventArgs e)
        {
            _logger?.Debug("User has chosen to review 3D measurement validation warnings");
            // Only the inspection key is passed; nothing happens if no handler is set.
            ValidationHandler?.ShowValidationResult(viewModel.Inspection.PK);
        }

        #region Translations

        void InitializeTranslations()
        {
        }

        #endregion

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e?.PropertyName == nameof(viewModel.CurrentStep) && viewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.Validation)
            {
                // With a handle, a call from another thread is re-posted to the UI thread and this
                // pass returns; on the UI thread control falls through to validation.
                if (this.IsHandleCreated)
                {
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new Action(() => { ViewModel_PropertyChanged(sender, e); }));
                        return;
                    }
                }
                else
                {
                    lock (handleCreationLock)
                    {
                        // Re-checking under the lock covers a handle created between the first
                        // check and taking the lock.
                        if (this.IsHandleCreated)
                        {
                            this.BeginInvoke(new Action(() => { ViewModel_PropertyChanged(sender, e); }));
                            return;
                        }
                        // At most one call is parked; if one is already waiting, execution
                        // continues to the validation below.
                        if (!actionsToBePerformedWhenHandleIsCreated.Any())
                        {
                            actionsToBePerformedWhenHandleIsCreated.Add(new Action(() => { ViewModel_PropertyChanged(sender, e); }));
                            return;
                        }
                    }
                }
            }

            if (e.PropertyName == nameof(viewModel.CurrentStep) && viewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.Validation)
            {
                // When validation cannot run, the reason is logged as an error and the wizard
                // moves on as if it had passed.
                if (!ValidationHandler.CanValidationBePerformed(out string statusText))
                {
                    _logger.Error(statusText);
                    viewModel.nextStepCommand?.Execute(this);
                    return;
                }

                // Errors take priority: hasErrors true with hasWarning true still takes the first
                // branch and hides the skip button.
                ValidationHandler.Validate(viewModel.Section.PK, viewModel.Inspection.PK, out bool hasErrors, out bool hasWarning);

                if (hasErrors)
                {
                    skipValidationWarningsButton.Visible = false;
                    viewModel.StatusText = Translation.Msg(CLASS_NAME, "ExecuteValidation_HasErrors", "Data has validation errors for the 3D measurement. Please fix all issues and try again.");
                    _logger.Info($"3D measurement data validation failed. sectionPk={viewModel.Section.PK}, inspectionPk={viewModel.Inspection.PK}");
                }
                else if (hasWarning)
                {
                    skipValidationWarningsButton.Visible = true;
                    viewModel.StatusText = Translation.Msg(CLASS_NAME, "ExecuteValidation_HasWarnings", "Data has validation warnings for the 3D measurement. Would you like to review?");
                    _logger.Warning($"3D measurement data validation detected warnings. sectionPk={viewModel.Section.PK}, inspectionPk={viewModel.Inspection.PK}");
                }
                else
                {
                    // Neither errors nor warnings, so the wizard advances with no user input.
                    viewModel.nextStepCommand?.Execute(this);
                }
            }
        }
    }
}
