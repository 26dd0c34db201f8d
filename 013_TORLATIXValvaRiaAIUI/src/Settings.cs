/*
 * Lets the user edit the connector's current AI configuration. On Load, Init copies each config
 * value into its control, and each control's change handler writes the new value straight back
 * into CurrentConfig. The form keeps no copy of its own, so every edit lands in the shared config
 * as it happens, and BtnClose_Click then calls SendConfig(true) before closing. Init runs after
 * the designer has wired the handlers, so setting a control there can raise its handler, which
 * writes the same value back.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.AI.SDK;
using TORLATIX.ValvaRia.AI.SDK.Models;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace TORLATIX.ValvaRia.AI.UI
{
    /// <summary>
    /// Form for settings
    /// </summary>
    public partial class Settings : Form
    {
        #region Members

        private const string CLASS_NAME = "TORLATIX.ValvaRia.AI.UI.Settings";
        private AIConnector _connector;
        private Bitmap _currentFrame;
        #endregion Members

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public Settings(AIConnector connector, Bitmap frame)
        {
            InitializeComponent();
            this.TranslateForm();
            this._connector = connector;
            this._currentFrame = frame;
        }

        #endregion Construction
        #region Transalate

        /// <summary>
        /// Translate the form
        /// </summary>
        private void TranslateForm()
        {
            this.Text = Translation.Txt(CLASS_NAME, "Title", "AI Settings");
            this.waterLevelLabel.Text = Translation.Txt(CLASS_NAME, "WaterLevelThreshold", "Water level threshold");
            this.waterLevelChk.Text = Translation.Txt(CLASS_NAME, "WaterLevelAutomaticDetection", "Activate water level automatic detection");
            this.lblWaterLevelDistanceThreshold.Text = Translation.Txt(CLASS_NAME, "WaterLevelDistanceThreshold", "Water level distance threshold");
        }

        #endregion Transalate


        #region Click events

        /// <summary>
        /// Method triggered when user click on the close button
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            // The form has no control box, so this button is its designed way out; it sends the
            // config, already edited in place, before closing.
            this._connector.SendConfig(true);
            this.Close();
        }

        #endregion Click events

        private void Settings_Load(object sender, EventArgs e)
        {
          Init();
        }

        private void Init()
        {
            // Debug
            chkDebugMode.Checked = _connector.CurrentConfig.DebugMode;
            // NumericUpDown throws if Value lies outside Minimum..Maximum; the designer gives this
            // control a minimum of 5 and the default maximum of 100, so the stored interval must
            // fall in that range.
            waterLevelThreshold.Value = _connector.CurrentConfig.WaterLevelInterval;
            waterLevelChk.Checked = _connector.CurrentConfig.AutomaticWaterLevelDetection;
            // This control keeps the default range of 0 to 100, with two decimal places and steps
            // of 0.2.
            waterLevelDistanceThreshold.Value = _connector.CurrentConfig.WaterLevelDistanceThreshold;
            // The combo index must match the designer item order: 0 is "ValvaRia" and 1 is
            // "VAPAR". Other engine values leave the combo unselected.
            switch (_connector.CurrentConfig.Engine)
            {
                case AI_ENGINE.VALVARIA:
                    comboAIEngines.SelectedIndex = 0;
                    break;

                case AI_ENGINE.VAPAR:
                    comboAIEngines.SelectedIndex = 1;
                    break;
            }
            // Called directly because assigning Checked its current value raises no
            // CheckedChanged; for example, a false flag on the initially unchecked box would
            // otherwise leave both threshold inputs enabled.
            ActivateWaterLevelThreshold();
            SelectUnit();
            // The label takes the unit from the config rather than from the combo, so it shows the
            // stored text as it is.
            SetUnitLabel();
        }

        private void SelectUnit()
        {
            unitCombo.SelectedItem = _connector.CurrentConfig.Unit;
        }

        #region DEBUG MODE
        private void chkDebugMode_CheckedChanged(object sender, EventArgs e)
        {
            _connector.CurrentConfig.DebugMode = chkDebugMode.Checked;
        }
        #endregion DEBUG MODE

        private void waterLevelThreshold_ValueChanged(object sender, EventArgs e)
        {
          // The cast to int drops any fraction; the designer sets no decimal places on this
          // control, so its value is whole.
          _connector.CurrentConfig.WaterLevelInterval = (int)waterLevelThreshold.Value;
        }

        private void waterLevelChk_CheckedChanged(object sender, EventArgs e)
        {
          _connector.CurrentConfig.AutomaticWaterLevelDetection = waterLevelChk.Checked;
          ActivateWaterLevelThreshold();
        }

        private void ActivateWaterLevelThreshold()
        {
          if (waterLevelChk.Checked)
          {
            waterLevelThreshold.Enabled = true;
            waterLevelDistanceThreshold.Enabled = true;
          }
          else
          {
            waterLevelThreshold.Enabled = false;
            waterLevelDistanceThreshold.Enabled = false;
          }
        }

        private void waterLevelDistanceThreshold_ValueChanged(object sender, EventArgs e)
        {
          _connector.CurrentConfig.WaterLevelDistanceThreshold = waterLevelDistanceThreshold.Value;
        }

        private void SetUnitLabel()
        {
          lblWaterLevelUnit.Text = _connector.CurrentConfig.Unit;
        }

        private void unitCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
          _connector.CurrentConfig.Unit = unitCombo.SelectedItem.ToString();
          // Keeps the unit label beside the distance threshold in step with the newly chosen unit.
          SetUnitLabel();
        }
    
        private void comboAIEngines_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Constant string patterns match only when the selected item is a string equal to the
            // case text; any other item leaves Engine unchanged.
            switch (comboAIEngines.SelectedItem)
            {
                case "ValvaRia":
                  _connector.CurrentConfig.Engine = AI_ENGINE.VALVARIA;
                    break;

                case "VAPAR":
                  _connector.CurrentConfig.Engine = AI_ENGINE.VAPAR;
                    break;
            }
        }
    }
}
