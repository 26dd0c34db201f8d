/*
 * Shows the measurement wizard view model's state as WinForms controls and turns its property
 * changes into rebuilt pages and buttons. ReinitializeControl replaces the single static instance.
 * The constructor subscribes to the view model's PropertyChanged, and each change of step or of
 * measurement progress makes ShowStep dispose and rebuild the step page and the button row.
 * Handlers raised off the UI thread are posted back to it. Dispose unsubscribes and clears the
 * static instance only while it still refers to this control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Input;
using TORLATIX.Core;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.ViewModel;
using WizardStep = ValvaRia.Measurement3D.ViewModel.MeasurementWizardViewModel.WizardStep;

namespace ValvaRia.Measurement3D.UI
{
    /// <summary>
    /// The 3D measurement wizard's panel in the section and lateral windows: the wizard's status
    /// text, the page of its current step (insertion, direction clock, offset, validation, the
    /// questions, the end node's level) and the step and measurement buttons. One instance per
    /// process, built from the wizard view model by <see cref="ReinitializeControl"/>.
    /// </summary>
    public class Measurement3DControl : UserControl
    {
        private const string CLASS_NAME = "ValvaRia.Measurement3D.UI.Measurement3DControl";

        public static Measurement3DControl Instance { get; private set; }

        /// <summary>
        /// Builds the control for the wizard view model (which must be reinitialized first) and
        /// makes it the instance; a previous instance is disposed.
        /// </summary>
        public static Measurement3DControl ReinitializeControl(IMeasurementWizardViewModel viewModel, ISettingsProvider settingsProvider)
        {
            // Disposing first runs the old control's Dispose, which unsubscribes it from its view
            // model and sets Instance to null before the new control is assigned.
            Instance?.Dispose();
            // The cast accepts only the concrete MeasurementWizardViewModel; any other
            // IMeasurementWizardViewModel implementation throws InvalidCastException here.
            Instance = new Measurement3DControl((MeasurementWizardViewModel)viewModel, settingsProvider);
            return Instance;
        }

        private readonly MeasurementWizardViewModel viewModel;
        private readonly ISettingsProvider settingsProvider;
        private readonly Label statusLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 48 };
        private readonly Panel stepPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft };
        // made with the control, so that it hears the wizard come to its step (it takes the section's direction then)
        private readonly DirectionClockViewModel directionClockViewModel;
        /// <summary>
        /// Starts at Invalid, so stepShown is what forces the first ShowStep to build even when the
        /// wizard itself is at Invalid.
        /// </summary>
        private WizardStep shownStep = WizardStep.Invalid;
        private bool stepShown;

        public bool IsMeasurementInProgress => viewModel.IsMeasurementInProgress;

        public Guid? MeasurementPK => viewModel.MeasurementPK;

        private Measurement3DControl(MeasurementWizardViewModel viewModel, ISettingsProvider settingsProvider)
        {
            this.viewModel = viewModel;
            this.settingsProvider = settingsProvider;
            // The Fill panel is added first so that docking gives it only the space left between
            // the top label and the bottom button row.
            Controls.Add(stepPanel);
            Controls.Add(buttonPanel);
            Controls.Add(statusLabel);
            // The label takes the current text directly, because the handler subscribed next only
            // reports later changes.
            statusLabel.Text = viewModel.StatusText;
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
            directionClockViewModel = viewModel.GetDirectionClockViewModel();
            ShowStep();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            // Without a created handle the handler runs on the calling thread. Once the handle
            // exists, calls from other threads are posted back with the same arguments and handled
            // again from the top, including the disposed check.
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new Action(() => ViewModel_PropertyChanged(sender, e)));
                return;
            }
            switch (e.PropertyName)
            {
                case nameof(MeasurementWizardViewModel.StatusText):
                    statusLabel.Text = viewModel.StatusText;
                    break;
                case nameof(MeasurementWizardViewModel.CurrentStep):
                // Both properties lead to a rebuild, but ShowStep itself skips an unchanged step
                // unless it is Measurement.
                case nameof(MeasurementWizardViewModel.IsMeasurementInProgress):
                    ShowStep();
                    break;
                case nameof(MeasurementWizardViewModel.IsLateralNearby):
                    // The popup appears only when a lateral is nearby and the setting is on; with
                    // a null settings provider nothing is shown.
                    if (viewModel.IsLateralNearby && settingsProvider?.ShowLateralNearbyPopup == true)
                    {
                        MessageBox.Show(this, viewModel.LateralNearbyMessage, Translation.Txt(CLASS_NAME, "LateralNearby", "3D Measurement"));
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the step page and the buttons when the step changed (and the measurement
        /// buttons when a measurement starts or ends).
        /// </summary>
        private void ShowStep()
        {
            var step = viewModel.CurrentStep;
            // Measurement is rebuilt even when unchanged, because its Start or Stop and Cancel
            // buttons depend on IsMeasurementInProgress, which does not change the step.
            if (stepShown && step == shownStep && step != WizardStep.Measurement)
            {
                return;
            }
            stepShown = true;
            shownStep = step;
            // Clear alone only detaches the controls, so each old page and button is disposed
            // first.
            foreach (Control c in stepPanel.Controls) c.Dispose();
            stepPanel.Controls.Clear();
            foreach (Control c in buttonPanel.Controls) c.Dispose();
            buttonPanel.Controls.Clear();

            Control page = null;
            switch (step)
            {
                // Invalid shows no page, only a Retry button, and it gets no Back button below.
                case WizardStep.Invalid:
                    AddButton("Retry", "Retry", viewModel.reinitializeCommand);
                    break;
                case WizardStep.InsertionPreview:
                    page = new InsertionPreviewControl { ViewModel = viewModel.GetInsertionViewModel() };
                    break;
                case WizardStep.DirectionClock:
                    // The same direction clock view model is reused each time this step is shown
                    // rather than fetched anew.
                    page = new DirectionClock { ViewModel = directionClockViewModel };
                    break;
                case WizardStep.OffsetAndPreset:
                    page = new OffsetControl { ViewModel = viewModel.GetStartOffsetViewModel() };
                    break;
                case WizardStep.OffsetAndPresetAtEndNode:
                    page = new OffsetControl { ViewModel = viewModel.GetEndOffsetViewModel() };
                    break;
                case WizardStep.Validation:
                    page = new ValidationResultPanel { ValidationHandler = viewModel.validationHandler, ViewModel = viewModel };
                    break;
                case WizardStep.UpdateZLevelOfEndNodeQuestion:
                    page = new UpdateZLevelOfEndNodeControl(viewModel) { ViewModel = viewModel.GetUpdateZLevelOfEndViewModel() };
                    break;
                case WizardStep.OverwriteSectionShapeQuestion:
                    page = Question("OverwriteSectionShape", "Overwrite the section shape with the measurement?",
                        new ICommand[] { viewModel.overwriteSectionShapeCommand }, new ICommand[] { viewModel.cancelOverwriteSectionShapeCommand });
                    break;
                case WizardStep.MakeBackwardsMeasurementQuestion:
                    page = Question("MakeBackwardsMeasurement", "Measure the section backwards now?",
                        new ICommand[] { viewModel.setBackwardMeasurementCommand }, new ICommand[] { viewModel.nextStepCommand });
                    break;
                case WizardStep.LateralUpperNodeConfirmedQuestion:
                    // Both the shape overwrite and the step forward are handed to the No binding,
                    // while Yes only steps forward.
                    page = Question("LateralUpperNodeConfirmed", "Was the upper node of the lateral reached?",
                        new ICommand[] { viewModel.nextStepCommand }, new ICommand[] { viewModel.overwriteShapeWithNotNodeConfirmedCommand, viewModel.nextStepCommand });
                    break;
                case WizardStep.PlotNodeQuestion:
                    page = Question("PlotNode", "Plot the end node in the map?",
                        new ICommand[] { viewModel.nextStepCommand }, new ICommand[] { viewModel.reinitializeCommand });
                    break;
            }

            // Measurement has no case above, so its step panel stays empty and only buttons show.
            if (step == WizardStep.Measurement)
            {
                if (viewModel.IsMeasurementInProgress)
                {
                    AddButton("Stop", "Stop", viewModel.stopMeasurementCommand);
                    AddButton("Cancel", "Cancel", viewModel.cancelMeasurementCommand);
                }
                else
                {
                    AddButton("Start", "Start", viewModel.startMeasurementCommand);
                }
            }
            else if (step != WizardStep.Invalid && !(page is UserQuestionControl))
            {
                // Question pages bring their own Yes and No buttons, so they get no Next button.
                AddButton("Next", "Next", viewModel.nextStepCommand);
            }
            // The button row flows right to left, so the first button added sits rightmost: Next,
            // Start, or Stop then Cancel, with Back always to their left.
            if (step != WizardStep.Invalid)
            {
                AddButton("Previous", "Back", viewModel.previousStepCommand);
            }

            if (page != null)
            {
                page.Dock = DockStyle.Fill;
                stepPanel.Controls.Add(page);
            }
        }

        private UserQuestionControl Question(string key, string text, ICommand[] yes, ICommand[] no)
        {
            // Each question text has its own translation key, while the Yes and No captions share
            // one key each across all questions.
            var question = new UserQuestionControl { ViewModel = viewModel, QuestionText = Translation.Txt(CLASS_NAME, key, text) };
            question.BindYes(Translation.Txt(CLASS_NAME, "Yes", "Yes"), yes);
            question.BindNo(Translation.Txt(CLASS_NAME, "No", "No"), no);
            return question;
        }

        private void AddButton(string key, string text, ICommand command)
        {
            // AutoSize lets a translated caption widen the button instead of being cut off.
            var button = new Button { Text = Translation.Txt(CLASS_NAME, key, text), AutoSize = true };
            button.Bind(command);
            buttonPanel.Controls.Add(button);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing keeps the view model from calling into the disposed control.
                // Instance is cleared only when it still points here, so disposing an older
                // control never drops a newer one.
                viewModel.PropertyChanged -= ViewModel_PropertyChanged;
                if (Instance == this)
                {
                    Instance = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
