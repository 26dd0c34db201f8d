/*
 * Part of ValvaRiaCOMM that resolves values the class computes itself rather than reading from a
 * device: distance unit conversions, clock and date, counters, speeds, inclination and connection
 * statistics. It routes OSD object checks to the attached or alternate device registered for
 * Functions.CheckObject, depending on UseAlternateFunctions. It builds object arrays from
 * settings, switches manual objects, forwards IST robot and mouse calls, and opens the
 * configuration dialogs. Dialogs that change configuration save their settings and re-run Init
 * only when the class is already initialized, and the Xchg methods expose device lists and status
 * as plain lists.
 */
using System;
using TORLATIX.Core;
using System.Collections;
using System.Collections.ObjectModel;  // for collection
using System.Collections.Generic;  // for List
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Forms.VisualStyles;
using ValvaRia.VideoInterfaces;
using TORLATIX.PhotoAssistant.Core;
using TORLATIX.MiraRio.DevUI;
using TORLATIX.MiraRio.UI;
using Values = ValvaRia.VideoInterfaces.Values;

namespace TORLATIX.MiraRio
{
    public partial class ValvaRiaCOMM
	{
		#region - private functions ---------------------------------



		/// <summary>
		/// IsValid starts true and is changed only by the GetValue calls, the CON_ cases or the
		/// default branch, so counters, speeds and clock values are always reported valid. An
		/// unknown ID yields ERR_RETVALUE with IsValid false.
		/// </summary>
		private double GetInternalValue(Values valueID, out bool IsValid)  // all functional device specifc types needs to be handled extra as they are not uniquely defined. Eg. multiple ArmRotation possible
        {
            double RetVal = 0;
            DateTime now;
            IsValid = true;

			switch (valueID)
			{
				case Values.CurrentDistance:
					RetVal = GetValue(m_CurrentDistance, out IsValid);
					break;

				case Values.OSD_Distance:
					// With the app set to feet, the stored distance is multiplied by 0.3048, so a
					// stored 10 returns 3.048; otherwise it is returned unchanged.
					if (m_AppDistanceUnit == DistanceUnits.feet)        // feet --> m
						RetVal = GetValue(m_CurrentDistance, out IsValid) * 0.3048;
					else
						RetVal = GetValue(m_CurrentDistance, out IsValid);
					break;
				// The factors here are the reverse of OSD_Distance: with feet the stored value is
				// returned as is, otherwise it is divided by 0.3048, so a stored 3.048 returns 10.
				case Values.OSD_DistanceReelLeft:
					if (m_AppDistanceUnit == DistanceUnits.feet)        // feet --> m
						RetVal = GetValue(m_CurrentDistance, out IsValid);
					else
						RetVal = GetValue(m_CurrentDistance, out IsValid) / 0.3048;
					break;

				// Whole seconds since midnight, with the fraction cut by the int cast: 13:30:15.7
				// gives 46800 + 1800 + 15 = 48615.
				case Values.OSD_Time:
					now = DateTime.Now;
					RetVal = (int)now.TimeOfDay.TotalSeconds;
					break;
				// Taking .Date first drops the time, so the OLE Automation date is a whole day
				// number with no fractional part.
				case Values.OSD_Date_oADate:
					now = DateTime.Now;
					now = now.Date;
					RetVal = now.ToOADate();			// to get back to a date vb.NET: Dim DateNow As Date = Date.FromOADate(123.123) 
					break;
				case Values.OSD_NumberVCR:
					RetVal = m_ValVCRCounter;
					break;
				case Values.OSD_NumberPhotos:
					RetVal = m_ValPhotoCounter;
					break;
                case Values.OSD_NumberJoints:
                    RetVal = m_valJointCounter;
                    break;
                case Values.DistMainSpeedCurr:
					RetVal = m_DistMainSpeedCurr;
					break;
				case Values.DistSatSpeedCurr:
					RetVal = m_DistSatSpeedCurr;
					break;
				// Any current distance other than DistanceMain falls to the satellite speed.
				case Values.DistCurrentSpeedCurr:
					if (m_CurrentDistance == Values.DistanceMain)
						RetVal = m_DistMainSpeedCurr;
					else
						RetVal = m_DistSatSpeedCurr;
					break;
				case Values.OSD_InclinationLOffset:
					RetVal = m_InclinationLOffset;
					break;
				case Values.OSD_InclinationLSlopeTronix:
					// The raw left inclination plus the stored offset, in the same unit as the
					// InclinationL value.
					RetVal = GetValue(Values.InclinationL, out IsValid) + m_InclinationLOffset;
					break;
				// Treats inclination plus offset as a percent grade and converts it to degrees: 8
				// plus an offset of 2 gives 10 %, and atan(0.1) is about 5.71 degrees. IsValid
				// comes from the InclinationL read.
				case Values.OSD_InclinationLSlopePercent:
					RetVal = Math.Atan((GetValue(Values.InclinationL, out IsValid) + m_InclinationLOffset) / 100) / (Math.PI / 180);
					break;


					// Special handling:
				case Values.CON_TelTimesOutput:
                    if (m_DeviceInstances[0].cs is not null)
						RetVal = m_DeviceInstances[0].cs.TelsPerSecOut;
					else
                        IsValid = false;
					break;
				case Values.CON_BytesOutPerSecond:
					if (m_DeviceInstances[0].cs is not null)
						RetVal = m_DeviceInstances[0].cs.BytesPerSecOut;
					else
                        IsValid = false;
					break;
				case Values.CON_TelTimesInput:
					if (m_DeviceInstances[0].cs is not null)
						RetVal = m_DeviceInstances[0].cs.TelsPerSecIn;
					else
                        IsValid = false;
					break;
				case Values.CON_BytesInPerSecond:
					if (m_DeviceInstances[0].cs is not null)
						RetVal = m_DeviceInstances[0].cs.BytesPerSecIn;
					else
                        IsValid = false;
					break;
				case Values.CON_BytesOutSum:
					if (m_DeviceInstances[0].cs is not null)
						RetVal = m_DeviceInstances[0].cs.BytesOutSum;
					else
                        IsValid = false;
					break;
				case Values.CON_BytesInSum:
					if (m_DeviceInstances[0].cs is not null)
                        RetVal = m_DeviceInstances[0].cs.BytesInSum;
					else
                        IsValid = false;
					break;
				case Values.CON_TelInQueue:
					if (m_DeviceInstances[0].cs is not null)
						RetVal = m_DeviceInstances[0].cs.TelegramsInQueue;
					else
                        IsValid = false;
					break;


				// Unhandled IDs are marked invalid and return the shared error value, which
				// callers can compare against ERR_RETVALUE.
				default:
					IsValid = false;
					RetVal = ValvaRiaCOMM.ERR_RETVALUE;
					break;
			}
			return RetVal;
		}

		/// <summary>
		/// Writes the values GetInternalValue reads. The OSD distance cases apply the reverse
		/// factors: with feet, OSD_Distance stores value / 0.3048, so 3.048 is stored as 10. VCR
		/// and photo counters are truncated by the int cast (5.9 becomes 5), while the joint
		/// counter keeps the double. Unsupported IDs return ValueNotSupported and change nothing.
		/// </summary>
		private ReturnCodes SetInternalValue(Values valueID, double value)  // virtual device specifc types (device measurements = counter, joints, ...)
		{
			switch (valueID)
			{
				case Values.CurrentDistance:
					SetValue(m_CurrentDistance, value);
					break;

				case Values.OSD_Distance:
					if (m_AppDistanceUnit == DistanceUnits.feet)        // feet --> m
						SetValue(m_CurrentDistance, value / 0.3048);
					else
						SetValue(m_CurrentDistance, value);
					break;
				case Values.OSD_DistanceReelLeft:
					if (m_AppDistanceUnit == DistanceUnits.feet)        // feet --> m
						SetValue(m_CurrentDistance, value);
					else
						SetValue(m_CurrentDistance, value * 0.3048);
					break;

				case Values.OSD_NumberVCR:
					m_ValVCRCounter = (int)value;
					break;
				case Values.OSD_NumberPhotos:
					m_ValPhotoCounter = (int)value;
					break;
                case Values.OSD_NumberJoints:
                    m_valJointCounter = value;
                    break;

                default:
					return ReturnCodes.ValueNotSupported;
			}

			return ReturnCodes.OK;
		}





		/// <summary>
		/// Delegates to whichever device is registered for Functions.CheckObject in the active
		/// function set, alternate or standard. When none is registered, it returns a new
		/// ObjectTableEntry for the ID instead of null, so callers always get an entry.
		/// </summary>
		public ObjectTableEntry CheckObject(OSDObjects objectID)  // princilally report object state, overlay needs objects, plausebility and osd macro only take the return value
		{
			if (this.UseAlternateFunctions)
			{
				if (m_AllFunctionArr[(int)Functions.CheckObject].AlternateDevice != null)
					return m_AllFunctionArr[(int)Functions.CheckObject].AlternateDevice.CheckObject(objectID);
				else
					return new ObjectTableEntry(objectID);
			}
			else
			{
				if (m_AllFunctionArr[(int)Functions.CheckObject].AttachedDevice != null)
					return m_AllFunctionArr[(int)Functions.CheckObject].AttachedDevice.CheckObject(objectID);
				else
					return new ObjectTableEntry(objectID);
			}
		}

		/// <summary>
		/// Ignores UseAlternateFunctions and always asks the alternate device registered for
		/// CheckObject.
		/// </summary>
		internal ObjectTableEntry CheckObjectAlt(OSDObjects objectID)  // check alternate device only, used in WinTV360 for its internal system
		{
			if (m_AllFunctionArr[(int)Functions.CheckObject].AlternateDevice != null)
				return m_AllFunctionArr[(int)Functions.CheckObject].AlternateDevice.CheckObject(objectID);
			else
				return new ObjectTableEntry(objectID);
		}

		/// <summary>
		/// DeviceIndex must be a valid index into m_DeviceInstances; an empty slot yields a new
		/// default entry.
		/// </summary>
		internal ObjectTableEntry CheckObject(OSDObjects objectID, int DeviceIndex)  // called from device instances itself
		{
			if (m_DeviceInstances[DeviceIndex] != null)
				return m_DeviceInstances[DeviceIndex].CheckObject(objectID);
			else
				return new ObjectTableEntry(objectID);
		}


		
		/// <summary>
		/// Scans the device instances and asks the first one whose m_DeviceInfo equals dte. With no
		/// match, a new entry for the ID is returned.
		/// </summary>
		internal ObjectTableEntry CheckObject(OSDObjects objectID, DeviceTableEntry dte)  // called from device instances itself
        {
			foreach (DeviceBase d in m_DeviceInstances)
			{
				if (d.m_DeviceInfo == dte)
                    return d.CheckObject(objectID);
            }
            return new ObjectTableEntry(objectID);
		}

		
		/// <summary>
		/// true selects the standard list and false the alternate list, so the flag is inverted
		/// relative to UseAlternateFunctions.
		/// </summary>
		internal ObjectTableEntry[] GetOSDObjects()
		{
			if (this.UseAlternateFunctions)
				return GetOSDObjects(false);
			else
				return GetOSDObjects(true);
		}


		/// <summary>
		/// Copies the chosen collection into a new array sized to its current count. Resizing or
		/// reordering the array does not change m_OSDObjects or m_OSDObjectsAlt.
		/// </summary>
		private ObjectTableEntry[] GetOSDObjects(bool StdOrAlt)
		{
			ObjectTableEntry[] ota;

			if (StdOrAlt)
			{
				ota = new ObjectTableEntry[m_OSDObjects.Count];
				int i = 0;
				foreach (ObjectTableEntry ote in m_OSDObjects)
				{
					ota[i] = ote;
					i++;
				}
			}
			else
			{
				ota = new ObjectTableEntry[m_OSDObjectsAlt.Count];
				int i = 0;
				foreach (ObjectTableEntry ote in m_OSDObjectsAlt)
				{
					ota[i] = ote;
					i++;
				}
			}

			return ota;
		}

		/// <summary>
		/// Builds a fresh object list for one device from the OSDObjectsDevice setting of the
		/// active config set, using the device's DeviceID as the index. The '|'-separated entries
		/// are parsed by ReadObjectsConfigCommon into a temporary collection, so m_OSDObjects is
		/// not touched.
		/// </summary>
		internal ObjectTableEntry[] GetOSDObjects(DeviceTableEntry dte)  // used in WinTV360 for device dependent OSD with soft-HUD
		{
            Collection<ObjectTableEntry> tmpOSDObjects = new Collection<ObjectTableEntry>();

            // Read in object config for "Objects Device" predefined screen
            int endArrEnum = (int)dte.DeviceID;
			string[] endArr = ((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.OSDObjectsDevice, m_ActiveConfigSetName, endArrEnum)).Split('|');
            ReadObjectsConfigCommon(endArr, tmpOSDObjects);

			ObjectTableEntry[] ota = new ObjectTableEntry[tmpOSDObjects.Count];
			int i = 0;
			foreach (ObjectTableEntry ote in tmpOSDObjects)
			{
                ota[i] = ote;
                i++;
            }

			return ota;
		}


        /// <summary>
        /// Same as the DeviceTableEntry overload, but looks up the device ID through the instance
        /// at DeviceIndex, which must exist.
        /// </summary>
        internal ObjectTableEntry[] GetOSDObjects(int DeviceIndex)
        {
            Collection<ObjectTableEntry> tmpOSDObjects = new Collection<ObjectTableEntry>();

            // Read in object config for "Objects Device" predefined screen
            int endArrEnum = (int)m_DeviceInstances[DeviceIndex].m_DeviceInfo.DeviceID;
            string[] endArr = ((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.OSDObjectsDevice, m_ActiveConfigSetName, endArrEnum)).Split('|');
            ReadObjectsConfigCommon(endArr, tmpOSDObjects);

            ObjectTableEntry[] ota = new ObjectTableEntry[tmpOSDObjects.Count];
            int i = 0;
            foreach (ObjectTableEntry ote in tmpOSDObjects)
            {
                ota[i] = ote;
                i++;
            }

            return ota;
        }

        /// <summary>
        /// Snapshot array of the manual objects. Adding or removing array slots leaves
        /// m_ManualObjects unchanged.
        /// </summary>
        internal ManualObjectTableEntry[] GetManualObjects()
		{
            ManualObjectTableEntry[] mta = new ManualObjectTableEntry[m_ManualObjects.Count];
			int i = 0;
			foreach (ManualObjectTableEntry mot in m_ManualObjects)
			{
                mta[i] = mot;
                i++;
            }
			return mta;
		}

		/// <summary>
		/// Returns the live collection, so additions or removals by the caller change
		/// m_ManualObjects directly.
		/// </summary>
		internal Collection<ManualObjectTableEntry> GetManualObjectCollection()
		{
			return m_ManualObjects;
		}

		/// <summary>
		/// Does nothing when QueryFeature reports 0 for ManualObjects.
		/// </summary>
		internal void SwitchManualObject(ManualObjectTableEntry mat, bool onoff)
        {
			if (this.QueryFeature(Functions.ManualObjects, 0) == 0)
				return;

            if (onoff)
			{
                // Switching on marks the object active and sets LastValue to the error marker, so
                // no earlier value is carried over.
                mat.IsActive = true;
                mat.LastValue = ERR_RETVALUE;
            }
		    else
		    {
                // Switching off also sends ManualObjectsPart with the object's display position
                // and length, so the display is updated at once instead of waiting for a later
                // pass.
                mat.IsActive = false;
				// v1.4.29 try to delete the object immediatly ...
				if (this.UseOtherDeviceForManualObjects)
				{
					// With UseOtherDeviceForManualObjects, the command goes to the function set
					// opposite the active one: standard when alternate functions are in use,
					// alternate otherwise.
					if (this.UseAlternateFunctions)
						this.ExecuteFunctionStd(Functions.ManualObjectsPart, mat.XPosDsp, mat.YPosDsp, mat.DispLength, null);
					else
						this.ExecuteFunctionAlt(Functions.ManualObjectsPart, mat.XPosDsp, mat.YPosDsp, mat.DispLength, null);
				}
				else
					this.ExecuteFunction(Functions.ManualObjectsPart, mat.XPosDsp, mat.YPosDsp, mat.DispLength, null);
			}
		}




        /// <summary>
        /// Without a SubscriptionCheck delegate, every subscription level passes.
        /// </summary>
        internal bool CheckSubscription(int minimumRequiredSubscription)
        {
            if (SubscriptionCheck != null)
                return SubscriptionCheck(minimumRequiredSubscription);
            else
                return true;
        }


  #region - UI functions ---------------------------------

        #region - ISTRobot ---------------------------------

        /// <summary>
        /// Only non-simulated IST robots are asked; simulated ones are skipped, and the first real
        /// one decides. With none, the result is false.
        /// </summary>
        public bool ISTDeviceDetected
        {
            get
            {
                foreach (DeviceBase db in m_DeviceInstances)
                {
                    if (db is Device_ISTRobot)
                    {
                        if (!((Device_ISTRobot)db).SimulateDevice)
                            return ((Device_ISTRobot)db).DeviceDetected;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// for device ISTModelSlim. Query the distance in meter
        /// </summary>
        /// <param name="distance">Output the distance in meter.</param>
        /// <param name="inclinationT">in percent</param>
        /// <param name="armRotationAngle"></param>
        /// <param name="armHubAngle"></param>
        /// <param name="toolAngle"></param>
        /// <returns>return the State of the device(ReturnCodes.Device == 0)</returns>
        public ReturnCodes ISTGetValues(ref double distance, ref double inclinationT, ref double armRotationAngle, ref double armHubAngle, ref double toolAngle)
        {
            // The first IST robot instance found decides the result. A real device fills the
            // values itself. A simulated one ends the search too, unlike ISTDeviceDetected, and
            // returns the current distance plus fixed sample angles with OK; the distance validity
            // flag is ignored. With no IST robot, it returns ISTDeviceNotConnected.
            ReturnCodes RetVal;
            foreach (DeviceBase db in m_DeviceInstances)
            {
                if (db is Device_ISTRobot)
                {
                    if (!((Device_ISTRobot)db).SimulateDevice)
                    {
                        RetVal = ((Device_ISTRobot)db).ISTGetValues(ref distance, ref inclinationT, ref armRotationAngle, ref armHubAngle, ref toolAngle);
                        return RetVal;
                    }
                    else
                    {
                        bool ind;
                        distance = GetValue(Values.CurrentDistance, out ind);
                        inclinationT = 2.5;
                        armRotationAngle = -80.0;
                        armHubAngle = 15.0;
                        toolAngle = 320.0;
                        return ReturnCodes.OK;
                    }
                }
            }
            return ReturnCodes.ISTDeviceNotConnected;
        }


        /// <summary>
        /// for device ISTModelSlim.
        /// </summary>
        /// <param name="distance">distance in meter</param>
        /// <param name="inclinationT">in percent</param>
        /// <param name="armRotationAngle"></param>
        /// <param name="armHubAngle"></param>
        /// <param name="toolAngle"></param>
        /// <returns>return the State of the device(ReturnCodes.Device == 0)</returns>
        public ReturnCodes ISTSendValues(double distance, double inclinationT, double armRotationAngle, double armHubAngle, double toolAngle)
        {
            // Only the first IST robot is used; a simulated one returns OK without sending
            // anything.
            foreach (DeviceBase db in m_DeviceInstances)
            {
                if (db is Device_ISTRobot)
                {
                    if (!((Device_ISTRobot)db).SimulateDevice)
                        return ((Device_ISTRobot)db).ISTSendValues(distance, inclinationT, armRotationAngle, armHubAngle, toolAngle);
                    else
                        return ReturnCodes.OK;
                }
            }
            return ReturnCodes.ISTDeviceNotConnected;
        }


        // mouse functions --------------------------

        public bool MouseDown(MouseEventArgs e, IntPtr hwnd)
        {
            // Each mouse handler forwards to m_DeviceOfObjects and returns false when no such
            // device is set, so the caller can handle the event itself.
            if (m_DeviceOfObjects == null)
                return false;

            return m_DeviceOfObjects.MouseDown(e, hwnd);
        }

        public bool MouseUp(MouseEventArgs e, IntPtr hwnd)
        {
            if (m_DeviceOfObjects == null)
                return false;

            return m_DeviceOfObjects.MouseUp(e, hwnd);
        }

        public bool MouseMove(MouseEventArgs e, IntPtr hwnd)
        {
            if (m_DeviceOfObjects == null)
                return false;

            return m_DeviceOfObjects.MouseMove(e, hwnd);
        }

        public bool MouseWheel(MouseEventArgs e, IntPtr hwnd)
        {
            if (m_DeviceOfObjects == null)
                return false;

            return m_DeviceOfObjects.MouseWheel(e, hwnd);
        }

        #endregion


        /// <summary>
        /// Data structures are built first when the class is not initialized, so the dialog has
        /// device lists to show.
        /// </summary>
        public DialogResult DeviceSelectionDlg(IWin32Window owner)
		{
            dlgSelectDevices dlg = new dlgSelectDevices(this);   // init dialog
            if (IsInitialized == false)
                BuildDataStructures();  // make sure we have data to display

            // Through f_Reinit, the dialog can save the device list and restart the class while it
            // is still open.
            dlg.Reinit += new dlgSelectDevices.ReinitEvent(f_Reinit);  // subscribe for INIT event from dialog in case a device is deleted

			DialogResult dr = dlg.ShowDialog(owner);
			// Only OK saves the DeviceList, and Init re-runs only when the class was already
			// initialized; a cancel saves nothing from this step.
			if (dr == DialogResult.OK) {
				SaveSelectedDevices(Settings.ValvaRiaCOMMSettings.DeviceList, dlg.ConfiguredDevices);
				if (IsInitialized)
					Init();
			}

            dlg.Dispose();
			return dr;
		}


		/// <summary>
		/// Shutdown runs before the device list is saved and Init follows unconditionally, so this
		/// handler also starts the class when it was not initialized.
		/// </summary>
		private void f_Reinit(dlgSelectDevices f)
		{
			Shutdown();
			SaveSelectedDevices(Settings.ValvaRiaCOMMSettings.DeviceList, f.ConfiguredDevices);
			Init();
		}

        
        /// <summary>
        /// Saves to DeviceListAux1 instead of DeviceList and never re-runs Init. The using block
        /// disposes the dialog on every path.
        /// </summary>
        public DialogResult DeviceSelectionDlg_Ibak3DGS(IWin32Window owner)
        {
            using (dlgSelectDevice_IBAK_3DGS dlg = new dlgSelectDevice_IBAK_3DGS(this))   // init dialog
			{
                DialogResult dr = dlg.ShowDialog(owner);
                if (dr == DialogResult.OK)
					SaveSelectedDevices(Settings.ValvaRiaCOMMSettings.DeviceListAux1, dlg.ConfiguredDevices);
				return dr;
            }
        }

        


		/// <summary>
		/// On OK the device configuration is saved through SaveDeviceConfig, then Init re-runs only
		/// if the class was already initialized.
		/// </summary>
		public DialogResult DeviceConfigDlg(IWin32Window owner)
		{
			dlgDeviceConfig dlg = new dlgDeviceConfig(this);   // init dialog
			if (IsInitialized == false)
				BuildDataStructures();  // make sure we have data to display

			DialogResult dr = dlg.ShowDialog(owner);
			if (dr == System.Windows.Forms.DialogResult.OK)
			{
				SaveDeviceConfig(dlg);
				if (IsInitialized)
					Init();
			}

			dlg.Dispose();
			return dr;
		}



		/// <summary>
		/// Same flow as DeviceConfigDlg, but the result is saved with SaveConfig.
		/// </summary>
		public DialogResult DeviceConfigDlgEx(IWin32Window owner)
		{
			dlgDeviceConfigEx dlg = new dlgDeviceConfigEx(this);   // init dialog
			if (IsInitialized == false)
				BuildDataStructures();  // make sure we have data to display

            DialogResult dr = dlg.ShowDialog(owner);
			if (dr == DialogResult.OK)
			{
				SaveConfig(dlg);
				if (IsInitialized)
					Init();
			}

			dlg.Dispose();
			return dr;
		}



		/// <summary>
		/// Requires an initialized class and returns Abort without showing anything otherwise. Any
		/// distance change is made by the dialog itself; only its result is returned.
		/// </summary>
		public DialogResult SetDistanceDlg(IWin32Window owner, Values defaultDistance)
		{
			if (IsInitialized == false)
				return DialogResult.Abort;

			dlgSetDistance dlg = new dlgSetDistance(this, defaultDistance);
			DialogResult dr = dlg.ShowDialog(owner);

			dlg.Dispose();
			return dr;
		}


		/// <summary>
		/// Same guard as SetDistanceDlg; the dialog itself switches objects.
		/// </summary>
		public DialogResult SwitchObjectsDlg(IWin32Window owner)
		{
			if (IsInitialized == false)
				return DialogResult.Abort;

			dlgSwitchObjects dlg = new dlgSwitchObjects(this);
			DialogResult dr = dlg.ShowDialog(owner);

			dlg.Dispose();
			return dr;
		}



		/// <summary>
		/// When the class is not initialized, the index is 0 with Abort. Otherwise the index is
		/// read after the dialog closes, whatever button was used.
		/// </summary>
		public DialogResult SelectColorDlg(IWin32Window owner, Functions featureToCheck, out int SelectedColorIndex)
		{
			if (IsInitialized == false)
			{
				SelectedColorIndex = 0;
				return DialogResult.Abort;
			}

			dlgSelectColor dlg = new dlgSelectColor(this, featureToCheck);
			DialogResult dr = dlg.ShowDialog(owner);

			SelectedColorIndex = dlg.SelectedColorIndex;
			dlg.Dispose();
			return dr;
		}



		/// <summary>
		/// No result is returned; the dialog is only shown and disposed.
		/// </summary>
		public void DevelopInfoDlg(IWin32Window owner)
		{
			dlgDevelopInfo dlg = new dlgDevelopInfo(this);   // init dialog
			if (IsInitialized == false)
				BuildDataStructures();  // make sure we have data to display

			dlg.ShowDialog(owner);
			dlg.Dispose();
		}


        public DialogResult SettingsDlg(IWin32Window owner)
        {
			if (IsInitialized == false)
				BuildDataStructures();  // make sure we have data to display

			dlgSettings dlg = new dlgSettings(this);   // init dialog

            // With the software OSD in use, the dialog is limited to its common tab.
            if (m_UseSoftwareOSD)
                dlg.CommonTabOnly = true;
            // The dialog can trigger the dlgSettings overload of f_Reinit, which saves and
            // re-initializes before the dialog closes.
            dlg.Reinit += new dlgSettings.ReinitEvent(f_Reinit);  // subscribe for INIT event from dialog in case 0the language is changed

            DialogResult dr = dlg.ShowDialog(owner);
            if (dr == DialogResult.OK)
            {
                SaveConfig(dlg);
                if (IsInitialized)
                    Init();
            }

            dlg.Dispose();
			return dr;
        }


        /// <summary>
        /// Unlike the device-selection handler, this one does not shut down first and re-runs Init
        /// only when already initialized.
        /// </summary>
        private void f_Reinit(dlgSettings f)
        {
            SaveConfig(f);
            if (IsInitialized)
                Init();
        }


        /// <summary>
        /// The form is modeless and is not disposed here, and repeated calls open more instances.
        /// </summary>
        public void ShowValuesDlg(IWin32Window owner)
		{
            // This will not keep a handle but we are not interested in it...
			frmShowAllValues frm = new frmShowAllValues(this);
			frm.Show(owner);
		}



		/// <summary>
		/// Only one control panel may be open; a second call logs an error and returns without
		/// showing anything.
		/// </summary>
		public void ObjectsControlPanelDlg(IWin32Window owner)
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form.GetType() == typeof(dlgObjectControlPanel))
				{
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ERR, clsCore.enmClassTypes.COMPONENT, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "dlgObjectControlPanel is already open");
					return;
				}
			}

            // This will not keep a handle but we are not interested in it...
			dlgObjectControlPanel frm = new dlgObjectControlPanel(this, vcr);
			frm.Show(owner);
		}


		/// <summary>
		/// Same initialization guard as the other value dialogs.
		/// </summary>
		internal DialogResult InclinationCalibrationDlg(IWin32Window owner)
		{
			if (IsInitialized == false)
				return DialogResult.Abort;

			dlgInclinationCalibration dlg = new dlgInclinationCalibration(this);
			DialogResult dr = dlg.ShowDialog(owner);

			dlg.Dispose();
			return dr;
		}



        /// <summary>
        /// No initialization check is done before showing this dialog.
        /// </summary>
        public void IbakDiameterDlg(IWin32Window owner)
		{
			dlgIbakDMLaser dlg = new dlgIbakDMLaser(this);   // init dialog
			dlg.ShowDialog(owner);
			dlg.Dispose();
		}



        /// <summary>
        /// pipeDiameter is passed to the dialog as is.
        /// </summary>
        public void IbakDefectsDlg(IWin32Window owner, double pipeDiameter)
		{
			dlgIbakDefectsLaser dlg = new dlgIbakDefectsLaser(this, pipeDiameter);   // init dialog
			dlg.ShowDialog(owner);
			dlg.Dispose();
		}



        /// <summary>
        /// Single instance like the control panel. The form works on the device that provides
        /// CameraRotationAngle.
        /// </summary>
        public void ViewDirectionDlg(IWin32Window owner)
        {
			foreach (Form formZ in Application.OpenForms)
			{
				if (formZ.GetType() == typeof(UIPanTiltRotate))
				{
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ERR, clsCore.enmClassTypes.COMPONENT, CLASS_NAME, MethodInfo.GetCurrentMethod().Name, "UIPanTiltRotate is already open");
					return;
				}
			}

			UIPanTiltRotate frm = new UIPanTiltRotate(GetDeviceOfValue(Values.CameraRotationAngle));
            frm.Show(owner);
        }

		#endregion  // of UI functions




		/// <summary>
		/// Replace removes every occurrence of the base name and of the subset plus underscore, not
		/// only a leading prefix.
		/// </summary>
		internal string GetActiveConfigSetName()
		{
			return m_ActiveConfigSetName.Replace(CONFIG_BASE_NAME, "").Replace(m_ActiveConfigSubSet + "_", "");
		}
		internal string GetActiveConfigSubSet()
		{
			return m_ActiveConfigSubSet;
		}

		
		/// <summary>
		/// Keeps only section names that start with CONFIG_BASE_NAME. It removes the base name and
		/// then the first two remaining characters, so sections that differ only in those two
		/// characters collapse into one entry. A null section list gives an empty array.
		/// </summary>
		internal string[] GetConfigSets()
		{
			string[] allSections = Settings.GetValvaRiaCOMMSectionNames();
			if (allSections == null)
				return new string[0];

			ArrayList setNames = new ArrayList(20);

			foreach (string str in allSections)
			{
				if (str.StartsWith(CONFIG_BASE_NAME))
				{
					string n = str.Replace(CONFIG_BASE_NAME, "").Remove(0, 2);
					if (!setNames.Contains(n))
						setNames.Add(n);
				}
			}
			return (string[])(setNames.ToArray(typeof(string)));
		}



		/// <summary>
		/// Shuts down before writing the ActiveConfigSet setting and re-inits afterwards so the new
		/// set is loaded. When the class is not initialized, only the setting changes.
		/// </summary>
		internal void xxChangeDeviceSet(string deviceSetName)
		{
			bool activated = IsInitialized;

			if (activated)
				Shutdown();

			Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ActiveConfigSet, deviceSetName);

			if (activated)
				Init();
		}

        // TorlaTix COM API device management functions -------------

        public List<XchgDeviceTableEntry> XchgGetAvailableDevices()
        {        // returns enabled and licensed devices, taking EnableAllDevices and PortAssignment into account
            // A device is listed when it is enabled or EnableAllDevices is set, and when it is
            // licensed or always licensed. fixedPort is true only for the SerialFixedParam
            // interface.
            List<XchgDeviceTableEntry> xchgDtArr = new List<XchgDeviceTableEntry>();

            bool enableAllDevices = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.EnableAllDevices);

            foreach (DeviceTableEntry dte in GetAvailableDevices())
            {
                if (!(dte.Enabled || enableAllDevices))   // filter enabled devices
                    continue;

                if (!(dte.Licensed || dte.AlwaysLicensed)) // filter licensed devices
                    continue;

                bool fixedPort = (dte.Interface == Interfaces.SerialFixedParam);
                xchgDtArr.Add(new XchgDeviceTableEntry(dte.DeviceID, dte.InternalName, dte.DeviceName, dte.Manufacturer, fixedPort));
            }
            return xchgDtArr;
        }

        public List<XchgConfiguredDevice> XchgGetConfiguredDevices()
        {        // returns the configured devices - caution, enabling and suport checking and state machine is handled in COM functions (like Init which needs to be called in advance)
            // When m_ConfiguredDevices is null, the result is an empty list.
            if (IsInitialized == false)
                BuildDataStructures();  // make sure we have data to display

            List<XchgConfiguredDevice> xchgDeviceArr = new List<XchgConfiguredDevice>();
            if (m_ConfiguredDevices != null)
            {
                foreach (DeviceTableEntry dte in m_ConfiguredDevices)
                {
                    xchgDeviceArr.Add(new XchgConfiguredDevice(dte.DeviceID, dte.Port));
                }
            }
            return xchgDeviceArr;
        }


        public void XchgSetConfiguredDevices(List<XchgConfiguredDevice> configuredDevices)
        {
            // Each entry gets placeholder texts "n.a" and Interfaces.none; only the device ID and
            // port come from the caller. The list replaces DeviceList, and Init re-runs only if
            // the class was already initialized.
            DeviceTableEntry[] dtArr = new DeviceTableEntry[configuredDevices.Count];

            int counter = 0;
            foreach (XchgConfiguredDevice xc in configuredDevices)
            {
                DeviceTableEntry dte = new DeviceTableEntry(xc.DeviceIDint, "n.a", "n.a", "n.a", Interfaces.none);
                dte.Port = xc.ComPort;
                dte.ConfigParams = "";   // all info needed is already contained in the entry - the string config params is only needed for setup dialog

                dtArr[counter] = dte;
                counter++;
            }

            SaveSelectedDevices(Settings.ValvaRiaCOMMSettings.DeviceList, dtArr);
            if (IsInitialized)
                Init();
        }

        // status methods --------------------------------

        public List<XchgInitialisedDeviceStatus> XchgGetInitialisedDeviceStatus()
        {        // returns configured and initialized devices and their state
            // Empty unless the class is initialized. Otherwise there is one entry per device
            // instance with its connection flag, timeout count and init result.
            List<XchgInitialisedDeviceStatus> xchgStateArr = new List<XchgInitialisedDeviceStatus>();

            if (IsInitialized && m_DeviceInstances != null)
            {
                foreach (DeviceBase db in m_DeviceInstances)
                {
                    xchgStateArr.Add(new XchgInitialisedDeviceStatus(db.m_DeviceInfo.DeviceID, db.m_ConnectionFlag, db.m_Timeouts, db.m_DeviceInfo.InitResult));
                }
            }
            return xchgStateArr;
        }
        #endregion

    }

}
