using System;
using System.Windows.Forms;
using TORLATIX.ValvaRia.AI.SDK;

namespace TORLATIX.ValvaRia.AI.UI
{
    /// <summary>
    /// Represents a popup window for displaying AI warnings.
    /// </summary>
    public partial class AIWarningPopup : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.AI.UI.AIWarningPopup";

        private AIConnector _connector;
        private string      _licenseKey;

        /// <summary>
        /// licenseKey names the licence that the user's choice is saved with.
        /// </summary>
        public AIWarningPopup( AIConnector connector, string licenseKey )
        {
            // Kept for SaveDecision, which stores the response against this licence key.
            _licenseKey = licenseKey;
            _connector  = connector;
            // This creates btnAgree, btnRefuse and txtPolicy, so it must run before Translate
            // writes their text.
            InitializeComponent();
            Translate();
        }

        /// <summary>
        /// Translates the UI elements of the AIWarningPopup.
        /// </summary>
        public void Translate()
        {
            btnAgree.Text = TORLATIX.Core.Translation.Txt( CLASS_NAME, "AgreeButton", "Agree" );
            btnRefuse.Text = TORLATIX.Core.Translation.Txt( CLASS_NAME, "RefuseButton", "Refuse" );
            txtPolicy.Text = TORLATIX.Core.Translation.Txt( CLASS_NAME, "AIUploadMonitoringPolicy", "I accept & agree to upload images generated from observation input to ValvaRia's servers that may be used for anonymously training ValvaRia's Ai platform. I also agree to upload usage monitoring information. Declining this will block upload of these images & monitoring information & disable ValvaRia's inspection assistant." );
        }
          
        /// <summary>
        /// Handles the Click event of the btnAgree button.
        /// Sets the decision to true and closes the dialog.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnAgree_Click( object sender, EventArgs e )
        {
            // The choice is saved before closing, and both buttons record a response before the
            // dialog closes.
            SaveDecision( true );
            Close();
        }

        /// <summary>
        /// Handles the Click event of the btnRefuse button.
        /// Sets the decision to false and closes the dialog.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnRefuse_Click( object sender, EventArgs e )
        {
            SaveDecision( false );
            Close();
        }

        /// <summary>
        /// Saves the decision made by the user regarding the policy.
        /// </summary>
        /// <param name="accept">True if the user accepts the policy, false otherwise.</param>
        private void SaveDecision( bool accept )
        {                                   
            // Both agree and refuse reach the connector, so a refusal is stored as a response
            // rather than left unrecorded.
            _connector.SavePolicyResponse( accept, _licenseKey );
        }
    }
}
