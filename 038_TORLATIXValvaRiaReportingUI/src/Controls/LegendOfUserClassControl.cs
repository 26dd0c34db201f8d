/*
 * Shows one row of a user-defined legend: two texts, a colour and a from/to range, all bound
 * through a BindingSource to a single LegendOfUserClassModel. The row also keeps the list holding
 * the models of every row. IsDuplicated compares against that list, and btnDelete_Click removes
 * this row's model from it. After Load, any edit raises SomethingChanged, so a host can re-check
 * IsDuplicated and IsDamageToLessThenFrom. Those getters also colour the offending editor yellow,
 * or reset it to white.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using Infragistics.Win.UltraWinEditors;
using System.Drawing;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    public partial class LegendOfUserClassControl : UserControl
    {
        //define name of the class for translation
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.UI.Controls.LegendOfUserClassControl";

        /// <summary>
        /// Raised with this control as the sender, both for field edits and just before a delete.
        /// </summary>
        public event EventHandler SomethingChanged;

        private readonly LegendOfUserClassModel m_legendOfUserClassModel;

        /// <summary>
        /// The constructor stores the caller's list reference, so removals here change the host's
        /// list.
        /// </summary>
        private readonly List<LegendOfUserClassModel> m_legendOfUserClassModels;

        public bool IsDuplicated
        {
            get
            {
                // Except leaves out this row's own model, so the row never matches itself. If
                // another row has RangeFrom 5 and this editor shows 5, the All test fails and the
                // field turns yellow.
                decimal rangeFrom = Convert.ToDecimal(uneValueFrom.Value);
                if (m_legendOfUserClassModels.Except(new[] { m_legendOfUserClassModel }).All(x => x.RangeFrom != rangeFrom))
                {
                    uneValueFrom.BackColor = Color.White;
                    return false;
                }
                else
                {
                    uneValueFrom.BackColor = Color.Yellow;
                    return true;
                }
            }
        }

        public bool IsDamageToLessThenFrom
        {
            get
            {
                decimal rangeFrom = Convert.ToDecimal(uneValueFrom.Value);
                // For example, from 10 and to 5 returns true and marks the To editor yellow. Equal
                // values pass.
                if (Convert.ToDecimal(uneValueTo.Value) < rangeFrom)
                {
                    uneValueTo.BackColor = Color.Yellow;
                    return true;
                }
                else
                {
                    uneValueTo.BackColor = Color.White;
                    return false;
                }
            }
        }

        public LegendOfUserClassControl(List<LegendOfUserClassModel> legendOfUserClassModels, LegendOfUserClassModel legendOfUserClassModel, bool readOnly = false)
        {
            InitializeComponent();
            InitializeTranslations();

            m_legendOfUserClassModels = legendOfUserClassModels;
            m_legendOfUserClassModel = legendOfUserClassModel;
            legendUserColorModelBindingSource.DataSource = m_legendOfUserClassModel;

            // Read-only disables the editors, but the delete button's Enabled state still comes
            // from its binding.
            if (readOnly)
            {
                DisableFields();
            }
        }

        private void DisableFields()
        {
            tbTextA.Enabled = false;
            tbTextB.Enabled = false;
            uneValueFrom.Enabled = false;
            uneValueTo.Enabled = false;
            ultraColorPicker.Enabled = false;
        }

        private void InitializeTranslations()
        {
            this.lblRange.Text = Translation.Txt(CLASS_NAME, "btnRange", "Range");

            ToolTip btnDeleteTip = new ToolTip();
            btnDeleteTip.SetToolTip(this.btnDelete, Translation.Tip(CLASS_NAME, "btnDelete", "Delete"));
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Listeners are notified while the model is still in the shared list. Dispose then
            // detaches this control from its parent.
            HandleSomethingChanged(this, e);
            m_legendOfUserClassModels.Remove(m_legendOfUserClassModel);
            this.Dispose();
        }

        private void LegendOfUserClassControl_Load(object sender, EventArgs e)
        {
            // Because the handlers are attached only on Load, changes made before the control is
            // first shown raise no SomethingChanged.
            tbTextA.TextChanged += HandleSomethingChanged;
            tbTextB.TextChanged += HandleSomethingChanged;
            uneValueFrom.ValueChanged += HandleSomethingChanged;
            uneValueTo.TextChanged += HandleSomethingChanged;
            ultraColorPicker.ColorChanged += HandleSomethingChanged;
        }

        private void HandleSomethingChanged(object sender, EventArgs e)
        {
            // With no subscribers, changes are silently ignored.
            if (SomethingChanged != null)
                SomethingChanged(this, e);
        }
    }
}
