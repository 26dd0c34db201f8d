using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Inspections.Temperature
{
    /// <summary>
    /// Shows the temperatures recorded along an inspection (ribbon MEASSUREMENT_TEMPERATURE): the points of its
    /// temperature measurements ("TEM", as the measurement recorder stores them: distance and value per point).
    /// </summary>
    public static class TemperatureBuilder
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Inspections.Temperature.TemperatureBuilder";
        private const string TEMPERATURE = "TEM";

        public static void LoadTemperatureForInspection(WCProject project, Guid inspectionId)
        {
            var points = project.UserDatabase.ExecuteFunc(context =>
                (from mes in context.SECMES
                 where mes.MES_Inspection_FK == inspectionId && mes.MES_Type == TEMPERATURE && mes.MES_Deleted == null
                 join mp in context.SECMP on mes.MES_PK equals mp.MP_Measurement_FK
                 orderby mes.MES_Date, mp.MP_SortOrder
                 select new { mes.MES_Date, mp.MP_X_Value, mp.MP_Y_Value }).ToArray());

            if (points.Length == 0)
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "NoTemperature", "No temperature was recorded for this inspection."),
                    Translation.Txt(CLASS_NAME, "Title", "Temperature"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var form = new Form { Text = Translation.Txt(CLASS_NAME, "Title", "Temperature"), Width = 420, Height = 460, StartPosition = FormStartPosition.CenterParent })
            {
                var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
                list.Columns.Add(Translation.Txt(CLASS_NAME, "ColRecorded", "Recorded"), 140);
                list.Columns.Add(Translation.Txt(CLASS_NAME, "ColDistance", "Distance"), 100, HorizontalAlignment.Right);
                list.Columns.Add(Translation.Txt(CLASS_NAME, "ColTemperature", "Temperature"), 100, HorizontalAlignment.Right);
                foreach (var point in points)
                    list.Items.Add(new ListViewItem(new[] { point.MES_Date?.ToString("g") ?? string.Empty, point.MP_X_Value?.ToString("0.00") ?? string.Empty, point.MP_Y_Value?.ToString("0.0") ?? string.Empty }));
                form.Controls.Add(list);
                form.ShowDialog();
            }
        }
    }
}
