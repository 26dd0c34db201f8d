// The wizard window of the DORVOLIO exchanges (Lucity, Cityworks, Cartegraph, Tyler imports and
// exports), declared by no folder: written from its callers, the four forms that derive from it
// (they fill _config, _controls and Title), their step controls (NextStep, SetVisibilityButtons,
// ImportCompleted, ExchangeCompleted, TargetProjectToMergeGuid) and VX's toolbar handler (113
// Helpers/DorvolioExchangeToolbarHandler: ShowDialog, DialogResult, MergeProjects,
// TargetProjectToMergeGuid).
using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common
{
    public class DORVOLIOForm : DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common.DORVOLIOForm";

        public const string FormTypeImport = "IMPORT";
        public const string FormTypeExport = "EXPORT";

        /// <summary>The exchange's settings, handed to every step.</summary>
        protected DORVOLIOConfig _config;

        /// <summary>The steps, shown one after the other in the content panel.</summary>
        protected NavigationList<IAMEControl> _controls;

        private readonly ElementHost _host = new ElementHost { Dock = DockStyle.Fill };
        private bool _okIsNext;

        public DORVOLIOForm()
        {
            panelContent.Controls.Add(_host);
            HideFunctionButtons();
            cmdOk.Click += CmdOk_Click;
            Shown += (s, e) => ShowCurrentStep();
        }

        /// <summary>Set by the last step when the exchange ran to its end.</summary>
        public bool ImportCompleted { get; set; }

        /// <summary>Set by the progress step from its view model when the exchange finished.</summary>
        public bool ExchangeCompleted { get; set; }

        /// <summary>The existing project the import goes into (empty: a new project).</summary>
        public Guid TargetProjectToMergeGuid { get; set; }

        /// <summary>Whether the import goes into an existing project.</summary>
        public bool MergeProjects
        {
            get { return TargetProjectToMergeGuid != Guid.Empty; }
        }

        /// <summary>
        /// Which buttons the current step offers: Cancel, Help, OK (which closes the finished
        /// wizard) and Next (the same button, which runs the step and moves on).
        /// </summary>
        public void SetVisibilityButtons(bool cancel, bool help, bool ok, bool next)
        {
            cmdCancel.Visible = cancel;
            cmdHelp.Visible = help;
            cmdOk.Visible = ok || next;
            _okIsNext = next && !ok;
            cmdOk.DialogResult = _okIsNext ? DialogResult.None : DialogResult.OK;
            cmdOk.Text = _okIsNext ? Translation.Txt(CLASS_NAME, "Next", "Next") : Translation.Txt(CLASS_NAME, "OK", "OK");
        }

        /// <summary>
        /// Runs the current step's Next; when it succeeds the following step is shown and loaded
        /// with the exchange's settings. The last step stays.
        /// </summary>
        public void NextStep()
        {
            if (_controls == null || _controls.Count == 0)
                return;
            _controls.Current.Next(() =>
            {
                if (_controls.IsLast)
                    return;
                var next = _controls.MoveNext;
                ShowStep(next);
            });
        }

        private void CmdOk_Click(object sender, EventArgs e)
        {
            if (_okIsNext)
                NextStep();
        }

        private void ShowCurrentStep()
        {
            if (_controls == null || _controls.Count == 0)
                return;
            ShowStep(_controls.Current);
        }

        private void ShowStep(IAMEControl step)
        {
            _host.Child = step as System.Windows.UIElement;
            step.Load(_config);
        }
    }
}
