/*
 * Shows the progress of a DORVOLIO import or export run as a progress bar and a colored log, and
 * passes the view model's button and completion flags to the wizard form. The constructor
 * subscribes to the view model's events and gives it a logger that writes into the log box. Load
 * then starts the exchange. Every handler runs through Dispatcher.Invoke, so its updates work on
 * whichever thread raises the event.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;

/// <summary>
/// Import / export progress control for the DORVOLIO wizard.
/// </summary>
public partial class ImportExportProgressControl : UserControl, IAMEControl
{
    private readonly DORVOLIOForm _form;
    private readonly IAMEImportExportProgressViewModel _viewModel;

    public ImportExportProgressControl(DORVOLIOForm form, IAMEImportExportProgressViewModel viewModel)
    {
        _form = form;
        _viewModel = viewModel;

        viewModel.ProgressUpdated += ProgressUpdate;
        viewModel.Logger = new DataExchangeLogger(RichTextBoxProgressLogUpdate);
        viewModel.PropertyChanged += ViewModel_PropertyChanged;

        InitializeComponent();
    }

    private void ViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        Dispatcher.Invoke(() =>
        {
            switch (e.PropertyName)
            {
                case nameof(IAMEImportExportProgressViewModel.CancelButtonVisible):
                case nameof(IAMEImportExportProgressViewModel.FinishButtonVisible):
                    // A change to either visibility flag re-sends both of them together, and the
                    // first two button arguments are always false.
                    _form.SetVisibilityButtons(false, false, _viewModel.FinishButtonVisible, _viewModel.CancelButtonVisible);
                    break;
                case nameof(IAMEImportExportProgressViewModel.ExchangeCompleted):
                    _form.ExchangeCompleted = _viewModel.ExchangeCompleted;
                    break;
            }
        });
    }

    /// <summary>
    /// This step cannot be advanced with Next; calling it always throws.
    /// </summary>
    public bool Next(Action? success = null) => throw new NotSupportedException();

    public void Load(DORVOLIOConfig config)
    {
        // Before the exchange runs, only the fourth flag is true; after that, the view model's
        // flags take over.
        _form.SetVisibilityButtons(false, false, false, true);
        _viewModel.PerformExchange();
    }

    private void ProgressUpdate(DataExchangeProgressInfo obj) => Dispatcher.Invoke(() =>
    {
        // For example, CurrentStep 3 of StepsCount 10 fills the bar to 30 percent.
        ProgressBarExport.Value = obj.CurrentStep;
        ProgressBarExport.Maximum = obj.StepsCount;
    });

    private void RichTextBoxProgressLogUpdate(string text, bool error)
    {
        // Null or empty text is dropped, so no blank lines are added.
        if (string.IsNullOrEmpty(text)) return;

        Dispatcher.Invoke(() =>
        {
            // An empty range at the document end takes the text and a newline, and is colored red
            // for errors and black otherwise.
            var textRange = new TextRange(RichTextBoxProgressLog.Document.ContentEnd, RichTextBoxProgressLog.Document.ContentEnd)
            {
                Text = text + Environment.NewLine,
            };
            textRange.ApplyPropertyValue(TextElement.ForegroundProperty, error ? Brushes.Red : Brushes.Black);
            RichTextBoxProgressLog.ScrollToEnd();
            RichTextBoxProgressLog.CaretPosition = RichTextBoxProgressLog.Document.ContentEnd;
        });
    }
}
