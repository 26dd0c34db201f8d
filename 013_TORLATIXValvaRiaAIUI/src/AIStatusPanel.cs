using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.AI.SDK;
using TORLATIX.ValvaRia.AI.SDK.Events;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinStatusBar;

namespace TORLATIX.ValvaRia.AI.UI
{
    /// <summary>
    /// A class representing a status panel in the user interface of the TORLATIX.ValvaRia.AI application.
    /// </summary>
    public class AiStatusPanel : UltraStatusPanel
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.AI.UI.AiStatusPanel";
        private AIConnector _connector;


        /// <summary>
        /// Constructor for the AiStatusPanel class.
        /// </summary>
        public AiStatusPanel( AIConnector connector )
        {
            // ControlContainer style lets the panel host the button assigned to Control below.
            Style = PanelStyle.ControlContainer;
            // Automatic sizing lets the panel follow the button text, and MinWidth keeps it at
            // least 10 wide.
            SizingMode = PanelSizingMode.Automatic;
            Key = "AI_STATUS";
            MinWidth = 10;
            Visible = true;

            connector.Context.Events.AIBrokerStarted += Events_AIBrokerStarted;
            connector.Context.Events.AIBrokerStopped += Events_AIBrokerStopped;

            UltraButton button = new UltraButton()
            {
                UseOsThemes        = Infragistics.Win.DefaultableBoolean.False,
                ButtonStyle        = Infragistics.Win.UIElementButtonStyle.FlatBorderless,
            };

            // Add event handler for button click
            button.Click              += Control_Click;
            // This must be assigned before ShowDeactivated runs, because both show methods cast
            // Control to UltraButton.
            this.Control = button;

     

            // The panel starts in the OFF state and changes to ON only when the broker reports
            // that it has started.
            ShowDeactivated();

            _connector = connector;
        }

        /// <summary>
        /// Event handler for the control click event.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void Control_Click( object sender, EventArgs e )
        {
            // Each click opens a new modeless viewer, so several viewers can be open at once.
            LogsViewer viewer = new LogsViewer( _connector );                                 
            viewer.Show();
        }

        /// <summary>
        /// Shows the deactivated state of the control.
        /// </summary>
        private void ShowDeactivated()
        {
            // The stopped event can still arrive after the panel is disposed, and the button is
            // left untouched in that case.
            if ( !Disposed )
            {
                UltraButton button = (UltraButton)Control;

                button.Appearance.ForeColor = System.Drawing.Color.White;
                button.Appearance.BackColor = System.Drawing.Color.Red;
                button.Text                 = Translation.Txt( CLASS_NAME, "AIStatusDisconnected", "AI OFF" );
            }
        }

        /// <summary>
        /// Event handler method triggered when the AI broker is stopped.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void Events_AIBrokerStopped( object sender, EventArgs e )
        {
            ShowDeactivated();
        }

        /// <summary>
        /// Shows the activated state of the control.
        /// </summary>
        private void ShowActivated()
        {
            if ( !Disposed )
            {
                UltraButton button = (UltraButton)Control;

                button.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                button.Appearance.ForeColor     = System.Drawing.Color.Black;
                button.Appearance.BackColor     = System.Drawing.Color.LightGreen;
                button.Text                     = Translation.Txt( CLASS_NAME, "AIStatusConnected", "AI ON" );
            }
        }

        /// <summary>
        /// Detaches the broker event handlers when the panel is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            if ( _connector != null )
            {
                _connector.Context.Events.AIBrokerStarted -= Events_AIBrokerStarted;
                _connector.Context.Events.AIBrokerStopped -= Events_AIBrokerStopped;
            }
            base.OnDispose();
        }

        /// <summary>
        /// Event handler for the AIBrokerStarted event.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void Events_AIBrokerStarted( object sender, AIBrokerStartedEventArgs e )
        {
            ShowActivated();
        }
    }
}
