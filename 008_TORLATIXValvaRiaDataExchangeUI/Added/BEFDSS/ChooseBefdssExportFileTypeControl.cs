using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.BEFDSS
{
    /// <summary>
    /// The export wizard's choice of the BEFDSS file to write (Dp, Ip, M; S only for BEFDSS v2.0,
    /// whose exports alone write it).
    /// </summary>
    public class ChooseBefdssExportFileTypeControl : UserControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.BEFDSS.ChooseBefdssExportFileTypeControl";

        private readonly ComboBox comboFileType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };

        public ChooseBefdssExportFileTypeControl()
        {
            Controls.Add(comboFileType);
            Controls.Add(new Label { Text = Translation.Txt(CLASS_NAME, "lblFileType", "BEFDSS file type"), Dock = DockStyle.Left, AutoSize = true });
            Height = comboFileType.Height;
            FillWithOutBEFDSSv2_S();
        }

        public void FillWithBEFDSSv2_S()
        {
            Fill(BefdssFileType.Dp, BefdssFileType.Ip, BefdssFileType.M, BefdssFileType.S);
        }

        public void FillWithOutBEFDSSv2_S()
        {
            Fill(BefdssFileType.Dp, BefdssFileType.Ip, BefdssFileType.M);
        }

        /// <summary>The chosen file type; the first one while nothing is chosen.</summary>
        public BefdssFileType SelectedItem()
        {
            return comboFileType.SelectedItem is BefdssFileType type ? type : (BefdssFileType)comboFileType.Items[0];
        }

        private void Fill(params BefdssFileType[] types)
        {
            var selected = comboFileType.SelectedItem;
            comboFileType.Items.Clear();
            foreach (var type in types)
                comboFileType.Items.Add(type);
            comboFileType.SelectedItem = selected != null && comboFileType.Items.Contains(selected) ? selected : types[0];
        }
    }
}
