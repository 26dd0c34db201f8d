#pragma warning disable 0108

namespace TORLATIX.ValvaRia.Reporting.UI
{
    using TORLATIX.ValvaRia.Standards.UI;
    using System;
    using System.Collections.Generic;
    using System.Drawing.Design;
    using System.Windows.Forms;

    using TORLATIX.ValvaRia.Reporting;
    using TORLATIX.ValvaRia.Reporting.Base.Models;
    using TORLATIX.Core;
    using TORLATIX.ValvaRia.Data;
    using TORLATIX.Core.UI;
    using TORLATIX.ValvaRia.Reporting.Base;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Template;
    using Infragistics.Shared;
    using TORLATIX.ValvaRia.Standards;
    using TORLATIX.Net;
    using Infragistics.Win;
    using System.Linq;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.Misc;

    public partial class ReportCenter : System.Windows.Forms.Form
    {
        public delegate void ApplyKeyFeatureCallback();

        public class PictureNumberFormat_KV
        {
            public PictureNumberFormat Key { get; set; }
            public String Value { get; set; }
        }
    }

    public static class ReportCenterExtensions
    {
        /// <summary>
        /// Selects the format only when the combo box's data source is a list of
        /// PictureNumberFormat_KV containing that key. Any other data source type, or a missing
        /// key, leaves the current selection unchanged.
        /// </summary>
        public static void SetPictureFormat(this System.Windows.Forms.ComboBox cb, PictureNumberFormat format)
        {
            var ds = cb.DataSource as List<ReportCenter.PictureNumberFormat_KV>;
            if (ds != null && ds.Any(x => x.Key == format))
            {
                cb.SelectedValue = format;
            }
        }

        /// <summary>
        /// Clamps the value into the control's range, because assigning NumericUpDown.Value outside
        /// Minimum..Maximum throws. With a range of 0..100, 150 becomes 100 and -5 becomes 0.
        /// </summary>
        public static void SetValueSafe(this System.Windows.Forms.NumericUpDown numUpDownControl, Decimal value)
        {
            if (value < numUpDownControl.Minimum)
            {
                value = numUpDownControl.Minimum;
            }
            else if (value > numUpDownControl.Maximum)
            {
                value = numUpDownControl.Maximum;
            }
            numUpDownControl.Value = value;
        }
    }
}
