/*
 * Code-behind of the assistant window: it binds to the ToolController's model, passes each
 * FrameProcessed frame from the Connector to the controller on the UI dispatcher, and turns mouse
 * clicks and global key presses into selection, polygon toggling and SelectedDefect events.
 * Connector must be set before Init, which subscribes to frames and initialises the controller;
 * Closing removes the keyboard hook and that subscription. Keyboard commands other than Escape
 * need the A key held, and BlockKeyboardKeys silences all of them.
 */
using TORLATIX.ValvaRia.AI.SDK;
using TORLATIX.ValvaRia.AI.SDK.Context;
using TORLATIX.ValvaRia.AI.SDK.Events;
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.AI.UI.Helpers;
using TORLATIX.ValvaRia.AI.UI.WPF.Controllers;
using TORLATIX.ValvaRia.AI.UI.WPF.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace TORLATIX.ValvaRia.AI.UI.WPF
{
    public partial class WpfAITool : System.Windows.Window
    {
        /// <summary>
        /// Carries the FrameResult of the chosen defect to SelectedDefect subscribers.
        /// </summary>
        public class ResultEventArgs : EventArgs
        {
            public FrameResult Result { get; set; }
        }

        private const string CLASS_NAME = "TORLATIX.ValvaRia.AI.UI.WPF.WpfAITool";

        /// <summary>
        /// Windows virtual-key codes compared with the hook's VirtualCode; numpad 1 to 9 map to
        /// defect positions 0 to 8.
        /// </summary>
        private const int VkEnter = 13;
        private const int VkEscape = 27;
        private const int VkA = 65;
        private const int VkW = 87;
        private const int VkNumPad1 = 97;
        private const int VkNumPad2 = 98;
        private const int VkNumPad3 = 99;
        private const int VkNumPad4 = 100;
        private const int VkNumPad5 = 101;
        private const int VkNumPad6 = 102;
        private const int VkNumPad7 = 103;
        private const int VkNumPad8 = 104;
        private const int VkNumPad9 = 105;
        private const int VkSubtract = 109;

        /// <summary>
        /// Owns the model and the canvas drawing; the DataContext and both list sources point at
        /// its model.
        /// </summary>
        private readonly ToolController _controller = new ToolController();
        private GlobalKeyboardHook _globalKeyboardHook;

        /// <summary>
        /// While true, OnKeyPressed returns at once, so even Escape does nothing.
        /// </summary>
        private bool _blockKeyboardKeys = false;

        /// <summary>
        /// True between an A key-down and the next A key-up; every command but Escape runs only
        /// while it is set.
        /// </summary>
        private bool _ctrlKeyActivated = false;

        public event EventHandler<ResultEventArgs> SelectedDefect;

        /// <summary>
        /// Handlers use it without a null check, so it must be set before Init and before any input
        /// arrives.
        /// </summary>
        public AIConnector Connector { get; set; }

        public WpfAITool()
        {
            // InitializeComponent must run first, because TranslateUI and RegisterEvents use the
            // named elements it creates.
            this.InitializeComponent();
            this.DataContext = _controller.Model;

            TranslateUI();
            RegisterEvents();
            resultsList.ItemsSource = _controller.Model.Defects;
            parameterList.ItemsSource = _controller.Model.Parameters;
        }

        public void Reset()
        {
            _controller.Reset();
        }

        public void BlockKeyboardKeys()
        {
            _blockKeyboardKeys = true;
        }

        /// <summary>
        /// Unblocking also calls RestoreAgent, so any selection or freeze made before blocking is
        /// cleared.
        /// </summary>
        public void UnblockKeyboardKeys()
        {
            _blockKeyboardKeys = false;
            RestoreAgent();
        }

        public void Closing()
        {
            // The null check lets Closing run more than once without disposing the hook twice.
            if (_globalKeyboardHook != null)
            {
                _globalKeyboardHook.KeyboardPressed -= OnKeyPressed;
                _globalKeyboardHook.Dispose();
                _globalKeyboardHook = null;
            }
            // Unsubscribing stops further frames from being queued to the dispatcher after
            // closing.
            if (Connector != null)
                Connector.Context.Events.FrameProcessed -= Events_FrameProcessed;
            _controller.Close();
        }

        private void SetupKeyboardHooks()
        {
            _globalKeyboardHook = new GlobalKeyboardHook();
            _globalKeyboardHook.KeyboardPressed += OnKeyPressed;
        }

        /// <summary>
        /// Returns to the live view: all defects are drawn again, the controller index and list
        /// selection are cleared, then the controller is unfrozen.
        /// </summary>
        private void RestoreAgent()
        {
            _controller.ShowAllDefects(canvas);
            _controller.ResetSelectedIndex();
            resultsList.SelectedItem = null;
            _controller.UnFreeze();
        }

        /// <summary>
        /// Order of checks: blocked keys are ignored, Escape on key-down restores without needing
        /// A, A down or up only updates the modifier flag, and anything else needs A held and a
        /// key-down.
        /// </summary>
        private void OnKeyPressed(object sender, GlobalKeyboardHookEventArgs e)
        {
            if (_blockKeyboardKeys)
                return;

            if (e.KeyboardState == GlobalKeyboardHook.KeyboardState.KeyDown)
            {
                if (e.KeyboardData.VirtualCode == VkEscape)
                {
                    RestoreAgent();
                    return;
                }
            }

            if (e.KeyboardData.VirtualCode == VkA && e.KeyboardState == GlobalKeyboardHook.KeyboardState.KeyDown)
            {
                _ctrlKeyActivated = true;
                return;
            }
            else if (e.KeyboardData.VirtualCode == VkA && e.KeyboardState == GlobalKeyboardHook.KeyboardState.KeyUp)
            {
                _ctrlKeyActivated = false;
                return;
            }

            if (!_ctrlKeyActivated)
                return;

            if (e.KeyboardState != GlobalKeyboardHook.KeyboardState.KeyDown)
                return;

            // Each numpad case assigns the controller's returned defect to the list, which raises
            // SelectionChanged and draws that single defect.
            switch (e.KeyboardData.VirtualCode)
            {
                case VkW:
                    CreateWaterLevelObservation();
                    break;

                case VkNumPad1:
                    resultsList.SelectedItem = _controller.SelectDefect(0);
                    break;

                case VkNumPad2:
                    resultsList.SelectedItem = _controller.SelectDefect(1);
                    break;

                case VkNumPad3:
                    resultsList.SelectedItem = _controller.SelectDefect(2);
                    break;

                case VkNumPad4:
                    resultsList.SelectedItem = _controller.SelectDefect(3);
                    break;

                case VkNumPad5:
                    resultsList.SelectedItem = _controller.SelectDefect(4);
                    break;

                case VkNumPad6:
                    resultsList.SelectedItem = _controller.SelectDefect(5);
                    break;

                case VkNumPad7:
                    resultsList.SelectedItem = _controller.SelectDefect(6);
                    break;

                case VkNumPad8:
                    resultsList.SelectedItem = _controller.SelectDefect(7);
                    break;

                case VkNumPad9:
                    resultsList.SelectedItem = _controller.SelectDefect(8);
                    break;

                case VkSubtract:
                    // Flips polygon drawing and lets the controller refresh the icon flags.
                    _controller.DrawPolygons = !_controller.DrawPolygons;
                    _controller.UpdatePolygonIcon();
                    break;

                // Acts only when the controller is frozen with a defect selected; the defect is
                // fetched first, then selection is cleared and all defects are shown,
                // SelectedDefect is raised only if a defect came back, and the controller is
                // unfrozen either way.
                case VkEnter:
                    {
                        if (_controller.IsFrozen && _controller.HasDefectSelected)
                        {
                            Defect defect = _controller.GetSelectedDefect();
                            _controller.ResetSelectedIndex();
                            _controller.ShowAllDefects(canvas);
                            resultsList.SelectedItem = null;
                            if (defect != null)
                            {
                                SelectedDefect?.Invoke(this, new ResultEventArgs() { Result = defect.Result });
                                Connector.UseCreationNewObservation();
                            }
                            _controller.UnFreeze();
                        }

                        break;
                    }
                default:
                    break;
            }

            // Runs after every A-held key-down that reaches here, including keys with no case, so
            // e.g. A + Q still redraws the selection and reports a keyboard selection.
            _controller.SelectedDefect(canvas);
            Connector.UseKeyboardSelection();
        }

        /// <summary>
        /// Does nothing when the controller holds no water-level result; both A + W and the
        /// water-level button end here.
        /// </summary>
        private void CreateWaterLevelObservation()
        {
            if (_controller.WaterLevelDefect != null)
            {
                SelectedDefect?.Invoke(this, new ResultEventArgs() { Result = _controller.WaterLevelDefect });
                Connector.UseCreationNewObservation();
            }
        }

        /// <summary>
        /// The global hook is installed during construction and stays active until Closing.
        /// </summary>
        private void RegisterEvents()
        {
            canvas.SizeChanged += Canvas_SizeChanged;
            resultsList.SelectionChanged += ResultsList_SelectionChanged;
            resultsList.MouseDoubleClick += ResultsList_MouseDoubleClick;
            waterLevel.MouseDown += WaterLevel_MouseDown;
            drawingActive.MouseDown += DrawingActive_MouseDown;
            drawingDeactivated.MouseDown += DrawingDeactivated_MouseDown;
            helpBtn.MouseDown += HelpBtn_MouseDown;
            canvas.MouseDown += Canvas_MouseDown;
            SetupKeyboardHooks();
        }

        private void Canvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            RestoreAgent();
        }

        private void HelpBtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _controller.Model.ShowHelp = !_controller.Model.ShowHelp;
        }

        /// <summary>
        /// This icon sets DrawPolygons to true and the active icon sets it to false; both then
        /// refresh the icon.
        /// </summary>
        private void DrawingDeactivated_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Connector.UseDeactivatePolygons();
            _controller.DrawPolygons = true;
            _controller.UpdatePolygonIcon();
        }

        private void DrawingActive_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Connector.UseActivatePolygons();
            _controller.DrawPolygons = false;
            _controller.UpdatePolygonIcon();
        }

        /// <summary>
        /// Reports a manual creation to the Connector before raising the same event as A + W.
        /// </summary>
        private void WaterLevel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Connector.UseWaterLevelManualCreation();
            CreateWaterLevelObservation();
        }

        private void ResultsList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            CodeSelected();
        }

        /// <summary>
        /// The selected item is null when nothing is selected, so a double-click then raises
        /// nothing.
        /// </summary>
        private void CodeSelected()
        {
            Defect defect = (Defect)(resultsList.SelectedItem);
            if (defect == null)
                return;
            SelectedDefect?.Invoke(this, new ResultEventArgs() { Result = defect.Result });
            Connector.UseCreationNewObservation();
        }

        /// <summary>
        /// Each help line pairs a fixed key label with a translated description, using the English
        /// text as fallback.
        /// </summary>
        public void TranslateUI()
        {
            var help = new System.Text.StringBuilder();

            help.AppendLine(string.Format("A + w:\t\t{0}", Core.Translation.Txt(CLASS_NAME, "CreateWaterLevelKeyboardAction", "create new water level observation")));
            help.AppendLine(string.Format("A + 1-9:\t\t{0}", Core.Translation.Txt(CLASS_NAME, "SelectObservationKeyboardAction", "Select defect and freeze the assistant")));
            help.AppendLine(string.Format("A + Enter:\t\t{0}", Core.Translation.Txt(CLASS_NAME, "CreateObservationKeyboardAction", "Create observation from selected defect")));
            help.AppendLine(string.Format("A + - :\t\t{0}", Core.Translation.Txt(CLASS_NAME, "EnableDisablePolygonsKeyboardAction", "enable/disable polygons")));
            help.AppendLine(string.Format("ESC:\t\t{0}", Core.Translation.Txt(CLASS_NAME, "CancelKeyboardAction", "Cancel selection")));
            helpText.Text = help.ToString();
        }

        /// <summary>
        /// Setting SelectedItem from code also raises this event, so numpad selections pass through
        /// here too; the null item left after a reset is ignored.
        /// </summary>
        private void ResultsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = (Defect)resultsList.SelectedItem;
            if (item != null)
            {
                _controller.ShowSingleDefect(item, canvas);
                Connector.UseMouseSelection();
            }
        }

        /// <summary>
        /// The canvas drawing depends on its size, so each resize redraws it.
        /// </summary>
        private void Canvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _controller.Redraw(canvas);
        }

        /// <summary>
        /// The unit set here is global and is read later by Parameter and Translator when
        /// formatting diameters.
        /// </summary>
        public void Init(UnitHelper.ContextUnitType unit)
        {
            // save global variables
            UnitHelper.SetUnit(unit);

            // register to events
            Connector.Context.Events.FrameProcessed -= Events_FrameProcessed;
            // Removing before adding keeps a single subscription when Init is called more than
            // once.
            Connector.Context.Events.FrameProcessed += Events_FrameProcessed;
            Connector.ResetFilter();
            _controller.Init(Connector);
        }

        private void Events_FrameProcessed(object sender, FrameProcessedEventArgs e)
        {
            ProcessFrame(e.Frame);
        }

        private void ProcessFrame(FrameContext frame)
        {
            // BeginInvoke queues the work at Render priority and returns at once, so the
            // controller and canvas are only touched on the window's thread.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                _controller.ProcessFrame(frame, canvas);
            }), DispatcherPriority.Render);
        }

    }
}
