/*
 * Routes function calls, value reads and writes, and availability checks through two tables
 * indexed by the enum value: m_AllFunctionArr for functions and m_AllValueArr for values. Each
 * table entry is either internal, and handled here, or forwarded to its attached device, or to its
 * alternate device when UseAlternateFunctions or UseAlternateValues is set. Internal functions
 * change shared state such as manual OSD colours, the application distance unit and the
 * inclination offset. Some of them save that state through Settings, fan out to every device in
 * m_DeviceInstances, or raise SomethingHappened. Some derived values are computed here by reading
 * other values, and both tables must be filled before any call because every lookup indexes them
 * directly.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;
using TORLATIX.Core;



namespace TORLATIX.MiraRio
{
	public partial class ValvaRiaCOMM
	{
		#region Public Functions
		public ReturnCodes ExecuteFunction(Functions functionID, int i1 = 0, int i2 = 0, int i3 = 0, string s = null)
		{
			try
			{
				// When logging is on, the arguments are logged. For RefreshOSD, i1 is also shown
				// as a MaskTypes name, and for the text-line functions it is shown as an
				// OSDObjects name.
				if (m_bLogFunctionExecute)
				{
					if (functionID == Functions.RefreshOSD)
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Data_Out, clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "ExecuteFunction", string.Format("{0} --> i1={1} {4}, i2={2}, i3={3}, #{5}#", functionID, i1, i2, i3, (MaskTypes)i1, s));
					else if (functionID == Functions.SetTextLine || functionID == Functions.FrtSetObjectNr || functionID == Functions.AddTextLine || functionID == Functions.ClearMessage)
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Data_Out, clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "ExecuteFunction", string.Format("{0} --> i1={1} {4}, i2={2}, i3={3}, #{5}#", functionID, i1, i2, i3, (OSDObjects)i1, s));
					else
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Data_Out, clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "ExecuteFunction", string.Format("{0} --> i1={1}, i2={2}, i3={3}, #{4}#", functionID, i1, i2, i3, s));
				}

				// The internal check comes before the alternate switch, so an internal function is
				// never forwarded to any device.
				if (m_AllFunctionArr[(int)functionID].IsInternal)
				{
					return ExecuteInternalFunction(functionID, i1, i2, i3, s);
				}

				// In alternate mode the attached device is never used as a fallback. An entry with
				// no alternate device reports NotExisting even if it has an attached device.
				if (UseAlternateFunctions)
				{
					if (m_AllFunctionArr[(int)functionID].AlternateDevice != null)
						return m_AllFunctionArr[(int)functionID].AlternateDevice.ExecuteFunction(functionID, i1, i2, i3, s);
					return ReturnCodes.NotExisting;
				}

				if (m_AllFunctionArr[(int)functionID].AttachedDevice != null)
					return m_AllFunctionArr[(int)functionID].AttachedDevice.ExecuteFunction(functionID, i1, i2, i3, s);

				return ReturnCodes.NotExisting;
			}
			catch (Exception ex)
			{
				// Any exception is caught here, including an index outside the table, and is
				// logged together with the initialisation state. The caller then gets Failed
				// instead of an exception.
				clsLogging.WriteException(clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "ExecuteFunction", "Initialised: " + IsInitialized.ToString(), ex);
				return ReturnCodes.Failed;
			}
		}

		/// <summary>
		/// Uses the same routing as ExecuteFunction but always takes the attached device, whatever
		/// UseAlternateFunctions says. It has no exception handling.
		/// </summary>
		private ReturnCodes ExecuteFunctionStd(Functions functionID, int i1, int i2, int i3, string s)
		{
			if (m_bLogFunctionExecute)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Data_Out, clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "ExecuteFunctionStd", functionID.ToString() + " --> i1=" + i1.ToString() + ", i2=" + i2.ToString() + ", i3=" + i3.ToString() + ", #" + s + "#");
			}

			if (m_AllFunctionArr[(int)functionID].IsInternal)
			{
				return ExecuteInternalFunction(functionID, i1, i2, i3, s);
			}

			if (m_AllFunctionArr[(int)functionID].AttachedDevice != null)
				return m_AllFunctionArr[(int)functionID].AttachedDevice.ExecuteFunction(functionID, i1, i2, i3, s);

			return ReturnCodes.NotExisting;
		}

		/// <summary>
		/// The alternate-device counterpart of ExecuteFunctionStd. It ignores the
		/// UseAlternateFunctions flag and has no exception handling.
		/// </summary>
		private ReturnCodes ExecuteFunctionAlt(Functions functionID, int i1, int i2, int i3, string s)
		{
			if (m_bLogFunctionExecute)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Data_Out, clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "ExecuteFunctionAlt", functionID.ToString() + " --> i1=" + i1.ToString() + ", i2=" + i2.ToString() + ", i3=" + i3.ToString() + ", #" + s + "#");
			}

			if (m_AllFunctionArr[(int)functionID].IsInternal)
			{
				return ExecuteInternalFunction(functionID, i1, i2, i3, s);
			}

			if (m_AllFunctionArr[(int)functionID].AlternateDevice != null)
				return m_AllFunctionArr[(int)functionID].AlternateDevice.ExecuteFunction(functionID, i1, i2, i3, s);

			return ReturnCodes.NotExisting;
		}

		/// <summary>
		/// Follows the same internal, alternate and attached order as ExecuteFunction, but asks the
		/// chosen device whether the function is available instead of running it.
		/// </summary>
		public ReturnCodes CheckFunction(Functions functionID)
		{
			if (m_AllFunctionArr[(int)functionID].IsInternal)
			{
				return CheckInternalFunction(functionID);
			}

			if (UseAlternateFunctions)
			{
				if (m_AllFunctionArr[(int)functionID].AlternateDevice != null)
					return m_AllFunctionArr[(int)functionID].AlternateDevice.CheckFunction(functionID);
				return ReturnCodes.NotExisting;
			}

			if (m_AllFunctionArr[(int)functionID].AttachedDevice != null)
				return m_AllFunctionArr[(int)functionID].AttachedDevice.CheckFunction(functionID);

			return ReturnCodes.NotExisting;
		}


		private ReturnCodes ExecuteInternalFunction(Functions functionID, int i1, int i2, int i3, string s)
		{
			switch (functionID)
			{
				case Functions.SetTextForeColor:
					// The colour is kept in memory and also saved as a setting, so the value stays
					// in effect beyond this session.
					m_ManualObjectForeColor = i1;
					Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ManualOSDObjectsForeColor, i1);
					break;
				case Functions.SetTextBackColor:
					m_ManualObjectBackColor = i1;
					Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ManualOSDObjectsBackColor, i1);
					break;
				case Functions.SetTextBackTransparency:
					// The transparency is kept inverted in memory while the setting saves the raw
					// i1. For example, i1 = 55 stores 200 in memory and saves 55.
					m_ManualObjectBackTransparency = 255 - i1;
					Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ManualOSDObjectsBackTransparency, i1);
					break;
				case Functions.SetDistUnitGlobally:
					// Every device that reports the function as available is told the new unit
					// before the application-wide unit is updated.
					foreach (DeviceBase dev in m_DeviceInstances)
					{
						if (dev.CheckFunction(Functions.SetDistUnitGlobally) == ReturnCodes.OK)
						{
							dev.ExecuteFunction(Functions.SetDistUnitGlobally, i1, 0, 0, null);
						}
					}

					// The unit is saved only when i2 is 0 and the unit actually changed. A nonzero
					// i2 changes the unit in memory without touching the saved setting.
					if (i2 == 0 && i1 != (int)Settings.GetDeviceSetting(Settings.DevSettings.AppDistanceUnit))
					{
						Settings.SetDeviceSetting(Settings.DevSettings.AppDistanceUnit, i1);
					}
					m_AppDistanceUnit = (DistanceUnits)i1;

					if (SomethingHappened != null)
					{
						SomethingHappened(EventTypes.AppDistUnitSet, i1);
					}

					// The overlay gets the new unit too, but only when vcr exists.
					if (vcr != null)
					{
						vcr.OSDDistanceUnit = i1;
					}
					break;
				case Functions.RecalcScalingFactors:
					// Each device that supports scaling recalculates its own factors; this class
					// computes nothing itself.
					foreach (DeviceBase dev in m_DeviceInstances)
					{
						if (dev.CheckFunction(Functions.RecalcScalingFactors) == ReturnCodes.OK)
						{
							dev.ExecuteFunction(Functions.RecalcScalingFactors, 0, 0, 0, null);
						}
					}
					break;
				case Functions.SetDevicesBgndTask:
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "ExecuteInternalFunction", "Device background task " + (i1 == 0 ? "disabled" : "enabled"));
					foreach (DeviceBase dev in m_DeviceInstances)
					{
						// An i1 of 0 disables the background task on every device, and any other
						// value enables it on every device.
						dev.m_DisableBackgroundTask = (i1 == 0);
					}
					break;
				case Functions.SetConfigSubSet:
					SetConfigSubSet(i1);
					break;
				case Functions.SetInspectionObject:
					m_InspectionObject = (InspectionObjects)i1;
					SetInspectionObject();
					break;
				case Functions.SetXchgMainLat:
					// An i1 of 0 clears the exchange flag, 1 sets it and 2 toggles it. Any other
					// value leaves the flag as it is, but the inspection object is still
					// reapplied.
					switch (i1)
					{
						case 0:
							m_XchgMainLatDistance = false;
							break;
						case 1:
							m_XchgMainLatDistance = true;
							break;
						case 2:
							m_XchgMainLatDistance = !m_XchgMainLatDistance;
							break;
					}
					SetInspectionObject();
					break;
				case Functions.SetCustomerSpecials:
					// Only i1 = 1 is handled, and i2 then switches the IsJalbelor flag on or off.
					// Any other i1 does nothing and still returns OK.
					if (i1 == 1)
					{
						IsJalbelor = (i2 != 0);
						if (IsJalbelor)
						{
							clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Event, clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "ExecuteInternalFunction", "SetCustomerSpecials: Jalbelor enabled");
						}
					}
					break;
				case Functions.SetPhotoMode:
					// Only i1 = 1 is handled. IsPhotoMode is always updated, but the display only
					// reacts when IsJalbelor is set.
					if (i1 == 1)
					{
						//Photo
						IsPhotoMode = (i2 != 0);
						if (IsJalbelor)
						{
							if (IsPhotoMode)
							{
								if (SomethingHappened != null)
								{
									SomethingHappened(EventTypes.DisplayObs, 0);
								}
							}
							else
							{
								// Leaving photo mode rebuilds the distance text. The current
								// distance object is cleared, a text line is added using the OSD
								// timer options queried from the device, and the OSD is refreshed,
								// in that order.
								ExecuteFunction(Functions.ClearMessage, (int)m_CurrentDistanceObject, 0, 0, null);
								int i11 = QueryFeature(Functions.GetOSDTimerOptions, 0);
								ExecuteFunction(Functions.AddTextLine, (int)m_CurrentDistanceObject, 1, i11, null);
								ExecuteFunction(Functions.RefreshOSD, 1, 0, 0, null);
							}
						}
					}
					break;


				case Functions.SetDistValuesUserMode:
					if (SomethingHappened != null)
						SomethingHappened(EventTypes.EnableModifyDistanceUser, i1);
					break;

				case Functions.SetInclinationLZero:
					{
						bool IsValid;
						// The offset becomes the negative of the current reading, so the reading
						// after the offset is applied would be zero. For example, a reading of 2.5
						// gives an offset of -2.5. Nothing changes if the reading is invalid.
						double v = GetValue(Values.Inclination, out IsValid);

						if (IsValid)
						{
							m_InclinationLOffset = v * -1;
							// The offset is pushed to whichever device currently supplies
							// Inclination, attached or alternate.
							this.GetDeviceOfValue(Values.Inclination).InclinationLOffset = m_InclinationLOffset;
						}
					}
					break;
				case Functions.ResetInclinationLZero:
					{
						m_InclinationLOffset = 0.0;
						this.GetDeviceOfValue(Values.Inclination).InclinationLOffset = m_InclinationLOffset;
					}
					break;
				case Functions.FrtOnOff:
					// The object functions return the helper's own result instead of the shared OK
					// at the end.
					return (ObjectFrtOnOff(i1, i2, i3));
				case Functions.FrtSetForeColor:
					return (ObjectFrtSetForeColor(i1, i2));
				case Functions.FrtSetBackColor:
					return (ObjectFrtSetBackColor(i1, i2));
				case Functions.FrtSetPos:
					return (ObjectFrtSetPos(i1, i2, i3));
				case Functions.FrtSetText:
					return (ObjectFrtSetText(i1, s));
				case Functions.FrtToggle:
					return (ObjectFrtToggle(i1, i2));

				default:
					// Internal functions without a case here report NotSupported.
					return ReturnCodes.NotSupported;
			}
			return ReturnCodes.OK;
		}

		private ReturnCodes CheckInternalFunction(Functions functionID)
		{
			// Availability for internal functions is derived here. RecalcScalingFactors is OK if
			// at least one device supports it.
			switch (functionID)
			{
				case Functions.RecalcScalingFactors:
					ReturnCodes bgndTaskState = ReturnCodes.NotSupported;
					if (m_DeviceInstances != null)
					{
						foreach (DeviceBase dev in m_DeviceInstances)
						{
							if (dev.CheckFunction(Functions.RecalcScalingFactors) == ReturnCodes.OK)
								bgndTaskState = ReturnCodes.OK;
						}
					}
					return bgndTaskState;
				case Functions.SetXchgMainLat:
					// Exchanging main and lateral distance needs both distances to be available.
					if (CheckValue(Values.MainDistance) == ReturnCodes.OK && CheckValue(Values.LateralDistance) == ReturnCodes.OK)
						return ReturnCodes.OK;
					return ReturnCodes.NotSupported;
				case Functions.SetInclinationLZero:
				case Functions.ResetInclinationLZero:
					return (CheckValue(Values.Inclination));
			}
			// Every other internal function is reported as available.
			return ReturnCodes.OK;
		}

		/// <summary>
		/// Returns the live array rather than a copy, so any change a caller makes alters the
		/// routing.
		/// </summary>
		internal FunctionTableEntry[] GetAvailableFunctions()
		{
			return m_AllFunctionArr;
		}
		internal ValueTableEntry[] GetAvailableValues()
		{
			return m_AllValueArr;
		}
		#endregion
		/// <summary>
		/// Graphic-object calls are never handled internally. Both an internal function and a
		/// missing device give NotSupported, not NotExisting.
		/// </summary>
		public ReturnCodes GraObjExecuteFunction(Functions functionID, OSDObjects GraObj, object o1, object o2)
		{
			try
			{
				if (m_bLogFunctionExecute)
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Data_Out, clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "GraExecuteFunction", functionID.ToString());

				if (m_AllFunctionArr[(int)functionID].IsInternal)
					return ReturnCodes.NotSupported;

				if (UseAlternateFunctions)
				{
					if (m_AllFunctionArr[(int)functionID].AlternateDevice != null)
						return m_AllFunctionArr[(int)functionID].AlternateDevice.GraObjExecuteFunction(functionID, GraObj, o1, o2);
					return ReturnCodes.NotSupported;
				}

				if (m_AllFunctionArr[(int)functionID].AttachedDevice != null)
					return m_AllFunctionArr[(int)functionID].AttachedDevice.GraObjExecuteFunction(functionID, GraObj, o1, o2);

				return ReturnCodes.NotSupported;
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "GraExecuteFunction", "Initialised: " + this.IsInitialized.ToString(), ex);
				return ReturnCodes.Failed;
			}
		}
		/// <summary>
		/// The device that owns SetDetailCP500Font, in the active mode, is taken as the source of
		/// graphic objects. The result is null if there is no such device.
		/// </summary>
		internal GDIObject GraGetObject(OSDObjects GraObj, int objectNo)
		{
			DeviceBase dev;

			if (UseAlternateFunctions)
			{
				dev = m_AllFunctionArr[(int)Functions.SetDetailCP500Font].AlternateDevice;
			}
			else
			{
				dev = m_AllFunctionArr[(int)Functions.SetDetailCP500Font].AttachedDevice;
			}

			if (dev != null)
				return dev.GraGetObject(GraObj, objectNo);

			return null;
		}


		/// <summary>
		/// Returns 0 for internal functions and when no device is found, so callers cannot tell a
		/// missing device from a genuine 0.
		/// </summary>
		public int QueryFeature(Functions functionID, int i1 = 0)
		{
			if (m_AllFunctionArr[(int)functionID].IsInternal)
				return 0;

			if (UseAlternateFunctions)
			{
				if (m_AllFunctionArr[(int)functionID].AlternateDevice != null)
					return m_AllFunctionArr[(int)functionID].AlternateDevice.QueryFeature(functionID, i1);
				return 0;
			}

			if (m_AllFunctionArr[(int)functionID].AttachedDevice != null)
				return m_AllFunctionArr[(int)functionID].AttachedDevice.QueryFeature(functionID, i1);

			return 0;
		}

		/// <summary>
		/// Searches the device instances for the one whose m_DeviceInfo equals dte and queries it
		/// directly, ignoring the function tables. The result is 0 if no instance matches.
		/// </summary>
		internal int QueryFeature(Functions functionID, int i1, DeviceTableEntry dte)
		{
			foreach (DeviceBase dev in m_DeviceInstances)
			{
				if (dev.m_DeviceInfo == dte)
				{
					return dev.QueryFeature(functionID, i1);
				}
			}
			return 0;
		}

		public List<T> GetValuesList<T>(Values valueID, out bool isValid)
		{
			// Lists are always taken from the attached device; UseAlternateValues is not consulted
			// here. Without a device the result is an empty list marked invalid.
			if (m_AllValueArr[(int)valueID].AttachedDevice == null)
			{
				isValid = false;
				return new List<T>();
			}
			List<T> value = m_AllValueArr[(int)valueID].AttachedDevice.GetValuesList<T>(valueID, out isValid);

			if (m_bLogGetValue)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Data_Out, clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "GetValue", valueID.ToString() + " --> value=" + value.ToString());
			}
			return value;
		}

		/// <summary>
		/// gets value
		/// </summary>
		/// <param name="valueID"></param>
		/// <param name="IsValid"></param>
		/// <returns></returns>
		public double GetValue(Values valueID, out bool IsValid)
		{
			double value;

			if (m_AllValueArr[(int)valueID].IsInternal)
			{
				switch (valueID)
				{
					// A percent slope is converted to degrees as atan(p/100) divided by pi/180.
					// For example, 100 % gives atan(1) = 0.785 rad, which is 45°. IsValid comes
					// from the inner read, and this path returns before the logging below.
					case Values.InclinationLextra:
						return (System.Math.Atan(GetValue(Values.Inclination, out IsValid) / 100.0) / 0.017453292519943295);
					case Values.InclinationRextra:
						return (System.Math.Atan(GetValue(Values.InclinationR, out IsValid) / 100.0) / 0.017453292519943295);
					default:
						// Every other internal value is computed by GetInternalValue.
						value = GetInternalValue(valueID, out IsValid);
						break;
				}
			}
			else if (UseAlternateValues)
			{
				if (m_AllValueArr[(int)valueID].AlternateDevice != null)
					value = m_AllValueArr[(int)valueID].AlternateDevice.GetValue(valueID, out IsValid);
				else
				{
					IsValid = false;
					// With no device for the active mode, IsValid is false and ERR_RETVALUE is
					// returned without logging.
					return ERR_RETVALUE;
				}
			}
			else
			{
				if (m_AllValueArr[(int)valueID].AttachedDevice != null)
					value = m_AllValueArr[(int)valueID].AttachedDevice.GetValue(valueID, out IsValid);
				else
				{
					IsValid = false;
					return ERR_RETVALUE;
				}
			}

			if (m_bLogGetValue)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Data_Out, clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "GetValue", valueID.ToString() + " --> value=" + value.ToString());
			}
			return value;
		}

		public double GetValueTimestamp(Values valueID, out int timestamp, out bool IsValid)
		{
			double value;

			// Handles a smaller set of internal values than GetValue does. Any internal value not
			// listed falls to default and comes back invalid with timestamp -1.
			if (m_AllValueArr[(int)valueID].IsInternal)
			{
				switch (valueID)
				{
					case Values.InclinationLextra:
						return (System.Math.Atan(GetValueTimestamp(Values.Inclination, out timestamp, out IsValid) / 100.0) / 0.017453292519943295);
					case Values.InclinationRextra:
						return (System.Math.Atan(GetValueTimestamp(Values.InclinationR, out timestamp, out IsValid) / 100.0) / 0.017453292519943295);
					case Values.MainDistanceInCurrentUnit:
						// m_CurrentDistance names which value currently serves as the main
						// distance. The read is delegated to that value, with its timestamp and
						// validity.
						return (GetValueTimestamp(m_CurrentDistance, out timestamp, out IsValid));
					case Values.MainDistanceInMeters:
						// The source is converted from feet only when the application unit is
						// feet. For example, 10 ft × 0.3048 gives 3.048 m. Otherwise the value is
						// returned unchanged as metres.
						if (m_AppDistanceUnit == DistanceUnits.feet)
							return (GetValueTimestamp(m_CurrentDistance, out timestamp, out IsValid) * 0.3048);
						return (GetValueTimestamp(m_CurrentDistance, out timestamp, out IsValid));
					case Values.MainDistanceInFeet:
						if (m_AppDistanceUnit == DistanceUnits.feet)
							return (GetValueTimestamp(m_CurrentDistance, out timestamp, out IsValid));
						// When the application unit is not feet, the value is divided by 0.3048.
						// For example, 3.048 m gives 10 ft.
						return (GetValueTimestamp(m_CurrentDistance, out timestamp, out IsValid) / 0.3048);
					default:
						IsValid = false;
						timestamp = -1;
						return ERR_RETVALUE;
				}
			}
			else if (UseAlternateValues)
			{
				if (m_AllValueArr[(int)valueID].AlternateDevice != null)
					value = m_AllValueArr[(int)valueID].AlternateDevice.GetValueTimestamp(valueID, out timestamp, out IsValid);
				else
				{
					IsValid = false;
					timestamp = -1;
					return ERR_RETVALUE;
				}
			}
			else
			{
				if (m_AllValueArr[(int)valueID].AttachedDevice != null)
					value = m_AllValueArr[(int)valueID].AttachedDevice.GetValueTimestamp(valueID, out timestamp, out IsValid);
				else
				{
					IsValid = false;
					timestamp = -1;
					return ERR_RETVALUE;
				}
			}

			if (m_bLogGetValue)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Data_Out, clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "GetValueTimestamp", valueID.ToString() + " --> value=" + value.ToString());
			}
			return value;
		}

		internal DeviceBase GetDeviceOfValue(Values valueID)
		{
			// Internal values have no device, so the result is null. Otherwise the device for the
			// active mode is returned, which can also be null.
			if (m_AllValueArr[(int)valueID].IsInternal)
			{
				return null;
			}
			else
			{
				if (UseAlternateValues)
					return m_AllValueArr[(int)valueID].AlternateDevice;
				return m_AllValueArr[(int)valueID].AttachedDevice;
			}
		}

		/// <summary>
		/// sets value
		/// </summary>
		/// <param name="valueID"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public ReturnCodes SetValue(Values valueID, double value)
		{
			if (m_bLogSetValue)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Data_Out, clsCore.enmClassTypes.ValvaRiaCOMM_Base, CLASS_NAME, "SetValue", valueID.ToString() + " --> value=" + value.ToString());
			}

			// Internal values are stored by SetInternalValue and raise no distance events.
			if (m_AllValueArr[(int)valueID].IsInternal)
			{
				return SetInternalValue(valueID, value);
			}
			else
			{
				switch (valueID)
				{
					case Values.MainDistance:
						if (SomethingHappened != null)
						{
							// Listeners get the distance in hundredths, truncated to an int. For
							// example, 1.234 becomes 123. The event is raised before forwarding,
							// even if no device then accepts the value.
							SomethingHappened(EventTypes.DistMainAppChanged, (int)(value * 100.0));
						}
						break;
					case Values.LateralDistance:
						if (SomethingHappened != null)
						{
							SomethingHappened(EventTypes.DistSatAppChanged, (int)(value * 100.0));
						}
						break;
				}

				if (UseAlternateValues)
				{
					if (m_AllValueArr[(int)valueID].AlternateDevice != null)
						return m_AllValueArr[(int)valueID].AlternateDevice.SetValue(valueID, value);
					return ReturnCodes.NotExisting;
				}

				if (m_AllValueArr[(int)valueID].AttachedDevice != null)
					return m_AllValueArr[(int)valueID].AttachedDevice.SetValue(valueID, value);

				return ReturnCodes.NotExisting;
			}
		}

		/// <summary>
		/// check if value is available
		/// </summary>
		/// <param name="valueID"></param>
		/// <returns></returns>
		public ReturnCodes CheckValue(Values valueID)
		{
			// An internal value derived from another value reports that source's availability. The
			// remaining internal values are always OK.
			if (m_AllValueArr[(int)valueID].IsInternal)
			{
				switch (valueID)
				{
					case Values.InclinationLextra:
					case Values.ObliqueAngleL:
					case Values.ObliqueAngleLother:
					case Values.ObliqueAngleLrel:
						return CheckValue(Values.Inclination);
					case Values.InclinationRextra:
						return CheckValue(Values.InclinationR);
					case Values.MainDistanceUser:
					case Values.MainDistanceTotal:
						return CheckValue(Values.MainDistance);
					case Values.LateralDistanceInCurrentUnit:
						return CheckValue(Values.LateralDistance);
					default:
						return ReturnCodes.OK;
				}
			}
			else
			{
				if (UseAlternateValues)
				{
					if (m_AllValueArr[(int)valueID].AlternateDevice != null)
						return m_AllValueArr[(int)valueID].AlternateDevice.CheckValue(valueID);
					return ReturnCodes.NotExisting;
				}

				if (m_AllValueArr[(int)valueID].AttachedDevice != null)
					return m_AllValueArr[(int)valueID].AttachedDevice.CheckValue(valueID);

				return ReturnCodes.NotExisting;
			}
		}

		public ReturnCodes CheckValueSet(Values valueID)
		{
			// Only the two reference oblique angles can be set internally; every other internal
			// value reports NotSupported.
			if (m_AllValueArr[(int)valueID].IsInternal)
			{
				switch (valueID)
				{
					case Values.ObliqueAngleLrelRef:
					case Values.ObliqueAngleLotherRef:
						return ReturnCodes.OK;
					default:
						return ReturnCodes.NotSupported;
				}
			}
			else
			{
				if (UseAlternateValues)
				{
					if (m_AllValueArr[(int)valueID].AlternateDevice != null)
						return m_AllValueArr[(int)valueID].AlternateDevice.CheckValueSet(valueID);
					return ReturnCodes.NotExisting;
				}

				if (m_AllValueArr[(int)valueID].AttachedDevice != null)
					return m_AllValueArr[(int)valueID].AttachedDevice.CheckValueSet(valueID);

				return ReturnCodes.NotExisting;
			}
		}

		public MeasuringUnits GetValueUnit(Values valueID)
		{
			if (m_AllValueArr[(int)valueID].IsInternal)
			{
				switch (valueID)
				{
					case Values.MainDistanceInCurrentUnit:
						return (GetValueUnit(Values.MainDistance));
					case Values.ObliqueAngleL:
					case Values.ObliqueAngleLother:
						return MeasuringUnits.DegRadQuadrant;
					case Values.InclinationLextra:
					case Values.InclinationRextra:
					case Values.ObliqueAngleLrel:
						return MeasuringUnits.Degrees;
					case Values.MainDistanceInMeters:
						return (MeasuringUnits.Meters);
					case Values.MainDistanceInFeet:
						return (MeasuringUnits.Feet);
					case Values.MainDistanceUser:
					case Values.LateralDistanceInCurrentUnit:
					case Values.MainDistanceTotal:
						// These values use the milli form of the application unit: millimetres
						// when the unit is meter, otherwise millifeet.
						if (m_AppDistanceUnit == DistanceUnits.meter)
							return MeasuringUnits.MilliMeters;
						return (MeasuringUnits.MilliFeet);
					default:
						// Any other internal value has no unit.
						return MeasuringUnits.NonDimensional;
				}
			}
			else
			{
				if (UseAlternateValues)
				{
					if (m_AllValueArr[(int)valueID].AlternateDevice != null)
						return m_AllValueArr[(int)valueID].AlternateDevice.GetValueUnit(valueID);
					return MeasuringUnits.NotExisting;
				}

				if (m_AllValueArr[(int)valueID].AttachedDevice != null)
					return m_AllValueArr[(int)valueID].AttachedDevice.GetValueUnit(valueID);

				return MeasuringUnits.NotExisting;
			}
		}
	}
}
