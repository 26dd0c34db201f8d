/*
 * Builds a read-only overview of what each enabled video device supports, shown as four grids on
 * tabs: functions, values, OSD objects and other features. On load it creates a ValvaRiaCOMM, then
 * FillGrids runs two passes. The first pass adds one column per enabled device, keyed by its
 * DeviceID text, and one row per entry that passes the IsValid filters. The second pass creates
 * each device and writes its answers into those rows by counting filtered entries, so both passes
 * must walk the tables in the same order with the same filters. Double-clicking a row header on
 * the functions or values grid lists the devices marked for that row.
 */
namespace TORLATIX.MiraRio.UI
{
    using System;
    using System.Windows.Forms;
    using global::ValvaRia.VideoInterfaces;
    //-------------------------------------------------------------------------


    partial class dlgAllDeviceFeatures : Form
    {
        //-------------------------------------------------------------------------
        #region Internals

        private ValvaRiaCOMM m_wc;

        #endregion

        //-------------------------------------------------------------------------
        #region private methods

        #endregion


        //-------------------------------------------------------------------------
        #region public methods

        public dlgAllDeviceFeatures()
        {
            InitializeComponent();
        }

        private void dlgAllDeviceFeatures_Load(object sender, EventArgs e)
        {
            // FillGrids reads the device, function and value tables through m_wc, so it must be
            // created before FillGrids runs; each Load makes a new instance.
            m_wc = new ValvaRiaCOMM();
            FillGrids();
        }

        private void grdDeviceFunctions_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView grd = (DataGridView)sender;
            // The row header holds the function or value name that FillGrids wrote, so the message
            // starts with that name.
            string strOut = (string)grd.Rows[e.RowIndex].HeaderCell.Value + Environment.NewLine + "is supported by the following devices:" + Environment.NewLine + Environment.NewLine;
            for (int i = 0; i < grd.Columns.Count; i++)
            {
                // Both "X" and "X + set" start with "X", so on the values grid a device counts
                // whether or not it can also set the value; empty cells are null and are skipped.
                if (grd.Rows[e.RowIndex].Cells[i].Value != null &&
                    ((string)grd.Rows[e.RowIndex].Cells[i].Value).StartsWith("X"))
                {
                    // A column header is manufacturer and device name on two lines; replacing the
                    // line break gives a one-line entry such as "Maker - Name".
                    strOut += grd.Columns[i].HeaderText.Replace(Environment.NewLine, " - ") + Environment.NewLine;

                }
            }
            MessageBox.Show(strOut);
        }

        private void FillGrids()
        {
            DeviceTableEntry[] dev = m_wc.GetAvailableDevices();
            FunctionTableEntry[] fkt = m_wc.GetAvailableFunctions();
            ValueTableEntry[] val = m_wc.GetAvailableValues();


            // All four grids are cleared first so that another call does not stack duplicate
            // columns or rows on the old ones.
            grdDeviceFunctions.Columns.Clear();
            grdDeviceFunctions.Rows.Clear();
            grdDeviceValues.Columns.Clear();
            grdDeviceValues.Rows.Clear();
            grdDeviceObjects.Columns.Clear();
            grdDeviceObjects.Rows.Clear();
            grdOtherFeatures.Columns.Clear();
            grdOtherFeatures.Rows.Clear();

            string strValues;

            // Disabled devices get no column, and the second pass skips them with the same test,
            // so no cell lookup names a missing column.
            foreach (DeviceTableEntry d in dev)
            {
                if (IsValidDevice(d))
                { 
                    grdDeviceFunctions.Columns.Add(d.DeviceID.ToString(), d.Manufacturer + Environment.NewLine + d.DeviceName);
                    grdDeviceValues.Columns.Add(d.DeviceID.ToString(), d.Manufacturer + Environment.NewLine + d.DeviceName);
                    grdDeviceObjects.Columns.Add(d.DeviceID.ToString(), d.Manufacturer + Environment.NewLine + d.DeviceName);
                    grdOtherFeatures.Columns.Add(d.DeviceID.ToString(), d.Manufacturer + Environment.NewLine + d.DeviceName);
                }
            }
            // A 200-pixel row header leaves room for the function, value and object names used as
            // row labels.
            grdDeviceFunctions.RowHeadersWidth = 200;
            grdDeviceValues.RowHeadersWidth = 200;
            grdDeviceObjects.RowHeadersWidth = 200;
            grdOtherFeatures.RowHeadersWidth = 200;

            foreach (FunctionTableEntry f in fkt)
            {
                // The table is read only up to AllErrors; later entries get no row. The second
                // pass stops at the same entry, so the two row counts stay equal.
                if (f.FunctionID == Functions.AllErrors)
                    break;
                if (IsValidFunction(f))
                {
                    int idx = grdDeviceFunctions.Rows.Add();
                    grdDeviceFunctions.Rows[idx].HeaderCell.Value = f.FunctionID.ToString();
                }
            }
            foreach (ValueTableEntry v in val)
            {
                if (IsValidValue(v))
                {
                    int idx = grdDeviceValues.Rows.Add();
                    grdDeviceValues.Rows[idx].HeaderCell.Value = v.ValueID.ToString();
                }                
            }

            // Enum.GetValues returns the members in the same order on every call, which keeps
            // these rows aligned with the idx2 count in the second pass.
            foreach(global::ValvaRia.VideoInterfaces.OSDObjects o in Enum.GetValues(typeof(global::ValvaRia.VideoInterfaces.OSDObjects)))
            {
                if (IsValidObject(o))
                {
                    int idx = grdDeviceObjects.Rows.Add();
                    grdDeviceObjects.Rows[idx].HeaderCell.Value = o.ToString();
                }
            }

            {
                // These five labels fix the row order of the other-features grid; the per-device
                // blocks further down must fill the rows in exactly this order.
                int idx = grdOtherFeatures.Rows.Add();
                grdOtherFeatures.Rows[idx].HeaderCell.Value = "screen width";
                idx = grdOtherFeatures.Rows.Add();
                grdOtherFeatures.Rows[idx].HeaderCell.Value = "screen height";
                idx = grdOtherFeatures.Rows.Add();
                grdOtherFeatures.Rows[idx].HeaderCell.Value = "manual OSD objects";
                idx = grdOtherFeatures.Rows.Add();
                grdOtherFeatures.Rows[idx].HeaderCell.Value = "distance unit";
                idx = grdOtherFeatures.Rows.Add();
                grdOtherFeatures.Rows[idx].HeaderCell.Value = "pan/tilt mode";

                foreach (DeviceTableEntry d in dev)
                {
                    if (IsValidDevice(d))
                    { 
                        // One device instance answers every query for that device's column in all
                        // four grids.
                        DeviceBase db = m_wc.CreateDeviceInstance(d);

                        // idx2 counts only the entries that pass the filter, so it equals the row
                        // index that the first pass gave the same entry.
                        int idx2 = 0;
                        foreach (FunctionTableEntry f in fkt)
                        {
                            if (f.FunctionID == Functions.AllErrors)
                                break;
                            if (IsValidFunction(f))
                            {

                                // A result of 0 marks the function as supported with "X"; any
                                // other result leaves the cell empty.
                                if ((int)db.CheckFunction(f.FunctionID) == 0)
                                    grdDeviceFunctions.Rows[idx2].Cells[d.DeviceID.ToString()].Value = "X";
                                idx2++;
                            }
                        }
                        idx2 = 0;
                        foreach (ValueTableEntry v in val)
                        {
                            if (IsValidValue(v))
                            {
                                if ((int)db.CheckValue(v.ValueID) == 0)
                                {
                                    strValues = "X";
                                    // The set check runs only for values the device can read, so a
                                    // cell reads "X" or "X + set" and never "+ set" alone.
                                    if ((int)db.CheckValueSet(v.ValueID) == 0)
                                        strValues += " + set";
                                    grdDeviceValues.Rows[idx2].Cells[d.DeviceID.ToString()].Value = strValues;
                                }
                                idx2++;
                            }
                        }

                        idx2 = 0;
                        foreach (global::ValvaRia.VideoInterfaces.OSDObjects o in Enum.GetValues(typeof(global::ValvaRia.VideoInterfaces.OSDObjects)))
                        {
                            if (IsValidObject(o))
                            {
                                // Every valid object gets a cell value, an empty string when
                                // CheckObject returns null. Each flag that is true adds a short
                                // code and a space, so CanOnOff plus CanPosition gives "On Pos ".
                                strValues = "";
                                global::ValvaRia.VideoInterfaces.ObjectTableEntry ot = db.CheckObject(o);
                                if (ot != null)
                                {
                                    if (ot.CanOnOff)
                                        strValues += "On ";
                                    if (ot.CanToggle)
                                        strValues += "Tg ";
                                    if (ot.CanPosition)
                                        strValues += "Pos ";
                                    if (ot.CanToggleContent)
                                        strValues += "Co ";
                                    if (ot.CanFormat)
                                        strValues += "Fo ";
                                }
                                grdDeviceObjects.Rows[idx2].Cells[d.DeviceID.ToString()].Value = strValues;
                                idx2++;
                            }
                        }

                        DataGridViewCell dgc;
                        idx2 = 0;
                        // global::ValvaRia.VideoInterfaces.Functions.ScreenWidth
                        {
                            dgc = grdOtherFeatures.Rows[idx2].Cells[d.DeviceID.ToString()];
                            // The width comes from QueryFeature and is written as returned, as
                            // decimal text.
                            int iRet = db.QueryFeature(global::ValvaRia.VideoInterfaces.Functions.ScreenWidth, 0);
                            dgc.Value = iRet.ToString();
                            idx2++;
                        }
                        // global::ValvaRia.VideoInterfaces.Functions.ScreenHeight
                        {
                            dgc = grdOtherFeatures.Rows[idx2].Cells[d.DeviceID.ToString()];
                            int iRet = db.QueryFeature(global::ValvaRia.VideoInterfaces.Functions.ScreenHeight, 0);
                            dgc.Value = iRet.ToString();
                            idx2++;
                        }
                        // global::ValvaRia.VideoInterfaces.Functions.OSD_Needs_Update
                        {
                            dgc = grdOtherFeatures.Rows[idx2].Cells[d.DeviceID.ToString()];
                            int iRet = db.QueryFeature(global::ValvaRia.VideoInterfaces.Functions.OSD_Needs_Update, 0);
                            // Only a result of exactly 1 shows "X"; 0 or any other number leaves
                            // the cell blank.
                            if (iRet == 1)
                                dgc.Value = "X";
                            else
                                dgc.Value = "";
                            idx2++;
                        }
                        // Distance unit
                        {
                            dgc = grdOtherFeatures.Rows[idx2].Cells[d.DeviceID.ToString()];
                            // The distance unit is read straight from the device's
                            // m_DevDistanceUnit field and not through QueryFeature.
                            dgc.Value = db.m_DevDistanceUnit.ToString();
                            idx2++;
                        }
                        // Pan/Tilt Mode
                        {
                            dgc = grdOtherFeatures.Rows[idx2].Cells[d.DeviceID.ToString()];
                            // The pan/tilt mode is shown as the raw integer that QueryFeature
                            // returns.
                            int iRet = db.QueryFeature(global::ValvaRia.VideoInterfaces.Functions.GetPanTiltMode, 0);
                            dgc.Value = iRet.ToString();
                            idx2++;
                        }
                    }
                }
            }
        }

        #endregion

        //-------------------------------------------------------------------------
        #region private methods

        private bool IsValidDevice(DeviceTableEntry dte)
        {
            // Every disabled device is left out.
            if (dte.Enabled == true)
                return true;
            // A device that is not enabled gets no column and is never created.
            return false;
        }


        private bool IsValidFunction(FunctionTableEntry fkt)
        {
            // These four function IDs are excluded, and both passes of FillGrids rely on this
            // exclusion to keep row indices aligned.
            switch (fkt.FunctionID)
            {
                case Functions.AllFunctions:
                case Functions.ErrorReset:
                case Functions.SwitchErrors:
                case Functions.SwitchLogging:
                    return false;
            }
            return true;
        }

        private bool IsValidValue(ValueTableEntry val)
        {
            // Values are excluded when they are AllValues or Link_Active, or when the table entry
            // is flagged IsInternal.
            switch (val.ValueID)
            {
                case Values.AllValues:
                case Values.Link_Active:
                    return false;
            }
            if (val.IsInternal == true)
                return false;

            return true;
        }

        private bool IsValidObject(global::ValvaRia.VideoInterfaces.OSDObjects obj)
        {
            // Only the AllOsdObjects member is excluded; every other OSDObjects member gets a row.
            switch (obj)
            {
                case global::ValvaRia.VideoInterfaces.OSDObjects.AllOsdObjects:
                    return false;
            }

            return true;
        }

        #endregion
    }
}
