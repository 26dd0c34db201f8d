/*
 * Drives the wizard's export-options page. It picks a media-renaming pattern in the renaming
 * control from the exchange file's schema type, and turns radio-button and checkbox choices into
 * values on m_configInfo. Some choices are saved straight to _uiConfig. DefaultPattern depends on
 * TrySelectPattern to search the pattern combo. The limit-export handlers read three checkboxes
 * into a three-bit number and cast it to the matching enum.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.DataExchange.UI.Controls;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Model;
using TORLATIX.ValvaRia.DataExchange.Standards;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI;
using TORLATIX.ValvaRia.MediaRenaming;
using ConfigInfo = TORLATIX.ValvaRia.Database.Model.ConfigInfo;
using DbConnectionProperties = TORLATIX.ValvaRia.Database.Model.DbConnectionProperties;
using FileName = TORLATIX.ValvaRia.Database.Model.FileName;
using MediaRenamingSetup = TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public partial class Wizard : WizardUI
    {
        /// <summary>
        /// Tries three strategies in turn and stops at the first that applies. First, the stored
        /// pattern is used if its name contains the format name. Second, a few formats with fixed
        /// pattern names get their own lookup. Last, the stored pattern is picked by exact name.
        /// </summary>
        private void DefaultPattern()
        {
            string exchangeFormatName = m_fileName?.SchemaType;
            // If this returns null, the method exits and the combo keeps whatever selection it
            // already had.
            Pattern defaultPattern = MediaRenamingSetup.RenamingConfig.GetRenamingPattern(null);

            if (defaultPattern == null)
            {
                return;
            }

            // The match ignores case, so a pattern whose name includes the schema type is treated
            // as meant for that format and is found by partial match.
            if (defaultPattern.Name.ContainsCaseLess(exchangeFormatName))
            {
                // The checkbox is set before the search. The retry further down shows that this
                // checkbox decides which patterns the combo search can find.
                if (defaultPattern.Name == "Custom")
                {
                    renamingSelectionControl.UseCustomCheckbox.Checked = true;
                }

                TrySelectPattern(defaultPattern.Name, false);

                return;
            }

            // For these formats the search first runs with the custom box unchecked, then again
            // with it checked. For example, "DDMS v2" is shortened to "DDMS" and "NZPIM3 MOATA" is
            // mapped to "NZ, NZPIM3 Aukland".
            if (exchangeFormatName.ContainsCaseLess("BEFDSS") || exchangeFormatName.ContainsCaseLess("DDMS") || exchangeFormatName == "NZPIM3 MOATA")
            {
                renamingSelectionControl.UseCustomCheckbox.Checked = false;
                if (exchangeFormatName.ContainsCaseLess("DDMS"))
                {
                    exchangeFormatName = "DDMS";
                }
                else if (exchangeFormatName == "NZPIM3 MOATA")
                {
                    exchangeFormatName = "NZ, NZPIM3 Aukland";
                }

                if (TrySelectPattern(exchangeFormatName, false))
                {
                    return;
                }

                renamingSelectionControl.UseCustomCheckbox.Checked = true;
                TrySelectPattern(exchangeFormatName, false);

                return;
            }


            // Fallback for other formats: the stored pattern is selected only where a combo item's
            // name equals it exactly.
            if (defaultPattern.Name == "Custom")
            {
                renamingSelectionControl.UseCustomCheckbox.Checked = true;
            }

            TrySelectPattern(defaultPattern.Name, true);
        }

        /// <summary>
        /// Scans the combo items in order and selects the first match. With mustBeEqual the name
        /// must be equal, otherwise a case-sensitive substring is enough, so "DDMS" matches "DDMS
        /// 2.0". Null items never match a substring search. If nothing matches, it returns false
        /// and leaves the selection as it was.
        /// </summary>
        private bool TrySelectPattern(string patternName, bool mustBeEqual)
        {
            Func<Pattern, string, bool> func =
                (item, name) => mustBeEqual ? item?.Name == name : item?.Name.Contains(name) == true;
            for (int i = 0; i < renamingSelectionControl.PatternsCombo.Items.Count; i++)
            {
                if (func((Pattern)renamingSelectionControl.PatternsCombo.Items[i], patternName))
                {
                    renamingSelectionControl.PatternsCombo.SelectedIndex = i;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Each toggle is saved to the UI config right away rather than when the wizard finishes.
        /// </summary>
        private void cbxCreateMultipleInspections_CheckedChanged(object sender, EventArgs e)
        {
            _uiConfig.CreateMultipleInspections = cbxCreateMultipleInspections.Checked;
            _uiConfig.Save();
        }


        /// <summary>
        /// A separate section node forces "export all by filter" and locks the other choices.
        /// Unchecking it unlocks them but keeps the forced selection.
        /// </summary>
        private void checkBoxInterlisSeparateSecNode_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxInterlisSeparateSecNode.Checked)
            {
                rbtnExportOnlySections.Enabled = false;
                rbtnExportOnlyLaterals.Enabled = false;
                rbtnExportOnlyManholes.Enabled = false;
                rbtnExportAllByFilter.Enabled = false;
                rbtnExportAllByFilter.Checked = true;
            }
            else
            {
                rbtnExportOnlySections.Enabled = true;
                rbtnExportOnlyLaterals.Enabled = true;
                rbtnExportOnlyManholes.Enabled = true;
                rbtnExportAllByFilter.Enabled = true;
            }
        }

        private void UpdateConfigMediaFilesSettings()
        {
            // Exclude takes precedence over skip-copy. When neither radio button is checked, media
            // files are copied.
            m_configInfo.MediaFilesSettings = 
                radioExcludeMediaFiles.Checked ? MediaFilesOptions.Excluded : 
                    radioSkipMediaFilesCopy.Checked ? MediaFilesOptions.SkipCopying : 
                        MediaFilesOptions.Copied;

        }


        private void radioExcludeMediaFiles_CheckedChanged(object sender, EventArgs e)
        {
            // Presets only apply to media files, so they are disabled while media files are
            // excluded.
            if (radioExcludeMediaFiles.Checked)
            {
                groupBoxPredefinedPresets.Enabled = false;
            }
            else
            {
                groupBoxPredefinedPresets.Enabled = true;
            }

            UpdateConfigMediaFilesSettings();
        }

        /// <summary>
        /// Runs on focus loss and replaces each invalid file-name or path character with an
        /// underscore. For example, "a:b" becomes "a_b" on Windows.
        /// </summary>
        void TxtDanDasExportTypeFileNameLostFocus(object sender, EventArgs e)
        {
            if (sender is TextBox box)
            {
                string txtDanDasExportTypeText = box.Text;
                string invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
                Regex regex = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));
                box.Text = regex.Replace(txtDanDasExportTypeText, "_");
            }
        }

        private void cbxIsyBauExport_CheckedChanged(object sender, EventArgs e)
        {
            // The bits come from the primary checkboxes, which the helpers below never change, so
            // reading them first or last gives the same result.
            int result = GetLimitExportedBit();

            EnableDisableSectionCheckbox();

            EnableDisableLateralCheckbox();

            EnableDisableManholeCheckbox();
            
            m_configInfo.LimitExportedData = (LimitExportedData)result;
        }

        /// <summary>
        /// Each separate-data checkbox can only be used while its primary checkbox is checked.
        /// Unchecking the primary also clears it, so the separate-data bits never outlive their
        /// primary bits.
        /// </summary>
        private void EnableDisableManholeCheckbox()
        {
            if (cbxExportOnlyNodes.Checked)
            {
                cbxExportOnlyNodesIntoSeparateData.Enabled = true;
            }
            else
            {
                cbxExportOnlyNodesIntoSeparateData.Enabled = false;
                cbxExportOnlyNodesIntoSeparateData.Checked = false;
            }
        }

        private void EnableDisableLateralCheckbox()
        {
            if (cbxExportOnlyLaterals.Checked)
            {
                cbxExportOnlyLateralsIntoSeparateData.Enabled = true;
            }
            else
            {
                cbxExportOnlyLateralsIntoSeparateData.Enabled = false;
                cbxExportOnlyLateralsIntoSeparateData.Checked = false;
            }
        }

        private void EnableDisableSectionCheckbox()
        {
            if (cbxExportOnlySections.Checked)
            {
                cbxExportOnlySectionsIntoSeparateData.Enabled = true;
            }
            else
            {
                cbxExportOnlySectionsIntoSeparateData.Enabled = false;
                cbxExportOnlySectionsIntoSeparateData.Checked = false;
            }
        }

        private void cbxExportIntoSeparateData_CheckedChanged(object sender, EventArgs e)
        {
            int result = LimitExportDataIntoSeparateGetExchangeBit();

            m_configInfo.LimitExportDataIntoSeparateData = (LimitExportDataIntoSeparateData)result;
        }

        /// <summary>
        /// Builds a binary string in the order nodes, laterals, sections, so sections is 1,
        /// laterals 2 and nodes 4. For example, sections and nodes checked gives "101", which is 5.
        /// Nothing checked gives 0.
        /// </summary>
        private int GetLimitExportedBit()
        {
            string sect = Convert.ToInt32(cbxExportOnlySections.Checked).ToString();
            string lats = Convert.ToInt32(cbxExportOnlyLaterals.Checked).ToString();
            string nodes = Convert.ToInt32(cbxExportOnlyNodes.Checked).ToString();

            return Convert.ToInt32(nodes + lats + sect, 2);
        }

        /// <summary>
        /// Uses the same bit layout as GetLimitExportedBit, applied to the separate-data
        /// checkboxes.
        /// </summary>
        private int LimitExportDataIntoSeparateGetExchangeBit()
        {
            string sect = Convert.ToInt32(cbxExportOnlySectionsIntoSeparateData.Checked).ToString();
            string lats = Convert.ToInt32(cbxExportOnlyLateralsIntoSeparateData.Checked).ToString();
            string nodes = Convert.ToInt32(cbxExportOnlyNodesIntoSeparateData.Checked).ToString();

            return Convert.ToInt32(nodes + lats + sect, 2);
        }

        private void comboMiraculixTemplate_ValueChanged(object sender, EventArgs e)
        {
            // Only Miraculix imports store a template. A blank or cleared selection keeps the
            // previously saved template name.
            if (IsMiraculixImport())
            {
                var templateName = comboMiraculixTemplate.SelectedItem?.DataValue as string;
                if (templateName != null && !string.IsNullOrWhiteSpace(templateName))
                {
                    _uiConfig.MiraculixMappingFileName = templateName;
                    _uiConfig.Save();
                }
            }
        }
    }
}
