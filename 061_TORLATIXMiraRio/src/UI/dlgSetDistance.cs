/*
 * Lets the user view and overwrite one of three distance values through ValvaRiaCOMM. The
 * constructor narrows the requested value to DISTANCE, SATDISTANCE, TOTALDISTANCE or CURDIST. Load
 * then resolves CURDIST to the current distance, hides the radio buttons for values the
 * communicator rejects, and checks one button. That button's CheckedChanged handler selects the
 * value and loads it into the text box. OK parses the text and writes it back with SetValue.
 */
using TORLATIX.Core;
using TORLATIX.Tech;
using TORLATIX.ValvaRia;
using System;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;
using Values = ValvaRia.VideoInterfaces.Values;
using ReturnCodes = ValvaRia.VideoInterfaces.ReturnCodes;
using ResourcesPool = TORLATIX.ValvaRia.ResourcesPool;

namespace TORLATIX.MiraRio.UI
{
	public partial class dlgSetDistance : Form
	{
		private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgSetDistance";
		private ValvaRiaCOMM m_ValvaRiaCOMM;
		#region WinForms Designer
		private TextBox txtDistance;
		private Button btnOK;
		private Button btnCancel;

		private RadioButton radMainDistance;
		private RadioButton radSatDistance;
		private Button btnResetDist;
		private RadioButton radTotalDistance;
		#endregion
		/// <summary>
		/// CURDIST is only held until load replaces it with the communicator's current distance.
		/// </summary>
		private Values m_val = Values.DISTANCE;

		public dlgSetDistance(ValvaRiaCOMM WCCOMM, Values defaultValue)
		{
			InitializeComponent();
			m_ValvaRiaCOMM = WCCOMM;
			// if it is not one of these select the default one
			if ((defaultValue == Values.DISTANCE) || (defaultValue == Values.SATDISTANCE) 
				|| (defaultValue == Values.TOTALDISTANCE) || (defaultValue == Values.CURDIST))
			{
				m_val = defaultValue;
			}
			else
			{
				m_val = Values.CURDIST;
			}
			InitLanguage();
		}

		private void dlgSetDistance_Load(object sender, EventArgs e)
		{
			try
			{
				if (m_ValvaRiaCOMM == null)	throw new ArgumentNullException("ValvaRiaCOMM", "The field must be set before the form is loaded."); 
				
				this.btnOK.Image = ResourcesPool.ImageResources.ButtonIcon32x32("Ok");
				this.btnOK.Text = "";
				this.btnCancel.Image = ResourcesPool.ImageResources.ButtonIcon32x32("Cancel");
				this.btnCancel.Text = "";
				
				// This must run before the switch below, which has no CURDIST case. Any resolved
				// value other than SATDISTANCE or TOTALDISTANCE falls to the default case and
				// checks the main distance.
				if (m_val == Values.CURDIST)	m_val = m_ValvaRiaCOMM.CurrentDistance;

				
				// Hiding happens before the switch, so a requested value that the communicator
				// does not support falls back to the main distance.
				if (m_ValvaRiaCOMM.CheckValue(Values.SATDISTANCE) != ReturnCodes.OK)	this.radSatDistance.Visible = false;
				if (m_ValvaRiaCOMM.CheckValue(Values.TOTALDISTANCE) != ReturnCodes.OK)	this.radTotalDistance.Visible = false;
				// Checking a button raises radDistance_CheckedChanged, and that handler fills the
				// text box.
				switch (m_val)
				{
					case Values.SATDISTANCE:
						if (this.radSatDistance.Visible)	this.radSatDistance.Checked = true;
						else								this.radMainDistance.Checked = true;
						break;
					case Values.TOTALDISTANCE:
						if (this.radTotalDistance.Visible)	this.radTotalDistance.Checked = true;
						else								this.radMainDistance.Checked = true;
						break;
					default:
						this.radMainDistance.Checked = true;
						break;
				}
				return;
			}
			catch (Exception ex)
			{
				// With a debugger attached the exception is only shown and the dialog stays open;
				// otherwise it is rethrown.
				if (System.Diagnostics.Debugger.IsAttached)	MessageBox.Show(ex.ToString(), "Exception in dlgSetDistance_Load()", MessageBoxButtons.OK, MessageBoxIcon.Error);
				else												throw;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			double newDist;
			// If the text does not parse, the click does nothing and the dialog stays open.
			if (!(double.TryParse(clsGbz.ReplaceDecSep(this.txtDistance.Text), out newDist)))	return;
			m_ValvaRiaCOMM.SetValue(m_val, newDist);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void radDistance_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking the previous button also raises this event, and returning here ignores
			// it.
			if  (!((RadioButton)sender).Checked)	return;
			if (sender == this.radMainDistance)		m_val = Values.DISTANCE;
			if (sender == this.radSatDistance)		m_val = Values.SATDISTANCE;
			if (sender == this.radTotalDistance)	m_val = Values.TOTALDISTANCE;
			bool ok;
			double dist = m_ValvaRiaCOMM.GetValue(m_val, out ok);
			// A value of -999999 or a failed read counts as unavailable, so editing and OK are
			// disabled.
			if ((dist == -999999) || (!ok))
			{
				this.txtDistance.Text = "---";
				this.txtDistance.Enabled = false;
				this.btnOK.Enabled = false;
			}
			else
			{
				// For example, 12.3456 is shown as 12.35, formatted with the current culture.
				this.txtDistance.Text = Math.Round(dist, 2).ToString();
				this.txtDistance.Enabled = true;
				this.btnOK.Enabled = true;
			}
			this.txtDistance.Focus();
		}

		private void btnResetDist_Click(object sender, EventArgs e)
		{
			// Nothing is written until OK is clicked.
			this.txtDistance.Text = "0";
		}

		private void txtDistance_Enter(object sender, EventArgs e)
		{
			TextBox localTextBox = (TextBox)sender;
			// Assigning null first lets the lambda refer to itself. It unsubscribes after running,
			// so only the first click after entering the box selects all the text.
			EventHandler DoSelectAllOnEnter = null;
			DoSelectAllOnEnter = (object obj, EventArgs args) =>
			{
				localTextBox.SelectAll();
				localTextBox.Click -= DoSelectAllOnEnter;
			};

			localTextBox.Click += DoSelectAllOnEnter;
		}

		private void txtDistance_Click(object sender, EventArgs e)
		{

		}

		private void txtDistance_Leave(object sender, EventArgs e)
		{

		}
		
		private void InitLanguage()
		{
			Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "Title", "Set Distance");
			btnResetDist.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnResetDist", "Reset");
			radMainDistance.Text = OSDTranslations.ValueName(Values.DISTANCE);
			radSatDistance.Text = OSDTranslations.ValueName(Values.SATDISTANCE);
			radTotalDistance.Text = OSDTranslations.ValueName(Values.TOTALDISTANCE);
            
        }
	}
}
