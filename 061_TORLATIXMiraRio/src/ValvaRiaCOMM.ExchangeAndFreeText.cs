/*
 * Exposes device settings, configured objects and assignments to outside callers, and manages
 * overlay texts drawn through ExecuteFunction. The device calls find an entry in m_AllDeviceArr,
 * obtain its feature object from dlgDeviceFeaturesSetup and read or save its settings; the object,
 * function and value assignment calls build the data structures first if needed and then hand off
 * to ValvaRiaCommSettings. Keystrokes forwarded from the host app toggle predefined free texts,
 * and FreeTextAdd/Remove keep m_FreeTextObjects in step with the screen under m_BackgroundLocker.
 * A second, int-keyed set of texts in m_ptFreetextObjects is changed by the ObjectFrt methods and
 * refreshed or expired by UpdateFrtObjects against msTimer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.PhotoAssistant.Core;
using TORLATIX.MiraRio.DevFt;
using TORLATIX.MiraRio.UI;
using Newtonsoft.Json.Linq;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio;

public partial class ValvaRiaCOMM
{
	private List<XchgDeviceConfiguration> XchgCreateDummyConfiguration()
	{
		List<XchgDeviceConfiguration> list = new List<XchgDeviceConfiguration>();
		XchgDataTypeBool vdata = new XchgDataTypeBool(val: true);
		int num = 455;
		XchgDeviceConfiguration item = new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, 2, 0, vdata, null, "This is bool type " + num);
		num++;
		list.Add(item);
		XchgDataTypeInt vdataInt = new XchgDataTypeInt(987, -1000, 1000);
		item = new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tInt, 142, 2, vdataInt, null, "This is a int type " + num);
		num++;
		list.Add(item);
		vdata = new XchgDataTypeBool(val: true);
		item = new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, 7, 0, vdata, null, "This is bool type " + num);
		num++;
		list.Add(item);
		XchgDataTypeDouble vdata2 = new XchgDataTypeDouble(123.45, 100.0, 200.0);
		item = new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tDouble, 54, 0, vdata2, null, "This is a double type " + num);
		num++;
		list.Add(item);
		XchgDataTypeString vdata3 = new XchgDataTypeString("this is a string", 44);
		item = new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tString, 49, 0, vdata3, null, "This is a string type " + num);
		num++;
		list.Add(item);
		XchgDataTypeList vdata4 = new XchgDataTypeList(new List<string> { "e1", "e2", "e3" }, 1);
		item = new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tList, 105, 0, vdata4, null, "This is a list type " + num);
		num++;
		list.Add(item);
		IPAddress.TryParse("203.0.113.123", out var address);
		XchgDataTypeIPAddress vdata5 = new XchgDataTypeIPAddress(address.ToString());
		item = new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tIPAddress, 42, 0, vdata5, null, "This is a IP address type " + num);
		num++;
		list.Add(item);
		XchgDataTypeString vdata6 = new XchgDataTypeString("this is a label", 44);
		item = new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tLabel, num, 0, vdata6, null, "This is a label type " + num);
		num++;
		list.Add(item);
		vdata = new XchgDataTypeBool(val: false);
		item = new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, 156, 0, vdata, null, "This is bool type " + num, 0, 1);
		num++;
		list.Add(item);
		vdata = new XchgDataTypeBool(val: true);
		item = new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, 156, 0, vdata, null, "This is bool type " + num, 1, 1);
		num++;
		list.Add(item);
		vdata = new XchgDataTypeBool(val: false);
		item = new XchgDeviceConfiguration(CfgDataPages.Offline, CfgDataTypes.tBool, 156, 0, vdata, null, "This is bool type " + num, 2, 1);
		num++;
		list.Add(item);
		vdata = new XchgDataTypeBool(val: true);
		item = new XchgDeviceConfiguration(CfgDataPages.Other, CfgDataTypes.tBool, 156, 0, vdata, null, "This is bool type " + num, 3);
		num++;
		list.Add(item);
		vdata = new XchgDataTypeBool(val: false);
		item = new XchgDeviceConfiguration(CfgDataPages.Other, CfgDataTypes.tBool, 156, 0, vdata, null, "This is bool type " + num, 4);
		num++;
		list.Add(item);
		return list;
	}

	/// <summary>
	/// Returns the device's settings, or an empty list when the device is unknown, has no feature
	/// object or reports no settings, so callers never receive null from this method.
	/// </summary>
	public List<XchgDeviceConfiguration> XchgGetDeviceConfiguration(Devices device)
	{
		bool flag = true;
		DeviceTableEntry deviceTableEntry = null;
		// Linear search that keeps the first entry whose DeviceID matches.
		foreach (DeviceTableEntry allDevice in m_AllDeviceArr)
		{
			if (allDevice.DeviceID == device)
			{
				deviceTableEntry = allDevice;
				break;
			}
		}
		if (deviceTableEntry != null)
		{
			FtDevice_Base deviceFt = new dlgDeviceFeaturesSetup(null, deviceTableEntry, flag).GetDeviceFt();
			if (deviceFt != null)
			{
				if (deviceFt.HasSettings)
				{
					List<XchgDeviceConfiguration> settings = deviceFt.GetSettings();
					// An empty list from a device that claims settings is logged as a warning but
					// still returned.
					if (settings.Count == 0)
					{
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VWarning, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "XchgGetDeviceConfiguration", $"Configuration for device {device} is not yet implemented");
					}
					else
					{
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "XchgGetDeviceConfiguration", $"Configuration for device {device} read. {settings.Count} elements");
					}
					return settings;
				}
			}
			else
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "XchgGetDeviceConfiguration", $"Device {device} has no configuration");
			}
		}
		else
		{
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VError, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "XchgGetDeviceConfiguration", $"Device {device} is not a valid device");
		}
		return new List<XchgDeviceConfiguration>();
	}

	/// <summary>
	/// Writes devcfgList through the device's feature object; lookup and logging mirror
	/// XchgGetDeviceConfiguration, and nothing is returned, so callers learn of failure only from
	/// the log.
	/// </summary>
	public void XchgSetDeviceConfiguration(Devices device, List<XchgDeviceConfiguration> devcfgList)
	{
		DeviceTableEntry deviceTableEntry = null;
		clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "XchgSetDeviceConfiguration", $"Writing configuration for device {device}");
		foreach (DeviceTableEntry allDevice in m_AllDeviceArr)
		{
			if (allDevice.DeviceID == device)
			{
				deviceTableEntry = allDevice;
				break;
			}
		}
		if (deviceTableEntry != null)
		{
			FtDevice_Base deviceFt = new dlgDeviceFeaturesSetup(null, deviceTableEntry, showInternalsettings: true).GetDeviceFt();
			if (deviceFt != null)
			{
				if (deviceFt.HasSettings)
				{
					// A non-zero return from SaveSettings is treated as not implemented; zero
					// counts as written.
					if (deviceFt.SaveSettings(devcfgList) != 0)
					{
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VWarning, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "XchgSetDeviceConfiguration", $"Configuration for device {device} is not yet implemented");
					}
					else
					{
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "XchgSetDeviceConfiguration", $"Configuration for device {device} written. {devcfgList.Count} elements");
					}
				}
			}
			else
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "XchgSetDeviceConfiguration", $"Device {device} has no configuration");
			}
		}
		else
		{
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VError, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "XchgSetDeviceConfiguration", $"Device {device} is not a valid device");
		}
	}

	/// <summary>
	/// Reads the dummy device's settings and discards them, then reads the robot's settings and
	/// writes them back unchanged, exercising both directions of the exchange.
	/// </summary>
	public void XchgTest()
	{
		XchgGetDeviceConfiguration(Devices.DummyDevice);
		List<XchgDeviceConfiguration> devcfgList = XchgGetDeviceConfiguration(Devices.CISCREARobot);
		XchgSetDeviceConfiguration(Devices.CISCREARobot, devcfgList);
	}

	public List<XchgDeviceConfiguration> XchgGetCommonSettings()
	{
		return ValvaRiaCommSettings.GetCommonSettings();
	}

	public bool XchgSetCommonSettings(List<XchgDeviceConfiguration> l)
	{
		return ValvaRiaCommSettings.SetCommonSettings(l);
	}

	/// <summary>
	/// This method and the four assignment methods below call BuildDataStructures when the object
	/// is not yet initialized, so they can be used before normal start-up has run.
	/// </summary>
	public List<ObjectTableEntry> XchgGetConfiguredObjects(Devices device)
	{
		if (!IsInitialized)
		{
			BuildDataStructures();
		}
		return ValvaRiaCommSettings.GetConfiguredObjects(this, device);
	}

	public bool XchgSetConfiguredObjects(Devices device, List<ObjectTableEntry> objectList)
	{
		if (!IsInitialized)
		{
			BuildDataStructures();
		}
		// An empty list is refused with false and nothing is saved; any non-empty list is passed
		// to SaveDeviceConfig and reported as true.
		if (objectList.Count == 0)
		{
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VWarning, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "XchgSetConfiguredObjects", "Object list is empty. --> not saved");
			return false;
		}
		SaveDeviceConfig(objectList.ToArray(), device);
		return true;
	}

	internal string ActiveConfigSetName => m_ActiveConfigSetName;

	public List<XchgFunctionAssignment> XchgGetFunctionAssignments()
	{
		if (!IsInitialized)
		{
			BuildDataStructures();
		}
		return ValvaRiaCommSettings.GetFunctionAssignments(this);
	}

	public bool XchgSetFunctionAssignments(List<XchgFunctionAssignment> functionList)
	{
		if (!IsInitialized)
		{
			BuildDataStructures();
		}
		return ValvaRiaCommSettings.SetFunctionAssignments(this, functionList);
	}

	public List<XchgValueAssignment> XchgGetValueAssignments()
	{
		if (!IsInitialized)
		{
			BuildDataStructures();
		}
		return ValvaRiaCommSettings.GetValueAssignments(this);
	}

	public bool XchgSetValueAssignments(List<XchgValueAssignment> valueList)
	{
		if (!IsInitialized)
		{
			BuildDataStructures();
		}
		return ValvaRiaCommSettings.SetValueAssignments(this, valueList);
	}

	/// <summary>
	/// Handles keys forwarded by the host app; e.Handled is set true only when a key was consumed,
	/// so the app can process the others itself.
	/// </summary>
	public void KeystrokeFromApp(KeyEventArgs e)
	{
		try
		{
			if (!m_keystrokeFromAppActivated)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VWarning, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "KeystrokeFromApp", "m_keystrokeFromAppActivated is not active");
				e.Handled = false;
				return;
			}
			// Key codes below Keys.D0 (48), such as Enter, Escape, Space and the arrows, are
			// passed back without lookup or logging.
			if ((int)e.KeyCode < 48)
			{
				e.Handled = false;
				return;
			}
			// Assigned keys are checked first, so a free text bound to Ctrl+Alt+F12 is toggled
			// instead of clearing all texts.
			Guid guid = FreeTextObjects.CheckAssignedKey(e.KeyCode, e.Modifiers);
			if (guid != Guid.Empty)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "KeystrokeFromApp", $"Assigned FreeText found. Keycode: {e.KeyCode}, Modifiers: {e.Modifiers}, id: {guid}");
				FreeTextToggle(guid);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.F12 && e.Modifiers == (Keys.Alt | Keys.Control))
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "KeystrokeFromApp", "remove all FreeText (Ctrl-Alt-F12)");
				FreeTextRemoveAll();
				e.Handled = true;
			}
			else
			{
				e.Handled = false;
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "KeystrokeFromApp", $"Key not used: Keycode: {e.KeyCode} ({(int)e.KeyCode}), Modifiers: {e.Modifiers}");
			}
		}
		catch (Exception ex)
		{
			// On an exception e.Handled keeps whatever value it had before the failure.
			clsLogging.WriteException(clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "KeystrokeFromApp", "", ex);
		}
	}

	/// <summary>
	/// Besides storing the gate used by KeystrokeFromApp, listeners are notified through
	/// SomethingHappened with 1 for on and 0 for off.
	/// </summary>
	public void KeystrokeFromAppActivated(bool activated)
	{
		clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "KeystrokeFromAppActivated", $"activated = {activated}");
		m_keystrokeFromAppActivated = activated;
		SomethingHappened?.Invoke(EventTypes.AppKeystrokesActivated, activated ? 1 : 0);
	}

	/// <summary>
	/// Shows the free-text dialog non-modally, but only if no form of exactly type dlgFreeText is
	/// already open.
	/// </summary>
	internal void FreeTextDlg(IWin32Window owner)
	{
		foreach (Form openForm in Application.OpenForms)
		{
			if (openForm.GetType() == typeof(dlgFreeText))
			{
				return;
			}
		}
		dlgFreeText dlgFreeText = new dlgFreeText(this);
		dlgFreeText.Show(owner);
	}

	/// <summary>
	/// Row index is group minus one; column 0 holds the X position and column 1 the first Y row for
	/// that group. The array reference is stored as given.
	/// </summary>
	internal void FreeTextSetGroupPositions(int[,] positions)
	{
		m_FreeTextGroupPositions = positions;
	}

	/// <summary>
	/// Shows a free text, replacing it in place if the id is already displayed, otherwise placing
	/// and adding a new entry.
	/// </summary>
	internal void FreeTextAdd(Guid id, int XPos, int YPos, int group, bool removeAfterCLS, string text)
	{
		try
		{
			foreach (FreeTextObject freeTextObject in m_FreeTextObjects)
			{
				if (freeTextObject.id == id)
				{
					object backgroundLocker = m_BackgroundLocker;
					bool lockTaken = false;
					try
					{
						Monitor.Enter(backgroundLocker, ref lockTaken);
						// The old text is cleared with its old length and position before any
						// field changes, so no characters of the previous text stay on screen.
						ExecuteFunction(Functions.Clear, freeTextObject.XPos, freeTextObject.YPos, freeTextObject.text.Length);
						// Grouped texts keep their current position; only ungrouped texts move to
						// the given coordinates.
						if (group == 0)
						{
							freeTextObject.XPos = XPos;
							freeTextObject.YPos = YPos;
						}
						freeTextObject.group = group;
						freeTextObject.removeAfterCLS = removeAfterCLS;
						freeTextObject.text = text;
						// Colors are packed with the foreground shifted into the second byte and
						// the background in the low byte; foreground 3 and background 1 give
						// 0x0301.
						ExecuteFunction(Functions.ShowText, freeTextObject.XPos, freeTextObject.YPos, (m_ManualObjectForeColor << 8) | m_ManualObjectBackColor, freeTextObject.text);
						FreeTextVisibilityChanged?.Invoke(id, arg2: true);
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(backgroundLocker);
						}
					}
					return;
				}
			}
			// For a valid group the passed position is replaced: X comes from the table, and Y
			// starts at the group's first row and moves down until no text of that group occupies
			// it. Example: start row 5 with texts at rows 5 and 6 gives row 7. Group 0, or one
			// beyond the table, keeps the given XPos and YPos.
			if (group != 0 && group <= m_FreeTextGroupPositions.GetLength(0))
			{
				bool flag = false;
				XPos = m_FreeTextGroupPositions[group - 1, 0];
				// Starts one row above the group's first row because the loop increments before
				// each check.
				YPos = m_FreeTextGroupPositions[group - 1, 1] - 1;
				while (!flag)
				{
					YPos++;
					flag = true;
					foreach (FreeTextObject freeTextObject2 in m_FreeTextObjects)
					{
						if (freeTextObject2.group == group && freeTextObject2.YPos == YPos)
						{
							flag = false;
						}
					}
				}
			}
			FreeTextObject item = new FreeTextObject(id, XPos, YPos, group, removeAfterCLS, text, "");
			object backgroundLocker2 = m_BackgroundLocker;
			bool lockTaken2 = false;
			try
			{
				Monitor.Enter(backgroundLocker2, ref lockTaken2);
				// The text is drawn before it is added to the list; both steps and the event
				// happen under the same lock.
				ExecuteFunction(Functions.ShowText, item.XPos, item.YPos, (m_ManualObjectForeColor << 8) | m_ManualObjectBackColor, item.text);
				m_FreeTextObjects.Add(item);
				FreeTextVisibilityChanged?.Invoke(id, arg2: true);
			}
			finally
			{
				if (lockTaken2)
				{
					Monitor.Exit(backgroundLocker2);
				}
			}
		}
		catch (Exception ex)
		{
			clsLogging.WriteException(clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "FreeTextAdd", "", ex);
		}
	}

	/// <summary>
	/// Searches from the end, clears the text on screen, removes the first match found and raises
	/// the visibility event with false; an id not in the list only logs a warning.
	/// </summary>
	internal void FreeTextRemove(Guid id)
	{
		try
		{
			lock (m_BackgroundLocker)
			{
				for (int num = m_FreeTextObjects.Count - 1; num >= 0; num--)
				{
					if (m_FreeTextObjects.ElementAt(num).id == id)
					{
						ExecuteFunction(Functions.Clear, m_FreeTextObjects.ElementAt(num).XPos, m_FreeTextObjects.ElementAt(num).YPos, m_FreeTextObjects.ElementAt(num).text.Length);
						m_FreeTextObjects.RemoveAt(num);
						FreeTextVisibilityChanged?.Invoke(id, arg2: false);
						return;
					}
				}
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VWarning, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "FreeTextRemove", "Item not found: " + id.ToString());
			}
		}
		catch (Exception ex)
		{
			clsLogging.WriteException(clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "FreeTextRemove", "", ex);
		}
	}

	/// <summary>
	/// Returns the new visibility: false after removing a shown text, true after adding its stored
	/// definition from FreeTextObjects.
	/// </summary>
	internal bool FreeTextToggle(Guid id)
	{
		if (FreetextCheck(id))
		{
			FreeTextRemove(id);
			return false;
		}
		FreeTextObjects.GetObject(id, out var XPos, out var YPos, out var group, out var removeAfterCLS, out var text);
		FreeTextAdd(id, XPos, YPos, group, removeAfterCLS, text);
		return true;
	}

	/// <summary>
	/// Walks backwards because each FreeTextRemove deletes an entry; the hidden event fires here
	/// and again inside FreeTextRemove for every object. The final ExecuteFunction call runs after
	/// the list is emptied.
	/// </summary>
	internal void FreeTextRemoveAll()
	{
		for (int num = m_FreeTextObjects.Count - 1; num >= 0; num--)
		{
			FreeTextVisibilityChanged?.Invoke(m_FreeTextObjects.ElementAt(num).id, arg2: false);
			FreeTextRemove(m_FreeTextObjects.ElementAt(num).id);
		}
		ExecuteFunction(Functions.SystemFunctionOperation, 1);
	}

	/// <summary>
	/// True when the id is currently in m_FreeTextObjects, which is how FreeTextToggle decides
	/// whether a text is shown.
	/// </summary>
	internal bool FreetextCheck(Guid id)
	{
		foreach (FreeTextObject freeTextObject in m_FreeTextObjects)
		{
			if (freeTextObject.id == id)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Called with the time snapshot taken once, so every object in one pass is judged against the
	/// same msTimer value.
	/// </summary>
	private void UpdateFrtObjects(bool clsDetected)
	{
		int msTimer = ValvaRiaCOMM.msTimer;
		foreach (PTFreeTextObject value in m_ptFreetextObjects.Values)
		{
			if (!value.visible)
			{
				continue;
			}
			// A displayTime of 0 means no expiry. Example: showTime 10000 and displayTime 5000
			// clear the text once msTimer exceeds 15000, after which it is skipped as invisible.
			if (value.displayTime != 0 && msTimer > value.showTime + value.displayTime)
			{
				value.visible = false;
				ExecuteFunction(Functions.Clear, value.xPos, value.yPos, value.text.Length);
			}
			else if (msTimer - value.lastUpdateTime > 1000 || clsDetected)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "UpdateFrtObjects", "update object " + value.text);
				ExecuteFunction(Functions.ShowText, value.xPos, value.yPos, value.color, value.text);
				value.lastUpdateTime = msTimer;
			}
		}
	}

	/// <summary>
	/// A visible text is cleared at its old position before moving and redrawn at the new one; a
	/// hidden text only has its coordinates changed.
	/// </summary>
	private ReturnCodes ObjectFrtSetPos(int id, int x, int y)
	{
		PTFreeTextObject pTFreeTextObject = ObjectFrtCheck(id);
		bool visible = pTFreeTextObject.visible;
		if (visible)
		{
			ObjectFrtHide(ref pTFreeTextObject);
		}
		pTFreeTextObject.xPos = x;
		pTFreeTextObject.yPos = y;
		if (visible)
		{
			ObjectFrtShow(ref pTFreeTextObject);
		}
		return ReturnCodes.NoError;
	}

	/// <summary>
	/// Any onoff above zero means on. displayTime arrives in seconds and is stored in ms, so 5
	/// becomes 5000, measured from the showTime set here.
	/// </summary>
	private ReturnCodes ObjectFrtOnOff(int id, int onoff, int displayTime)
	{
		PTFreeTextObject pTFreeTextObject = ObjectFrtCheck(id);
		pTFreeTextObject.visible = onoff > 0;
		pTFreeTextObject.displayTime = displayTime * 1000;
		pTFreeTextObject.showTime = msTimer;
		if (pTFreeTextObject.visible)
		{
			ObjectFrtShow(ref pTFreeTextObject);
		}
		else
		{
			ObjectFrtHide(ref pTFreeTextObject);
		}
		return ReturnCodes.NoError;
	}

	/// <summary>
	/// Same as ObjectFrtOnOff but flips the current visibility instead of taking it as an argument.
	/// </summary>
	private ReturnCodes ObjectFrtToggle(int id, int displayTime)
	{
		PTFreeTextObject pTFreeTextObject = ObjectFrtCheck(id);
		pTFreeTextObject.visible = !pTFreeTextObject.visible;
		pTFreeTextObject.displayTime = displayTime * 1000;
		pTFreeTextObject.showTime = msTimer;
		if (pTFreeTextObject.visible)
		{
			ObjectFrtShow(ref pTFreeTextObject);
		}
		else
		{
			ObjectFrtHide(ref pTFreeTextObject);
		}
		return ReturnCodes.NoError;
	}

	/// <summary>
	/// Keeps the low byte (background) and puts foreColor above it: color 0x0201 with foreColor 5
	/// becomes 0x0501. The packing assumes each color fits in eight bits.
	/// </summary>
	private ReturnCodes ObjectFrtSetForeColor(int id, int foreColor)
	{
		PTFreeTextObject pTFreeTextObject = ObjectFrtCheck(id);
		pTFreeTextObject.color = (foreColor << 8) + (pTFreeTextObject.color & 0xFF);
		ObjectFrtUpdate(ref pTFreeTextObject);
		return ReturnCodes.NoError;
	}

	/// <summary>
	/// Keeps only the foreground byte and adds backColor in the low byte: 0x0201 with backColor 7
	/// becomes 0x0207.
	/// </summary>
	private ReturnCodes ObjectFrtSetBackColor(int id, int backColor)
	{
		PTFreeTextObject pTFreeTextObject = ObjectFrtCheck(id);
		pTFreeTextObject.color = (pTFreeTextObject.color & 0xFF00) + backColor;
		ObjectFrtUpdate(ref pTFreeTextObject);
		return ReturnCodes.NoError;
	}

	private ReturnCodes ObjectFrtSetText(int id, string text)
	{
		PTFreeTextObject pTFreeTextObject = ObjectFrtCheck(id);
		// Only a shorter text needs clearing first, because a redraw of an equal or longer text
		// covers every old character.
		if (pTFreeTextObject.visible && text.Length < pTFreeTextObject.text.Length)
		{
			ObjectFrtHide(ref pTFreeTextObject);
		}
		pTFreeTextObject.text = text;
		ObjectFrtUpdate(ref pTFreeTextObject);
		return ReturnCodes.NoError;
	}

	/// <summary>
	/// Get-or-create: an unknown id is registered with a default object built from (1, 1, "n.a."),
	/// so the ObjectFrt methods accept any id and never return null.
	/// </summary>
	private PTFreeTextObject ObjectFrtCheck(int id)
	{
		if (!m_ptFreetextObjects.TryGetValue(id, out var value))
		{
			value = new PTFreeTextObject(1, 1, "n.a.");
			m_ptFreetextObjects.Add(id, value);
		}
		return value;
	}

	/// <summary>
	/// Hidden objects only keep their changed state and show it when next made visible.
	/// </summary>
	private void ObjectFrtUpdate(ref PTFreeTextObject obj)
	{
		if (obj.visible)
		{
			ObjectFrtShow(ref obj);
		}
	}

	/// <summary>
	/// Stamping lastUpdateTime here delays the next periodic redraw in UpdateFrtObjects by at least
	/// a second.
	/// </summary>
	private void ObjectFrtShow(ref PTFreeTextObject obj)
	{
		ExecuteFunction(Functions.ShowText, obj.xPos, obj.yPos, obj.color, obj.text);
		obj.lastUpdateTime = msTimer;
	}

	private void ObjectFrtHide(ref PTFreeTextObject obj)
	{
		ExecuteFunction(Functions.Clear, obj.xPos, obj.yPos, obj.text.Length);
		obj.lastUpdateTime = msTimer;
	}

	/// <summary>
	/// Works in two steps: a Picture event only stores picName, and the next other event raises
	/// MeasurementResult with that stored name, then clears it. Without a preceding picture the
	/// name passed is null. Returns true in both cases.
	/// </summary>
	internal bool IbakMeasurement(MeasurementCompleted type, double value1, double value2, double value3, double value4, string picName)
	{
		if (type == MeasurementCompleted.Picture)
		{
			ms_IbakMeasurementPic = picName;
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "IbakMeasurement", "Picture name saved for next event");
		}
		else
		{
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "IbakMeasurement", "before event");
			this.MeasurementResult?.Invoke(type, value1, value2, value3, value4, ms_IbakMeasurementPic, null);
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VInformation, clsCore.enmClassTypes.ValvaRiaCOMM, "ValvaRiaCOMM", "IbakMeasurement", "after event");
			ms_IbakMeasurementPic = null;
		}
		return true;
	}
}
