/*
 * Progress view model for an import or export. PerformExchange runs it, ProgressUpdated reports
 * progress, and three flags expose completion and button visibility.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common
{
    public interface IAMEImportExportProgressViewModel : INotifyPropertyChanged
    {
        event Action<DataExchangeProgressInfo> ProgressUpdated;
        DataExchangeLogger Logger { get; set; }

        void PerformExchange();

        bool ExchangeCompleted { get; }
        bool FinishButtonVisible { get; }
        bool CancelButtonVisible { get; }
    }
}
