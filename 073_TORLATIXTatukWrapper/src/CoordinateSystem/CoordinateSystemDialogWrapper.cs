/*
 * Wraps the TatukGIS coordinate-system dialog in three entry points that change its controls and
 * pack the user's choice into result objects. Two of them return a
 * TGisCoordinateSystemDialogWrapperResult holding the chosen coordinate system object. One adds a
 * save-as-default flag and the other a destination picked from a combo box. The third returns a
 * CoordinateSystemDialogWrapperResult with a name, an EPSG number and WKT text. Coordinate systems
 * cross this boundary as strings of the form "EPSG:<n>" or "WKT:<text>". GetCoordinateSystem
 * parses them and InsertWktBeforeString produces the WKT form, so text returned by
 * LaunchCoordinateSystemDialog or GetWktStringByEpsgNumber can be passed back in.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORLATIX.TatukWrapper.CoordinateSystem
{
    public class CoordinateSystemDialogWrapper
    {
        /// <summary>
        /// Fallback EPSG code used by GetCoordinateSystem whenever the input string is missing, too
        /// short, unparsable or has an unknown prefix.
        /// </summary>
        public const int WebMercator_EpsgNumber = 3857;

        private const string WKT_PREFIX = "WKT:";
        private const string EPSG_PREFIX = "EPSG:";
        /// <summary>
        /// Index where the payload starts after "EPSG:" (5 characters), and also the minimum string
        /// length GetCoordinateSystem accepts before it looks at any prefix.
        /// </summary>
        private const int EPSG_PREFIX_LENGTH = 5;
        private const int WKT_PREFIX_LENGTH = 4;
        /// <summary>
        /// Only the first three characters are compared, which is enough to tell "EPS" from "WKT".
        /// </summary>
        private const int PREFIX_CHECK_LENGTH = 3;

        private const string CLASS_NAME = "TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemDialogWrapper";

        public static TGisCoordinateSystemDialogWrapperResult ShowCoordinateSystemDialog(
            TatukGIS.NDK.TGIS_CSCoordinateSystem coordSystem,
            string formTitle = null,
            Form mainForm = null)
        {
            // The dialog is disposed when the using block ends, so every value the caller needs is
            // copied into the result before returning.
            using (var dialog = new TatukGIS.NDK.WinForms.TGIS_ControlCSSystem())
            {
                dialog.Owner = mainForm;

                if (formTitle != null)
                {
                    dialog.Text = formTitle;
                }

                // The checkbox is added on top of the stock dialog at a fixed position, and its
                // Checked state is read back only after an OK.
                var checkBox = new CheckBox();
                checkBox.Text = Translation.Txt(CLASS_NAME, "cbSetAsDefaultCS", "Save as default coordinate system");
                checkBox.Location = new System.Drawing.Point(8, 126);
                checkBox.Size = new System.Drawing.Size(230, 23);
                dialog.Controls.Add(checkBox);

                dialog.StartPosition = FormStartPosition.CenterParent;

                // On any non-OK outcome the result keeps its defaults, so CoordinateSystem stays
                // null and SetAsDefaultCoordinateSystem stays false.
                var result = new TGisCoordinateSystemDialogWrapperResult();
                if (dialog.Execute(coordSystem, null) == DialogResult.OK)
                {
                    result.DialogResult = DialogResult.OK;
                    result.CoordinateSystem = dialog.CS;
                    result.SetAsDefaultCoordinateSystem = checkBox.Checked;
                }
                else
                {
                    result.DialogResult = DialogResult.Cancel;
                }
                return result;
            }
        }

        public static TGisCoordinateSystemDialogWrapperResult ShowChangeViewerCoordinateDialog(TatukGIS.NDK.TGIS_CSCoordinateSystem coordSystem, string formTitle = null)
        {
            using (var dialog = new TatukGIS.NDK.WinForms.TGIS_ControlCSSystem())
            {
                dialog.StartPosition = FormStartPosition.CenterParent;

                if (formTitle != null)
                {
                    dialog.Text = formTitle;
                }


                // Each pair maps a destination enum value to its translated caption, and the list
                // order sets the combo box order.
                var dataSource = new List<KeyValuePair<CoordinateSystemDialogDestination, string>>();
                dataSource.Add(new KeyValuePair<CoordinateSystemDialogDestination, string>(CoordinateSystemDialogDestination.MainView, Translation.Txt(CLASS_NAME, "cdApplyToMainView", "Apply to main view (not directly to layers)")));
                dataSource.Add(new KeyValuePair<CoordinateSystemDialogDestination, string>(CoordinateSystemDialogDestination.VxLayers, Translation.Txt(CLASS_NAME, "cdApplyToVxLayers", "Apply to ValvaRia VX layers")));
                dataSource.Add(new KeyValuePair<CoordinateSystemDialogDestination, string>(CoordinateSystemDialogDestination.NotVxLayers, Translation.Txt(CLASS_NAME, "cdApplyToNonVxLayers", "Apply to non ValvaRia VX layers")));
                dataSource.Add(new KeyValuePair<CoordinateSystemDialogDestination, string>(CoordinateSystemDialogDestination.All, Translation.Txt(CLASS_NAME, "cdApplyToAll", "Apply to All")));

                var combobox = new ComboBox();
                combobox.DataSource = dataSource;
                // With DisplayMember "Value" and ValueMember "Key", the combo box shows the
                // caption, and SelectedValue returns the enum key, which is cast back on OK.
                combobox.DisplayMember = "Value";
                combobox.ValueMember = "Key";

                combobox.Text = Translation.Txt(CLASS_NAME, "cbSetAsDefaultCS", "Save as default coordinate system");
                combobox.Location = new System.Drawing.Point(8, 126);
                combobox.Size = new System.Drawing.Size(230, 23);
                dialog.Controls.Add(combobox);
                // BringToFront puts the combo box above the dialog's own controls at the same
                // location so it stays visible and clickable.
                combobox.BringToFront();

                var result = new TGisCoordinateSystemDialogWrapperResult();
                if (dialog.Execute(coordSystem) == DialogResult.OK)
                {
                    result.DialogResult = DialogResult.OK;
                    result.CoordinateSystem = dialog.CS;
                    result.Destination = (CoordinateSystemDialogDestination)combobox.SelectedValue;
                }
                else
                {
                    // Only DialogResult is set here, so Destination stays at the enum's default
                    // value and CoordinateSystem stays null.
                    result.DialogResult = DialogResult.Cancel;
                }
                return result;
            }
        }

        /// <summary>
        /// An epsgNumber above -1 takes priority over coordinateSystemWkt, and GetCoordinateSystem
        /// falls back to Web Mercator when neither is usable.
        /// </summary>
        public static CoordinateSystemDialogWrapperResult LaunchCoordinateSystemDialog(Form ownerForm, string coordinateSystemWkt = null, int epsgNumber = -1)
        {
            string formTitle = Translation.Txt(CLASS_NAME, "CoordinateSystemDialogName", "Choose coordinate system");

            using (var dialog = new TatukGIS.NDK.WinForms.TGIS_ControlCSSystem())
            {
                dialog.Owner = ownerForm;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.Height = 130;
                // RemoveAt shifts the later controls down, so three calls at index 5 remove the
                // controls originally at 5, 6 and 7, and the next call at 6 removes the one
                // originally at 9. These indexes depend on the dialog's control order at this
                // point.
                dialog.Controls.RemoveAt(5);
                dialog.Controls.RemoveAt(5);
                dialog.Controls.RemoveAt(5);
                dialog.Controls.RemoveAt(6);

                if (formTitle != null)
                {
                    dialog.Text = formTitle;
                }

                // The temporary layer only carries the starting coordinate system into Execute and
                // is disposed when this block is left.
                using (var coordSystem = GetCoordinateSystem(epsgNumber, coordinateSystemWkt))
                {
                    if (dialog.Execute(coordSystem.CS) == DialogResult.OK)
                    {
                        // Name, EPSG and WKT are copied out as plain values. The WKT gets the
                        // "WKT:" prefix so it can later be fed back through GetCoordinateSystem.
                        return new CoordinateSystemDialogWrapperResult(dialog.DialogResult, dialog.CS.FriendlyName, dialog.CS.EPSG, InsertWktBeforeString(dialog.CS.FullWKT));
                    }
                    else
                    {
                        // A cancelled dialog is reported with -1 as the EPSG number and null name
                        // and WKT, matching the "not set" value that epsgNumber uses as input.
                        return new CoordinateSystemDialogWrapperResult(DialogResult.Cancel, null, -1, null);
                    }
                }
            }
        }

        private static TatukGIS.NDK.TGIS_LayerVector GetCoordinateSystem(int epsgCode, string coordinateSystem)
        {
            var layer = new TatukGIS.NDK.TGIS_LayerVector();

            // Any non-negative code is passed straight to SetCSByEPSG, and the string argument is
            // then ignored.
            if (epsgCode > -1)
            {
                layer.SetCSByEPSG(epsgCode);
            }
            else
            {
                // The length check uses the EPSG prefix length for both forms, so a string of 4
                // characters or fewer, including a bare "WKT:", falls back to Web Mercator.
                if (!string.IsNullOrEmpty(coordinateSystem) && coordinateSystem.Length >= EPSG_PREFIX_LENGTH)
                {
                    switch (coordinateSystem.Substring(0, PREFIX_CHECK_LENGTH))
                    {
                        case "EPS":
                            // The number is read after "EPSG:". For example, "EPSG:4326" yields
                            // "4326", which parses to 4326, while "EPSG:abc" falls back to 3857.
                            var epsg = coordinateSystem.Substring(EPSG_PREFIX_LENGTH, coordinateSystem.Length - EPSG_PREFIX_LENGTH);
                            if (int.TryParse(epsg, out int parsedEpsg))
                                layer.SetCSByEPSG(parsedEpsg);
                            else
                                layer.SetCSByEPSG(WebMercator_EpsgNumber);
                            break;
                        case "WKT":
                            // Everything after "WKT:" is passed on unchanged as WKT text.
                            var wkt = coordinateSystem.Substring(WKT_PREFIX_LENGTH, coordinateSystem.Length - WKT_PREFIX_LENGTH);
                            layer.SetCSByWKT(wkt);
                            break;
                        default:
                            layer.SetCSByEPSG(WebMercator_EpsgNumber);
                            break;
                    }
                }
                else
                {
                    layer.SetCSByEPSG(WebMercator_EpsgNumber);
                }
            }
            return layer;
        }

        public static bool GetWktStringByEpsgNumber(int epsgNumber, out string wkt)
        {
            wkt = null;

            // Any non-negative number counts as success, and the returned text carries the "WKT:"
            // prefix. A negative number leaves wkt null and returns false.
            if (epsgNumber > -1)
            {
                using (TatukGIS.NDK.TGIS_LayerVector layer = new TatukGIS.NDK.TGIS_LayerVector())
                {
                    layer.SetCSByEPSG(epsgNumber);
                    wkt = InsertWktBeforeString(layer.CS.FullWKT);
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        private static string InsertWktBeforeString(string fullWkt) => WKT_PREFIX + fullWkt;
    }

    /// <summary>
    /// Immutable result of LaunchCoordinateSystemDialog. On cancel it holds DialogResult.Cancel, a
    /// null name, -1 as the EPSG number and a null WKT.
    /// </summary>
    public class CoordinateSystemDialogWrapperResult
    {
        public readonly DialogResult DialogResult;
        public readonly string CoordinateSystemName;
        public readonly int EpsgNumber;
        public readonly string WktString;

        public CoordinateSystemDialogWrapperResult(DialogResult dialogResult, string coordinateSystemName, int epsgNumber, string wktString)
        {
            DialogResult = dialogResult;
            CoordinateSystemName = coordinateSystemName;
            EpsgNumber = epsgNumber;
            WktString = wktString;
        }
    }

    /// <summary>
    /// Mutable result filled by the dialog methods. Only the properties relevant to the method that
    /// filled it are set, and the rest keep their defaults.
    /// </summary>
    public class TGisCoordinateSystemDialogWrapperResult
    {
        public DialogResult DialogResult { get; set; }
        public TatukGIS.NDK.TGIS_CSCoordinateSystem CoordinateSystem { get; set; }
        public bool SetAsDefaultCoordinateSystem { get; set; }
        public CoordinateSystemDialogDestination Destination { get; set; }
    }
}
