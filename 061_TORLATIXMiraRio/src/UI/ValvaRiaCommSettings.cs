/*
 * Bridges the program's stored ValvaRia settings and the ValvaRiaCOMM exchange types that carry
 * editable settings, objects and assignments. GetCommonSettings reads each listed setting into a
 * typed XchgDeviceConfiguration with limits and a translated name. SetCommonSettings takes edited
 * configurations back, unwraps each value (converting Json.NET JObjects when the data arrived as
 * JSON) and stores it through SaveASetting. GetConfiguredObjects merges a device's capability
 * checks with its currently active on-screen objects, and the function and value pairs flatten
 * device assignments into lists and write them back as pipe-separated id strings per device slot
 * of the active config set. All state lives in Settings and the passed ValvaRiaCOMM instance; the
 * class keeps none of its own.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvaRia;
using ValvaRia.VideoInterfaces;

using static TORLATIX.Core.clsLogging;

namespace TORLATIX.MiraRio.UI
{
    /// <summary>
    /// Every member is static, and each call reads or writes Settings directly, so results reflect
    /// the stored values at the moment of the call.
    /// </summary>
    internal static class ValvaRiaCommSettings
    {
        #region variables
        /// <summary>
        /// Class name written into every log entry from this class, paired with CLASS_TYPE as the
        /// log category.
        /// </summary>
        private const string CLASSNAME_LOG_SETTINGS = "ValvaRiaCommSettings";
        private const TORLATIX.Core.clsCore.enmClassTypes CLASS_TYPE = TORLATIX.Core.clsCore.enmClassTypes.ctValvaRiaCOMM;
        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_INFO = TORLATIX.Core.clsLogging.enmMsgTypes.mtInfo;
        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_WARN = TORLATIX.Core.clsLogging.enmMsgTypes.mtWarning;
        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_CODING = TORLATIX.Core.clsLogging.enmMsgTypes.mtCoding;
        #endregion // variables


        #region internal and private methods
        // returns settings
        internal static List<ValvaRiaCOMM.XchgDeviceConfiguration> GetCommonSettings( )
        {
            List<ValvaRiaCOMM.XchgDeviceConfiguration> deviceConfigs = new List<ValvaRiaCOMM.XchgDeviceConfiguration>( );

            // Each int setting carries its allowed range into XchgDataTypeInt: the display lines
            // and the display time are offered as 1 to 30, and the two borders as 0 to 100. The
            // order of these Add calls is the order of the returned list.
            deviceConfigs.Add( CreateSettingInt( Settings.ValvaRiaCOMMSettings.ObservationDisplayTime, 1, 30 ) );
            deviceConfigs.Add( CreateSettingInt( Settings.ValvaRiaCOMMSettings.ObservationDisplayLine, 1, 30 ) );
            deviceConfigs.Add( CreateSettingInt( Settings.ValvaRiaCOMMSettings.ObservationLeftBorder, (int)0, (int)100 ) );
            deviceConfigs.Add( CreateSettingInt( Settings.ValvaRiaCOMMSettings.ObservationRightBorder, (int)0, (int)100 ) );
            deviceConfigs.Add( CreateSettingInt( Settings.ValvaRiaCOMMSettings.ProjectBarDisplayLine, 1, 30 ) );
            deviceConfigs.Add( CreateSettingInt( Settings.ValvaRiaCOMMSettings.SecDataDisplayLine, 1, 30 ) );
            deviceConfigs.Add( CreateSettingInt( Settings.ValvaRiaCOMMSettings.OtherDataDisplayLine, 1, 30 ) );

            // Booleans carry only their current value, with no limits.
            deviceConfigs.Add( CreateSettingBool( Settings.ValvaRiaCOMMSettings.AutoShowObservation ) );
            deviceConfigs.Add( CreateSettingBool( Settings.ValvaRiaCOMMSettings.AutoRemoveObservation ) );
            deviceConfigs.Add( CreateSettingBool( Settings.ValvaRiaCOMMSettings.ProjectBarWithSecData ) );
            deviceConfigs.Add( CreateSettingBool( Settings.ValvaRiaCOMMSettings.ProjectBarWithOtherData ) );
            deviceConfigs.Add( CreateSettingBool( Settings.ValvaRiaCOMMSettings.DescWithSecData ) );
            deviceConfigs.Add( CreateSettingBool( Settings.ValvaRiaCOMMSettings.DescWithOtherData ) );
            deviceConfigs.Add( CreateSettingBool( Settings.ValvaRiaCOMMSettings.AutoSwitchOSDDistanceObject ) );
            deviceConfigs.Add( CreateSettingBool( Settings.ValvaRiaCOMMSettings.SendManualDistanceToOSD ) );
            deviceConfigs.Add( CreateSettingBool( Settings.ValvaRiaCOMMSettings.DontChangeDistCounterForLaterals ) );
            deviceConfigs.Add( CreateSettingBool( Settings.ValvaRiaCOMMSettings.ShowObsWithDist ) );
            deviceConfigs.Add( CreateSettingBool( Settings.ValvaRiaCOMMSettings.ShowObsOnlyDist ) );

            deviceConfigs.Add( CreateSettingString( Settings.ValvaRiaCOMMSettings.HeaderLineText ) );
            // These choices are passed in this order together with the stored int for
            // HeaderLineAlignment, so if that int refers to a position in the list, reordering the
            // strings changes what stored values mean.
            deviceConfigs.Add( CreateSettingList( Settings.ValvaRiaCOMMSettings.HeaderLineAlignment, new List<string>( ) { "left", "right", "center" } ) );

            return deviceConfigs;
        }

        /// <summary>
        /// Applies edited configurations one entry at a time. Entries that cannot be read are
        /// logged and skipped instead of stopping the loop, so the method returns true even when
        /// some or all entries were ignored. An empty list writes nothing.
        /// </summary>
        internal static bool SetCommonSettings( List<ValvaRiaCOMM.XchgDeviceConfiguration> settings )
        {
            foreach( ValvaRiaCOMM.XchgDeviceConfiguration cfg in settings )
            {
                // tUnknown has no matching Xchg type to unwrap, so it is rejected before the null
                // check.
                if( cfg.DataTypeInt == ValvaRiaCOMM.CfgDataTypes.tUnknown )
                {
                    WriteForcedMsg( MSG_WARN, CLASS_TYPE, CLASSNAME_LOG_SETTINGS, "SetCommonSettings", "data type \"unknown\" found. setting ignored" );
                    continue;
                }

                if( cfg.CurrentValue == null )
                {
                    WriteForcedMsg( MSG_CODING, CLASS_TYPE, CLASSNAME_LOG_SETTINGS, "SetCommonSettings", "cfgElement.CurrentValue is null. setting ignored" );
                    continue;
                }
                else
                {
                    // check for JObject, needs to be converted in each case
                    JObject jsonObject = cfg.CurrentValue as JObject;

                    // When the list was deserialized from JSON, CurrentValue holds a JObject
                    // rather than the typed Xchg object. The as-cast yields null for anything
                    // else, so jsonObject tells the two cases apart. Data types without a case
                    // here, other than tUnknown, pass through the switch without a log entry.
                    switch( cfg.DataTypeInt )
                    {
                        case ValvaRiaCOMM.CfgDataTypes.tBool:
                            {
                                ValvaRiaCOMM.XchgDataTypeBool val;
                                // ToObject maps the JSON properties onto a new XchgDataTypeBool.
                                // Otherwise the as-cast returns null for a value of the wrong
                                // type, which the null check below logs.
                                if( jsonObject != null )
                                    val = jsonObject.ToObject<ValvaRiaCOMM.XchgDataTypeBool>( );
                                else
                                    val = cfg.CurrentValue as ValvaRiaCOMM.XchgDataTypeBool;

                                if( val != null )
                                {
                                    // CfgId is cast to the enum without a range check, and ids
                                    // without a case in SaveASetting are logged there. cfg.Index
                                    // is handed on as Par1.
                                    SaveASetting( (Settings.ValvaRiaCOMMSettings)cfg.CfgId, val.CurrentValue, cfg.Index );
                                }
                                else
                                {
                                    WriteForcedMsg( MSG_CODING, CLASS_TYPE, CLASSNAME_LOG_SETTINGS, "SaveSettings", "invalid data type. expected bool" );
                                }
                                break;
                            }
                        case ValvaRiaCOMM.CfgDataTypes.tInt:
                            {
                                ValvaRiaCOMM.XchgDataTypeInt val;
                                // Same unwrapping as the bool case. The min and max carried by the
                                // int object are not consulted here; only its CurrentValue is
                                // stored.
                                if( jsonObject != null )
                                    val = jsonObject.ToObject<ValvaRiaCOMM.XchgDataTypeInt>( );
                                else
                                    val = cfg.CurrentValue as ValvaRiaCOMM.XchgDataTypeInt;

                                if( val != null )
                                {
                                    SaveASetting( (Settings.ValvaRiaCOMMSettings)cfg.CfgId, val.CurrentValue, cfg.Index );
                                }
                                else
                                {
                                    WriteForcedMsg( MSG_CODING, CLASS_TYPE, CLASSNAME_LOG_SETTINGS, "SaveSettings", "invalid data type. expected int" );
                                }
                                break;
                            }
                        case ValvaRiaCOMM.CfgDataTypes.tString:
                            {
                                ValvaRiaCOMM.XchgDataTypeString val;
                                if( jsonObject != null )
                                    val = jsonObject.ToObject<ValvaRiaCOMM.XchgDataTypeString>( );
                                else
                                    val = cfg.CurrentValue as ValvaRiaCOMM.XchgDataTypeString;

                                if( val != null )
                                {
                                    SaveASetting( (Settings.ValvaRiaCOMMSettings)cfg.CfgId, val.CurrentValue, cfg.Index );
                                }
                                else
                                {
                                    WriteForcedMsg( MSG_CODING, CLASS_TYPE, CLASSNAME_LOG_SETTINGS, "SaveSettings", "invalid data type. expected string" );
                                }
                                break;
                            }
                        case ValvaRiaCOMM.CfgDataTypes.tList:
                            {
                                ValvaRiaCOMM.XchgDataTypeList val;
                                // Only val.CurrentValue is passed on. The choice strings are not
                                // stored and are rebuilt by GetCommonSettings on every read.
                                if( jsonObject != null )
                                    val = jsonObject.ToObject<ValvaRiaCOMM.XchgDataTypeList>( );
                                else
                                    val = cfg.CurrentValue as ValvaRiaCOMM.XchgDataTypeList;

                                if( val != null )
                                {
                                    SaveASetting( (Settings.ValvaRiaCOMMSettings)cfg.CfgId, val.CurrentValue, cfg.Index );
                                }
                                else
                                {
                                    WriteForcedMsg( MSG_CODING, CLASS_TYPE, CLASSNAME_LOG_SETTINGS, "SaveSettings", "invalid data type. expected list" );
                                }
                                break;
                            }
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Stores one value under its id. Par1 becomes the last argument of SetValvaRiaCOMMSetting
        /// and the third argument is null in every case. Returns true for accepted and rejected ids
        /// alike.
        /// </summary>
        private static bool SaveASetting( Settings.ValvaRiaCOMMSettings CfgId, object value, int Par1 )
        {
            // Every listed id ends up in the same SetValvaRiaCOMMSetting call. The groups only mark
            // which ids are accepted, and any other id is logged and ignored. Add new settings
            // here as well as in GetCommonSettings, or their edits are dropped.
            switch( CfgId )
            {
                case Settings.ValvaRiaCOMMSettings.ObservationDisplayTime:
                case Settings.ValvaRiaCOMMSettings.ObservationDisplayLine:
                case Settings.ValvaRiaCOMMSettings.ProjectBarDisplayLine:
                case Settings.ValvaRiaCOMMSettings.SecDataDisplayLine:
                case Settings.ValvaRiaCOMMSettings.OtherDataDisplayLine:
                case Settings.ValvaRiaCOMMSettings.ObservationLeftBorder:
                case Settings.ValvaRiaCOMMSettings.ObservationRightBorder:
                    Settings.SetValvaRiaCOMMSetting( CfgId, value, null, Par1 );
                    break;

                case Settings.ValvaRiaCOMMSettings.ProjectBarWithSecData:
                case Settings.ValvaRiaCOMMSettings.ProjectBarWithOtherData:
                case Settings.ValvaRiaCOMMSettings.DescWithSecData:
                case Settings.ValvaRiaCOMMSettings.DescWithOtherData:
                case Settings.ValvaRiaCOMMSettings.AutoSwitchOSDDistanceObject:
                case Settings.ValvaRiaCOMMSettings.SendManualDistanceToOSD:
                case Settings.ValvaRiaCOMMSettings.AutoShowObservation:
                case Settings.ValvaRiaCOMMSettings.AutoRemoveObservation:
                case Settings.ValvaRiaCOMMSettings.ShowObsWithDist:
                case Settings.ValvaRiaCOMMSettings.ShowObsOnlyDist:
                case Settings.ValvaRiaCOMMSettings.DontChangeDistCounterForLaterals:
                    Settings.SetValvaRiaCOMMSetting( CfgId, value, null, Par1 );
                    break;

                case Settings.ValvaRiaCOMMSettings.HeaderLineText:
                    Settings.SetValvaRiaCOMMSetting( CfgId, value, null, Par1 );
                    break;
                case Settings.ValvaRiaCOMMSettings.HeaderLineAlignment:
                    Settings.SetValvaRiaCOMMSetting( CfgId, value, null, Par1 );
                    break;

                // Reached by enum members that are not listed above and by any int from CfgId that
                // the enum does not name. For the latter, string.Format prints the bare number.
                default:
                    WriteForcedMsg( MSG_CODING, CLASS_TYPE, CLASSNAME_LOG_SETTINGS, "SaveSettings", string.Format( "invalid setting: {0}", CfgId ) );
                    break;
            }
            return true;
        }
        #endregion // internal and private methods

        #region setting helper functions
        /// <summary>
        /// Builds one editable int entry from the current stored value. All four helpers below
        /// build the entry on the Offline page with the same fixed 0 and null arguments and differ
        /// only in the data type and value object.
        /// </summary>
        private static ValvaRiaCOMM.XchgDeviceConfiguration CreateSettingInt( Settings.ValvaRiaCOMMSettings cfgId, int min, int max )
        {
            // The value read is cast straight to int with no fallback, so only ids stored as int
            // values belong in this helper.
            int val = (int)Settings.GetValvaRiaCOMMSetting( cfgId );
            string name = OSDSettingTranslations.SettingName( cfgId );
            
            ValvaRiaCOMM.XchgDataTypeInt xi = new ValvaRiaCOMM.XchgDataTypeInt( val, min, max );
            return new ValvaRiaCOMM.XchgDeviceConfiguration( ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tInt, (int)cfgId, 0, xi, null, name );
        }

        private static ValvaRiaCOMM.XchgDeviceConfiguration CreateSettingBool( Settings.ValvaRiaCOMMSettings cfgId )
        {
            bool val = (bool)Settings.GetValvaRiaCOMMSetting( cfgId );
            string name = OSDSettingTranslations.SettingName( cfgId );
            
            ValvaRiaCOMM.XchgDataTypeBool xi = new ValvaRiaCOMM.XchgDataTypeBool( val );
            return new ValvaRiaCOMM.XchgDeviceConfiguration( ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tBool, (int)cfgId, 0, xi, null, name );
        }

        private static ValvaRiaCOMM.XchgDeviceConfiguration CreateSettingString( Settings.ValvaRiaCOMMSettings cfgId )
        {
            string val = (string)Settings.GetValvaRiaCOMMSetting( cfgId );
            string name = OSDSettingTranslations.SettingName( cfgId );
            
            ValvaRiaCOMM.XchgDataTypeString xi = new ValvaRiaCOMM.XchgDataTypeString( val, 200 );
            return new ValvaRiaCOMM.XchgDeviceConfiguration( ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tString, (int)cfgId, 0, xi, null, name );
        }

        private static ValvaRiaCOMM.XchgDeviceConfiguration CreateSettingList( Settings.ValvaRiaCOMMSettings cfgId, List<string> ListElements )
        {
            // The stored int is paired with ListElements; see the alignment choices in
            // GetCommonSettings.
            int val = (int)Settings.GetValvaRiaCOMMSetting( cfgId );
            string name = OSDSettingTranslations.SettingName( cfgId );
            
            ValvaRiaCOMM.XchgDataTypeList xi = new ValvaRiaCOMM.XchgDataTypeList( ListElements, val );
            return new ValvaRiaCOMM.XchgDeviceConfiguration( ValvaRiaCOMM.CfgDataPages.Offline, ValvaRiaCOMM.CfgDataTypes.tList, (int)cfgId, 0, xi, null, name );
        }
        #endregion // setting helper functions


        #region object functions
        /// <summary>
        /// returns a list of ObjectTableEntry - which objects this device can handle and if is active or not 
        /// </summary>
        /// <param name="wcc"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        internal static List<ObjectTableEntry> GetConfiguredObjects( ValvaRiaCOMM wcc, ValvaRiaCOMM.Devices device )
        {
            // Returns an empty list when the device is not among the configured ones. Otherwise it
            // returns one entry per OSDObjects value that the device can switch or position,
            // except otOSD. Active state and position come from the device when the object is
            // active, and false at 0,0 when it is not.
            List<ObjectTableEntry> l_objects = new List<ObjectTableEntry>( );

            DeviceTableEntry dte = null;

            // The loop does not stop at a match, so if several configured entries share the
            // DeviceID, the last one is used.
            foreach( DeviceTableEntry d in wcc.GetConfiguredDevices( ) )
            {
                if( d.DeviceID == device )
                {
                    // found
                    dte = d;
                }
            }

            if( dte is null )
                return l_objects;

            // Fetched once before the enum loop and searched again for each object below.
            ObjectTableEntry[] active_objects = wcc.GetOSDObjects( dte );

            // Get the standard data configuration set for objects 
            var array = Enum.GetValues( typeof( OSDObjects ) );
            foreach( OSDObjects focus in array )
            {
                // CheckObject reports what the device can do with this object, and its capability
                // flags are copied onto the returned entry further down.
                ObjectTableEntry check = wcc.CheckObject( focus, dte );
                bool found = false;

                // only take it if the device supports it
                if( ( check.CanOnOff || check.CanPosition ) == false )
                    continue;
                if( ( check.ObjectID == OSDObjects.otOSD ) ) // only OSDServer
                    continue;

                // test if this device has this object active right now
                ObjectTableEntry focus_obj = null;
                // A fresh ObjectTableEntry is built instead of returning obj, keeping only the id,
                // active flag and position. As in the device search, a later duplicate overwrites
                // an earlier match.
                foreach( ObjectTableEntry obj in active_objects )
                {
                    if( obj.ObjectID == focus )
                    {
                        focus_obj = new ObjectTableEntry( focus, obj.InitIsActive, obj.InitXPos, obj.InitYPos );
                        found = true;
                    }
                }
                if( !found )
                {
                    focus_obj = new ObjectTableEntry( focus, false, 0, 0 );
                }

                // Every entry reaching here is marked supported, since objects the device can
                // neither switch nor position were skipped above.
                focus_obj.Supported = true;
                focus_obj.Name = OSDTranslations.ObjectName( focus );
                focus_obj.CanOnOff = check.CanOnOff;
                focus_obj.CanPosition = check.CanPosition;
                focus_obj.CanToggle = check.CanToggle;
                focus_obj.CanToggleContent = check.CanToggleContent;
                focus_obj.CanFormat = check.CanFormat;

                l_objects.Add( focus_obj );
            }

            return l_objects;
        }
        #endregion // object functions

        #region function and values
        /// <summary>
        /// Lists only top-level, non-internal functions. Entries with a parent function, a nonzero
        /// parent value or the internal flag are left out, as are null entries and Functions.None.
        /// Each remaining entry must have both AttachedDevice and AlternateDevice set, because
        /// their device info is read without a check.
        /// </summary>
        internal static List<ValvaRiaCOMM.XchgFunctionAssignment> GetFunctionAssignments( ValvaRiaCOMM wcc )
        {
            List<ValvaRiaCOMM.XchgFunctionAssignment> l_assignments = new List<ValvaRiaCOMM.XchgFunctionAssignment>( );

            foreach( FunctionTableEntry fte in wcc.GetAvailableFunctions( ) )
            {
                if( fte is null )
                    continue;
                if( fte.FunctionID == Functions.None )
                    continue;


                if( ( fte.ParentFunction == Functions.None ) && ( fte.ParentValue == 0 ) && ( fte.IsInternal == false ) )
                    l_assignments.Add( new ValvaRiaCOMM.XchgFunctionAssignment( fte.FunctionID, fte.Name, fte.AttachedDevice.m_DeviceInfo.DeviceID, fte.AttachedDeviceIndex, fte.AlternateDevice.m_DeviceInfo.DeviceID, fte.AlternateDeviceIndex ) );
            }
            return l_assignments;
        }

        /// <summary>
        /// Rewrites the function-to-device maps of the active config set from an edited list. Each
        /// device slot gets a string of function ids, each followed by a pipe. For example,
        /// functions 5 and 12 attached at index 2 give "5|12|" for slot 2, which is stored under
        /// number 3 because stored slots count from 1.
        /// </summary>
        internal static bool SetFunctionAssignments( ValvaRiaCOMM wcc, List<ValvaRiaCOMM.XchgFunctionAssignment> l )
        {
            try
            {
                // Array size follows the current device count. An assignment index outside 0 to
                // count minus 1 throws while the strings are built, which is caught below and
                // returns false before any setting is written.
                int num_devices = wcc.GetConfiguredDevices( ).Length;
                // prepare both arrays
                string[] arr = new string[ num_devices ];
                string[] arr2 = new string[ num_devices ];
                for( int i = 0; i < num_devices; i++ )
                {
                    // Starting from empty strings means slots with no assignment are written as
                    // empty strings rather than null, replacing whatever the slot held.
                    arr[ i ] = "";
                    arr2[ i ] = "";
                }

                // loop through entries and build strings
                foreach( ValvaRiaCOMM.XchgFunctionAssignment assignment in l )
                {
                    arr[ assignment.AttachedDeviceIndex ] += ( ( (int)assignment.FunctionId ) + "|" );
                    arr2[ assignment.AlternateDeviceIndex ] += ( ( (int)assignment.FunctionId ) + "|" );
                }

                // stop the main device
                arr[ 0 ] = ""; // to make sure we don't assign anything to the main device
                // Every slot is written, including the cleared slot 0 as stored number 1, so
                // functions assigned to index 0 end up unassigned.
                for( int i = 0; i < arr.Length; i++ )
                {
                    Settings.SetValvaRiaCOMMSettingCS( Settings.ConfigSetSettings.FunctionsDevice, arr[ i ], wcc.ActiveConfigSetName, i + 1 );
                }

                // stop the main device
                arr2[ 0 ] = ""; // to make sure we don't assign anything to the main device
                // The alternate map follows the same rules under FunctionsAltDevice. Because the
                // two loops write separate keys, attached and alternate lists stay independent.
                for( int i = 0; i < arr2.Length; i++ )
                {
                    Settings.SetValvaRiaCOMMSettingCS( Settings.ConfigSetSettings.FunctionsAltDevice, arr2[ i ], wcc.ActiveConfigSetName, i + 1 );
                }
                return true;
            }
            catch( Exception ex )
            {
                // Any exception is logged with the method name and reported as false. Writes made
                // before the exception are not undone.
                WriteException( CLASS_TYPE, CLASSNAME_LOG_SETTINGS, (System.Reflection.MethodBase.GetCurrentMethod( ).Name), "", ex );
                return false;
            }
        }

        /// <summary>
        /// Mirror of GetFunctionAssignments for values, with the same filter and the same need for
        /// both devices to be set on each kept entry.
        /// </summary>
        internal static List<ValvaRiaCOMM.XchgValueAssignment> GetValueAssignments( ValvaRiaCOMM wcc )
        {
            List<ValvaRiaCOMM.XchgValueAssignment> l_assignments = new List<ValvaRiaCOMM.XchgValueAssignment>( );

            foreach( ValueTableEntry vte in wcc.GetAvailableValues( ) )
            {
                if( vte is null )
                    continue;
                if( vte.ValueID == Values.None )
                    continue;

                if( ( vte.ParentFunction == Functions.None ) && ( vte.ParentValue == 0 ) && ( vte.IsInternal == false ) )
                    l_assignments.Add( new ValvaRiaCOMM.XchgValueAssignment( vte.ValueID, vte.Name, vte.AttachedDevice.m_DeviceInfo.DeviceID, vte.AttachedDeviceIndex, vte.AlternateDevice.m_DeviceInfo.DeviceID, vte.AlternateDeviceIndex ) );
            }
            return l_assignments;
        }

        /// <summary>
        /// Same procedure as SetFunctionAssignments, keyed by ValueId and written under
        /// ValuesDevice and ValuesAltDevice. The same index range, slot 0 clearing and 1-based
        /// storage apply.
        /// </summary>
        internal static bool SetValueAssignments( ValvaRiaCOMM wcc, List<ValvaRiaCOMM.XchgValueAssignment> l )
        {
            try
            {
                int num_devices = wcc.GetConfiguredDevices( ).Length;
                // prepare both arrays
                string[] arr = new string[ num_devices ];
                string[] arr2 = new string[ num_devices ];
                for( int i = 0; i < num_devices; i++ )
                {
                    arr[ i ] = "";
                    arr2[ i ] = "";
                }

                // loop through entries and build strings
                foreach( ValvaRiaCOMM.XchgValueAssignment assignment in l )
                {
                    // For example, values 3 and 7 with alternate index 1 give "3|7|" in arr2[1],
                    // which is stored under number 2.
                    arr[ assignment.AttachedDeviceIndex ] += ( ( (int)assignment.ValueId ) + "|" );
                    arr2[ assignment.AlternateDeviceIndex ] += ( ( (int)assignment.ValueId ) + "|" );
                }

                // stop the main device
                arr[ 0 ] = ""; // to make sure we don't assign anything to the main device
                for( int i = 0; i < arr.Length; i++ )
                {
                    Settings.SetValvaRiaCOMMSettingCS( Settings.ConfigSetSettings.ValuesDevice, arr[ i ], wcc.ActiveConfigSetName, i + 1 );
                }

                // stop the main device
                arr2[ 0 ] = ""; // to make sure we don't assign anything to the main device
                for( int i = 0; i < arr2.Length; i++ )
                {
                    Settings.SetValvaRiaCOMMSettingCS( Settings.ConfigSetSettings.ValuesAltDevice, arr2[ i ], wcc.ActiveConfigSetName, i + 1 );
                }
                return true;
            }
            catch( Exception ex )
            {
                // Returns false after logging, as in the function variant.
                WriteException( CLASS_TYPE, CLASSNAME_LOG_SETTINGS, (System.Reflection.MethodBase.GetCurrentMethod( ).Name), "", ex );
                return false;
            }
        }
        #endregion // function and values
    }
}
