/*
 * Builds two lookup tables, one for Functions and one for Values, with one entry per registered
 * member. Each entry holds the member itself, a display name, a hidden flag, a parent function and
 * a related value. MakeTables allocates both arrays and writes each registered member at the index
 * equal to its numeric value. It then fills every slot still null with an entry keyed None.
 * Entries refer to one another only by enum value, so no entry has to exist before another entry
 * names it. Display names are either fetched from OSDTranslations while the method runs or taken
 * from the enum identifier.
 */
using System.Timers;
using System.Security.Cryptography;

using System.Windows.Forms;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;
using TORLATIX.Core;




namespace TORLATIX.MiraRio
{
    public partial class ValvaRiaCOMM
    {
        #region Tables
        /// <summary>
        /// Builds both lookup tables from scratch. Each call allocates new arrays, so any earlier
        /// contents are dropped. Entries are placed by enum value, so the order of the statements
        /// only matters when two of them target the same slot; then the last one wins.
        /// </summary>
        private void MakeTables()
        {
            // The function table has 5005 slots indexed by the numeric value of Functions. Every
            // member registered below must have a value from 0 to 5004, or the assignment throws
            // IndexOutOfRangeException and the whole table build fails. Grow this size before
            // adding a member beyond it.
            m_AllFunctionArr = new FunctionTableEntry[5005];
            // The value table has 1009 slots indexed by the numeric value of Values. The same rule
            // applies: a registered member at 1009 or above, or below zero, throws during
            // construction.
            m_AllValueArr = new ValueTableEntry[1009];

            // This one variable is reused for every pair of statements. Each pair must set it
            // first and then use it, so changing only one line of a pair files an entry under the
            // wrong slot or with the wrong name.
            Functions Function;

            // This is a group head: its parent is Functions.None and its name comes from
            // OSDTranslations. Most entries below give Functions.OSD as their parent.
            Function = Functions.OSD;
            // For every explicit entry the stored key is the same enum value that chose its slot,
            // so reading the slot for f returns an entry keyed f. Placeholders break that rule. If
            // OSDTranslations.FunctionName throws here or at any later translated entry, the
            // method stops before the fill loops run. m_AllFunctionArr already points at the new
            // array at that moment, so every slot not yet written keeps null.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);
            // The names of child entries come from ToString, which returns the enum identifier.
            // Renaming a member therefore changes the name stored here.
            Function = Functions.TextOverlay;
            // The third argument false keeps this child visible, and Values.None means it has no
            // related value entry. The OSD children in this run share this pattern, so the only
            // arguments worth checking on each line are the hidden flag and the parent.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.LocationRouteDisplay;
            // If two Functions members share one number, ToString may return either identifier. In
            // that case the stored name is not guaranteed to match the member written on the line
            // above.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Speedometer;
            // Speedometer and Speedometer_Distance, registered further down, are separate members
            // with separate slots. The shared prefix creates no link between them, and both name
            // OSD as parent.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Histogram;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.LocationOnTransect;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.CarteNetwork;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Laser;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.SubTitle;
            // Each pair writes its slot once. If two members here shared a numeric value, the
            // second pair would overwrite the first without any error, and the earlier name would
            // vanish from the table.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // This slot comes from an integer constant cast to the enum, not from a named member.
            // Its position depends only on that constant. If the constant matches a slot that a
            // named member also fills, the later assignment in this method wins. If the number has
            // no named member, ToString yields its digits as the name.
            Function = (Functions)BackgroundTimerIntervalMin;
            // This numeric slot is registered visible, like the named OSD children around it. The
            // same constant cast to Values in the value section is registered hidden, so the two
            // tables disagree about showing it.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // FrameRateControl and BetterFrameRateControl are the first OSD children registered
            // hidden. Nothing in this method treats hidden entries differently, so flipping their
            // third argument is the only change needed to make them visible.
            Function = Functions.FrameRateControl;
            // The fourth argument is the hidden flag. Entries with true are still present in the
            // table and can still be looked up like any other.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.OSD, Values.None);
            Function = Functions.BetterFrameRateControl;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.OSD, Values.None);
            Function = Functions.Speedometer_Distance;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Videovishnu;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.JPEG_Combining;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.WrappedCallFunc;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // Ping and QuickWatchBufferControl are hidden OSD children placed among visible ones.
            // The hidden flag is set per entry rather than per group, so each line's third
            // argument has to be read on its own.
            Function = Functions.Ping;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.OSD, Values.None);
            Function = Functions.QuickWatchBufferControl;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.OSD, Values.None);
            // ImcoConnection is an OSD child. The Imco group head and its Imco_ and ImcoRaw_
            // members are registered later under their own head, and the similar name does not put
            // this entry in that group.
            Function = Functions.ImcoConnection;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Phidgets;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Timestamp;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.EurotransportMetadata;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Horizon;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // The four SIITG members are not gathered under a head of their own. Each sits
            // directly under OSD, with USB4LightClient registered between them.
            Function = Functions.SIITGDriver;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.SIITGRuterterm;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.SIITGServer;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.USB4LightClient;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.SIITGCamera;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.GPSLogger;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.ImcoRawConnection;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.TelemetryDevice;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // DistFactorEnable and DistFactorDisable get identical arguments. The table records no
            // relationship between them beyond their shared OSD parent.
            Function = Functions.DistFactorEnable;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
			Function = Functions.DistFactorDisable;
			m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
			// These three Speedometer_EquationNumber members also name OSD as parent, not
			// Speedometer. They therefore sit as siblings of Speedometer rather than beneath it.
			Function = Functions.Speedometer_EquationNumber;
			m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
			Function = Functions.Speedometer_EquationNumberReset;
			m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
			Function = Functions.Speedometer_EquationNumberReload;
			m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // CANBus, Webcam and WeatherStation close the first OSD run. CANBusCommand and
            // WebcamCommand are registered separately further down, also under OSD.
            Function = Functions.CANBus;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Webcam;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.WeatherStation;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);

			// Functions.InitialData and Values.InitialData are each registered as a head in their
			// own table. Adding an item to one group does not add it to the other.
			Function = Functions.InitialData;
            // A second group head, with a translated name and no parent. The entries that follow
            // give it as their parent.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);
            // CameraName, ShowID, FPS, EvaluationType and FunkTime are also registered later as
            // visible values under Values.InitialData. The function and value entries match only
            // by identifier, and their flags are set separately.
            Function = Functions.CameraName;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.InitialData, Values.None);
            Function = Functions.ShowID;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.InitialData, Values.None);
            Function = Functions.FPS;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.InitialData, Values.None);
            Function = Functions.EvaluationType;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.InitialData, Values.None);
            Function = Functions.FunkTime;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.InitialData, Values.None);
            // OSDStartPosition, USMultiLog, TrackingManual and MaxStationing are InitialData
            // children here. Their value entries, however, are roots with no related value, so the
            // grouping differs between the two tables.
            Function = Functions.OSDStartPosition;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.InitialData, Values.None);
            Function = Functions.USMultiLog;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.InitialData, Values.None);
            Function = Functions.TrackingManual;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.InitialData, Values.None);
            Function = Functions.VehicleName;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.InitialData, Values.None);
            Function = Functions.MaxStationing;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.InitialData, Values.None);
            // DisplayedPulsesPerMetre is hidden as a function, but Values.DisplayedPulsesPerMetre
            // is registered visible. The two tables can therefore disagree about showing the same
            // identifier.
            Function = Functions.DisplayedPulsesPerMetre;
            // From this point the InitialData children are marked hidden, unlike the ones above.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.InitialData, Values.None);
            // OperatorName and CompanyName are hidden here but visible in the value table, where
            // both relate to Values.InitialData.
            Function = Functions.OperatorName;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.InitialData, Values.None);
            Function = Functions.CompanyName;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.InitialData, Values.None);
            // ShowName, PCName and GPSLogging follow the same pattern: hidden here, visible as
            // values. In the value table PCName relates to Values.InitialData, while ShowName and
            // GPSLogging are roots there.
            Function = Functions.ShowName;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.InitialData, Values.None);
            Function = Functions.PCName;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.InitialData, Values.None);
            Function = Functions.GPSLogging;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.InitialData, Values.None);

            // Internal and top level: ExecuteInternalFunction pushes the unit to the devices.
            Function = Functions.SetDistUnitGlobally;
            // Functions.None as parent makes this a root like the group heads. Its name comes from
            // ToString, however, not from OSDTranslations as for OSD and InitialData.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.None, Values.None);
            // This entry has no parent and no related value, so it sits at the top level on its
            // own.
            Function = Functions.FlexibleLog;
            // FlexibleLog, FlexibleLog2, FlexibleLog3 and FlexibleLog3_Progress are hidden roots
            // with no related value. The FlexibleInit members around them are visible and point at
            // Values.Flexible, so the Log and Init members are linked differently.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.None, Values.None);
            Function = Functions.FlexibleLog2;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.None, Values.None);
            Function = Functions.FlexibleLog3;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.None, Values.None);
            // FlexibleInit3 comes after FlexibleInit4, and FlexibleInit5 to FlexibleInit7 appear
            // much later. Statement order does not affect placement, since each entry lands at its
            // own numeric value.
            Function = Functions.FlexibleInit4;
            // Parent None with a related value of Values.Flexible. The last argument links an
            // entry into the value table instead of the function hierarchy.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.Flexible);
            Function = Functions.FlexibleInit3;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.Flexible);
            Function = Functions.FlexibleLog3_Progress;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.None, Values.None);
            // From HealthMonitoring to HydraulicFluidTemperature, the visible roots take
            // translated names and the hidden ones, FanControl and Weitensed, take identifier
            // names. Nothing in this method enforces that pairing.
            Function = Functions.HealthMonitoring;
            // A standalone entry with a translated name. Translated names are fetched once, when
            // this method runs.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);
            Function = Functions.FoldingMirror;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);
            // Functions.PinpointConfigurationFile gets its name through FunctionName, while
            // Values.PinpointConfigurationFile gets its name through ValueName. The two displayed
            // names come from different calls and can differ.
            Function = Functions.PinpointConfigurationFile;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);
            Function = Functions.RotatingFanImage;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);
            Function = Functions.SulfuricAcid;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);
            Function = Functions.MainSensor;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);
            Function = Functions.FanControl;
            // The name comes from ToString and is not translated.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.None, Values.None);
            Function = Functions.Weitensed;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.None, Values.None);
            Function = Functions.HydraulicFluidTemperature;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);

            // The Command members from ConnectionCommand to GeocoderCommand go back under
            // Functions.OSD. They come after the standalone roots, which again shows that position
            // in this method says nothing about group membership.
            Function = Functions.ConnectionCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.GPSNMEACommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.DistanceCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.ImcoRawCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.CANBusCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.WebcamCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.SLTCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.FunkCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.MarainDistanceCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // The leading underscore is part of the identifier, so ToString stores _1DCommand,
            // underscore included, as the display name.
            Function = Functions._1DCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.FlexibleCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // Old1DCommand sits under OSD, but its Old1DCommand_ variants below do not. One of
            // them names InflCommand as parent, and the others are roots tied to a value entry.
            Function = Functions.Old1DCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.PhidgetsCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.WinSoft3DCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.GPSCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // DistanceCommand_NMEA and DistanceCommand_OK are OSD siblings of DistanceCommand, not
            // its children. The suffix alone creates no parent link.
            Function = Functions.DistanceCommand_NMEA;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.DistanceCommand_OK;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.GeocoderCommand;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // No statement in this method registers Functions.InflCommand itself. If its number
            // lies inside the table, the fill loop gives its slot the None placeholder, so looking
            // up this entry's parent returns an entry keyed None.
            Function = Functions.Old1DCommand_MarainTechniko;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.InflCommand, Values.None);
            // This entry and the next four have no parent function. Their related values alternate
            // between Values.LaserCommand and Values.SignalStatus, and both of those are
            // registered in the value section below.
            Function = Functions.WeatherCommand_Device;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.LaserCommand);
            Function = Functions.Old1DCommand_USB4Wrapper;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.SignalStatus);
            Function = Functions.Old1DCommand_USDigital;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.LaserCommand);
            Function = Functions.USDigital_Reset;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.SignalStatus);
            Function = Functions.USDigital_SetPosition;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.LaserCommand);
            // SenderID goes back under OSD. The matching Values.SenderID is a visible root with no
            // related value.
            Function = Functions.SenderID;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // This is the only function entry whose parent is Functions.LaserCommand, giving a
            // two-level chain: RetrieveDataFromLaser under LaserCommand, which is itself a root
            // related to Values.Flexible.
            Function = Functions.RetrieveDataFromLaser;
            // The parent is referenced by enum value only, so it does not matter that the
            // LaserCommand entry is assigned further down.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.LaserCommand, Values.None);
            // Unlike the other USDigital_ members just above, this one has no related value, so it
            // is a bare root.
            Function = Functions.USDigital_SetTicksPerWheelTurn;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.None);
            // Phidget_RequestData and LaserIscek are hidden roots. The hidden values
            // Phidgets_Channel, LaserIscek_Threshold and LaserIscek_Channel do not name these
            // functions as parent, so the tables hold no link between the two sides.
            Function = Functions.Phidget_RequestData;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.None, Values.None);
            Function = Functions.LaserIscek;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.None, Values.None);
            // IBAKControlPanelValues relates to Values.Full, while IBAKControlPanelValues_Use
            // further down relates to Values.Flexible. The shared prefix does not make them share
            // a related value.
            Function = Functions.IBAKControlPanelValues;
            // Values.Full as the related value links this function to that value entry.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.Full);
            // A translated root whose single child in this method is InflConfigurationFile_DataID,
            // registered on the next pair.
            Function = Functions.InflConfigurationFile;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);
            Function = Functions.InflConfigurationFile_DataID;
            // A child of InflConfigurationFile, whose head entry is assigned just above.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.InflConfigurationFile, Values.None);
            Function = Functions.IBAKControlPanelValues_Use;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.Flexible);
            // Functions.Check is visible and related to Values.Flexible. Values.Check_Distance is
            // a separate hidden root with no link back to it.
            Function = Functions.Check;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.Flexible);
            // Functions.MaxDistanceTimeInterval is visible and related to Values.Flexible, while
            // Values.MaxDistanceTimeInterval is hidden with no related value. The same identifier
            // carries different settings in each table.
            Function = Functions.MaxDistanceTimeInterval;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.Flexible);
            // The three RetrieveDataFromLaser members land in three places: the plain one under
            // LaserCommand, _Configure as a root related to Values.Full, and _Burst under OSD.
            Function = Functions.RetrieveDataFromLaser_Configure;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.Full);
            Function = Functions.RetrieveDataFromLaser_Burst;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // SLT and Funk sit under OSD beside SLTCommand and FunkCommand, which are registered
            // earlier. Funk has no link to FunkTime, which belongs to InitialData.
            Function = Functions.SLT;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Funk;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.FlexibleInit5;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.Flexible);
            Function = Functions.FlexibleInit6;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.Flexible);
            Function = Functions.FlexibleInit7;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.Flexible);
            // Two more translated roots. Like HydraulicFluidTemperature they have neither a parent
            // nor a related value, so they sit at the top level next to the group heads.
            Function = Functions.HydraulicTemperatureExternal;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);
            Function = Functions.Inclination;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);
            // Functions.LaserCommand and Values.LaserCommand are distinct entries in different
            // tables. WeatherCommand_Device and two USDigital entries relate to the value entry,
            // while RetrieveDataFromLaser has the function entry as its parent.
            Function = Functions.LaserCommand;
            // This is the LaserCommand entry that RetrieveDataFromLaser names as its parent.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.None, Values.Flexible);
            // A hidden root. Values.DistanceMeasurementJuggling, JugglingType, PauseTimeMillisecs,
            // BeginDistance and EndDistance are also hidden, but none of them names this function
            // as parent.
            Function = Functions.DistanceMeasurementJuggling;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.None, Values.None);
            // IBAK3DGS_Connection and Laserpointer3D are the only hidden function entries with a
            // related value, and both relate to Values.Full.
            Function = Functions.IBAK3DGS_Connection;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.None, Values.Full);
            Function = Functions.Laserpointer3D;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), true, Functions.None, Values.Full);

            // Head of the Imco group. It gets a translated name, and every Imco_ and ImcoRaw_
            // entry below names it as parent.
            Function = Functions.Imco;
            // Each Imco child finds its head by enum value alone. The children could sit anywhere
            // in this method and would still name the same parent.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, OSDTranslations.FunctionName(Function), false, Functions.None, Values.None);
            // Imco_Ain, Imco_Sld and Imco_Kdv have value-side lookalikes, ImcoConnection_Ain, _Sld
            // and _Kdv. Those link back to Functions.Imco, the head, not to these individual
            // members.
            Function = Functions.Imco_Ain;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            // Values.RefillFactor names Imco_Sld as parent, not Imco_RefillFactor, which is
            // registered below as a separate function.
            Function = Functions.Imco_Sld;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            // Values.MotorTurningDirection names Imco_Kdv as parent, not the
            // Imco_MotorTurningDirection function registered below.
            Function = Functions.Imco_Kdv;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.Imco_Kon;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.Imco_ServerIPAddr;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.Imco_MotorTurningDirection;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.Imco_RefillFactor;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            // Values.Addition1Factor does not point here; its parent is ImcoRaw_Position. The
            // matching identifiers in the two tables are therefore not linked.
            Function = Functions.Imco_Addition1Factor;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.Imco_Addition1Offset;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.Imco_Addition2Factor;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.Imco_Addition2Offset;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.Imco_Addition3Factor;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.Imco_Addition3Offset;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            // The ImcoRaw_ members share the Imco head with the Imco_ members, and there is no
            // separate ImcoRaw head. ImcoRawConnection and ImcoRawCommand are registered as OSD
            // children instead.
            Function = Functions.ImcoRaw_Distance;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Position;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Pressure;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Temperature;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Speed;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Direction;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Tilt;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Roll;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Voltage;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Current;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            // Inputs 1 to 8 and outputs 1 to 4 are separate members with their own slots. A
            // further input needs a new enum member inside the table size and a new pair here.
            // Without the pair, its slot gets the None placeholder.
            Function = Functions.ImcoRaw_Input1;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Input2;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Input3;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Input4;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Input5;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Input6;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Input7;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Input8;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            // Values.RetrieveDataFromLaser_Start names this member as parent, and
            // Values.RetrieveDataFromLaser_End names ImcoRaw_Output2. The links go through the
            // enum, so they follow these members if their numbers change.
            Function = Functions.ImcoRaw_Output1;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Output2;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Output3;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);
            Function = Functions.ImcoRaw_Output4;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.Imco, Values.None);

            // These entries go back under Functions.OSD as their parent, even though they come
            // after the Imco group.
            Function = Functions.WinSoft3D_Start;
            // The WinSoft3D_ members sit beside WinSoft3DCommand under OSD rather than beneath it.
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.WinSoft3D_Stop;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.WinSoft3D_Pause;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.WinSoft3D_Resume;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.WinSoft3D_Status;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            // The Geocoder_ members are OSD siblings of GeocoderCommand. No function entry is
            // written after Geocoder_PostalCode and before the fill loop, so any Functions member
            // not listed by this point ends up as a placeholder.
            Function = Functions.Geocoder_Address;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Geocoder_Street;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Geocoder_City;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Geocoder_Country;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);
            Function = Functions.Geocoder_PostalCode;
            m_AllFunctionArr[(int)Function] = new FunctionTableEntry(Function, Function.ToString(), false, Functions.OSD, Values.None);

            // Declared only for the value section. The function section does not use it.
            Values Value;

            // This fills every slot that no explicit entry claimed, so lookups in the table never
            // meet null. It only writes nulls, so an explicit assignment placed after this loop
            // still replaces the placeholder for its slot.
            for (int i = 0; i < m_AllFunctionArr.Length; ++i)
            {
                // An empty slot means no assignment above named that enum value.
                if (m_AllFunctionArr[i] == null)
                {
                    // A placeholder reports Functions.None as its key, not the index it sits at. A
                    // lookup of an unregistered member therefore returns an entry whose key
                    // differs from the one asked for. Callers can check for None to detect that.
                    m_AllFunctionArr[i] = new FunctionTableEntry(Functions.None, Functions.None.ToString(), false, Functions.None, Values.None);
                }
            }

            #region m_AllValueArr

            // The value table uses the same layout as the function table: key, display name,
            // hidden flag, parent function, related value.
            Value = Values.Flexible;
            // Values.Flexible is the related value of several function entries, such as
            // FlexibleInit4 and LaserCommand, and of value entries such as FlexibleInit and
            // EndDistance. It is itself a translated root.
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            // The only value entry in this method that relates to Values.Connection is
            // IBAK3DGS_Connection_IP.
            Value = Values.Connection;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            // FMT and FON are visible translated roots with no links, so they appear only at the
            // top level.
            Value = Values.FMT;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.FON;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            // BatteryStatusSimulation is hidden, but IBAK3DGS_Connection_Port names it as related
            // value. A hidden entry can still be a link target.
            Value = Values.BatteryStatusSimulation;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.None);
            // Values.Full is the related value of ACI, the BackgroundTimerIntervalMin cast,
            // BroadCastFloat, BroadCastDateTime and the three Laserpointer3D_ values, and also of
            // several function entries. Links go by enum value, so Full's position among these
            // statements does not matter.
            Value = Values.Full;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            // SRE is the related value of ACS and of BatteryStatus.
            Value = Values.SRE;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.ACI;
            // The last argument points at another value entry, here Full, and works independently
            // of the parent function.
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.Full);
            Value = Values.ACS;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.SRE);
            // The same integer constant used for a Functions slot is cast to Values here. The two
            // tables are separate arrays, so it claims one slot in each independently. A collision
            // inside this table is still resolved by the later assignment.
            Value = (Values)BackgroundTimerIntervalMin;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.Full);
            // BatteryStatus is hidden and relates to SRE, while BatteryStatusSimulation is a
            // hidden root. The tables hold no link between the two.
            Value = Values.BatteryStatus;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.SRE);
            // SignalStatus is the related value of SignalStatusSimulation, the three Application
            // values, and the function entries Old1DCommand_USB4Wrapper and USDigital_Reset.
            Value = Values.SignalStatus;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.SignalStatusSimulation;
            // A child value that uses ToString for its name and points at SignalStatus.
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.SignalStatus);
            Value = Values.USMultiLog;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.TrackingManual;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            // TrackingDevice relates to TrackingManual. This method registers
            // Functions.TrackingManual under InitialData but no Functions.TrackingDevice, so this
            // value has no function counterpart here.
            Value = Values.TrackingDevice;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.TrackingManual);
            Value = Values.TER;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.SHC;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.PinpointConfigurationFile;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            // Values.RetrieveDataFromLaser is a translated root. The _Start and _End values
            // further down do not relate to it; they name ImcoRaw_Output1 and ImcoRaw_Output2 as
            // parent.
            Value = Values.RetrieveDataFromLaser;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.Check_Distance;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.None);
            Value = Values.MaxDistanceTimeInterval;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.None);
            // Values.LaserCommand is the related value of three function entries written earlier:
            // WeatherCommand_Device, Old1DCommand_USDigital and USDigital_SetPosition.
            Value = Values.LaserCommand;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            // FlexibleInit and its two long-named variants take ToString names, so their
            // identifiers, underscores included, appear unchanged as display names. ReportErrors
            // joins them under Flexible.
            Value = Values.FlexibleInit;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.Flexible);
            Value = Values.FlexibleInit_PlotIdWirdVorFreetextIgnoriert;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.Flexible);
            Value = Values.FlexibleInit_ErstePlotIdIstNichtVorhanden;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.Flexible);
            Value = Values.ReportErrors;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.Flexible);

            // Head of the InitialData values. Its children give it as their related value, while
            // their parent function stays None.
            Value = Values.InitialData;
            // The head takes a translated name, like most of its children. EvaluationTypeIndex,
            // OperatorName and VehicleName below take identifier names instead.
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.CameraName;
            // Values.InitialData in the last argument is a different enum from
            // Functions.InitialData. Each one indexes only its own table.
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.InitialData);
            Value = Values.ShowID;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.InitialData);
            Value = Values.PCName;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.InitialData);
            Value = Values.FPS;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.InitialData);
            Value = Values.EvaluationType;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.InitialData);
            Value = Values.CompanyName;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.InitialData);
            Value = Values.FunkTime;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.InitialData);
            // EvaluationTypeIndex exists only in the value table; this method registers no
            // Functions member of that name.
            Value = Values.EvaluationTypeIndex;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.InitialData);
            // OperatorName is visible here but hidden as a function. VehicleName, next, is visible
            // in both tables.
            Value = Values.OperatorName;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.InitialData);
            Value = Values.VehicleName;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.InitialData);

            // VersionControlSystemNumber, VideoCard and BIOSVersionNumber have no Functions
            // counterpart registered in this method, so they exist only as values.
            Value = Values.VersionControlSystemNumber;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.VideoCard;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.BIOSVersionNumber;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.ShowName;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.OSDStartPosition;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.GPSLogging;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            // BroadCastFloat and BroadCastDateTime take identifier names and relate to Full. The
            // Application values next relate to SignalStatus instead, though all five are visible
            // and have no parent function.
            Value = Values.BroadCastFloat;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.Full);
            Value = Values.BroadCastDateTime;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.Full);
            Value = Values.ApplicationName;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.SignalStatus);
            Value = Values.ApplicationVersion;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.SignalStatus);
            Value = Values.ApplicationPath;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.SignalStatus);
            // Values.MaxStationing is a root here, yet it is the related value of
            // ConfigurationValue further down. That makes it a link target outside the InitialData
            // group its function counterpart belongs to.
            Value = Values.MaxStationing;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.DisplayedPulsesPerMetre;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);
            Value = Values.SenderID;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), false, Functions.None, Values.None);

            // These values name Functions.Imco as their parent. This links them to the function
            // table rather than to another value.
            Value = Values.ImcoConnection_Ain;
            // These take identifier names, so the stored name is ImcoConnection_Ain and not the
            // Imco_Ain name of the function they resemble.
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.Imco, Values.None);
            Value = Values.ImcoConnection_Sld;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.Imco, Values.None);
            Value = Values.ImcoConnection_Kdv;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.Imco, Values.None);

            Value = Values.Phidgets_Channel;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.None);
            Value = Values.LaserIscek_Threshold;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.None);
            Value = Values.LaserIscek_Channel;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.None);
            Value = Values.DistanceMeasurementJuggling;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.None);
            Value = Values.JugglingType;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.None);
            Value = Values.PauseTimeMillisecs;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.None);
            // BeginDistance is a hidden root, while EndDistance relates to Flexible, so the pair
            // is not set up the same way.
            Value = Values.BeginDistance;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.None);
            Value = Values.EndDistance;
            // Hidden, but related to Values.Flexible.
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.Flexible);
            // The IP and Port values relate to different heads, Connection and
            // BatteryStatusSimulation. Neither names Functions.IBAK3DGS_Connection as parent.
            Value = Values.IBAK3DGS_Connection_IP;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.Connection);
            Value = Values.IBAK3DGS_Connection_Port;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.BatteryStatusSimulation);
            // All three Laserpointer3D_ values are hidden and relate to Full, as the
            // Laserpointer3D function does. The tables still record no direct link from these
            // values to that function.
            Value = Values.Laserpointer3D_Port;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.Full);
            Value = Values.Laserpointer3D_BefehlString;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.Full);
            Value = Values.Laserpointer3D_SignalString;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, OSDTranslations.ValueName(Value), true, Functions.None, Values.Full);

            // The same constant cast to Values places a hidden, top-level value entry whose name
            // is produced by ToString.
            Value = (Values)BackgroundTimerIntervalMainDistanceReadingDelayDefault;
            // The constant cast here is BackgroundTimerIntervalMainDistanceReadingDelayDefault, a
            // different name from the BackgroundTimerIntervalMin cast used earlier. The two casts
            // fill separate slots unless their numbers coincide; in that case this later entry
            // replaces the earlier one.
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), true, Functions.None, Values.None);
            // The remaining reading defaults are named members, each a hidden root with an
            // identifier name. A new default needs an enum member from 0 to 1008 and a pair here,
            // or its slot gets the placeholder.
            Value = Values.BackgroundTimerIntervalMainDistanceReadingMinDefault;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), true, Functions.None, Values.None);
            Value = Values.BackgroundTimerIntervalMainWebcamReadingDefault;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), true, Functions.None, Values.None);
            Value = Values.BackgroundTimerIntervalMainWeatherReadingDefault;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), true, Functions.None, Values.None);
            Value = Values.BackgroundTimerIntervalMainGPSReadingDefault;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), true, Functions.None, Values.None);
            Value = Values.BackgroundTimerIntervalMainHLZReadingDefault;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), true, Functions.None, Values.None);
            Value = Values.BackgroundTimerIntervalMainTMPReadingDefault;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), true, Functions.None, Values.None);

            // The entries from here on carry either a related value or a specific function as
            // parent, never both.
            Value = Values.ConfigurationValue;
            // ConfigurationValue relates to MaxStationing. CoveredPath, next, has neither a
            // related value nor a parent, so it is the one entry in this run with no link at all.
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.MaxStationing);
            Value = Values.CoveredPath;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.None, Values.None);
            Value = Values.RetrieveDataFromLaser_Start;
            // The parent is a particular ImcoRaw_ function, not the Imco group head.
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.ImcoRaw_Output1, Values.None);
            // These four entries each name a specific Imco_ or ImcoRaw_ function as parent. All of
            // those functions are registered in the function section, so the parent slots hold
            // real entries rather than placeholders.
            Value = Values.MotorTurningDirection;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.Imco_Kdv, Values.None);
            Value = Values.RefillFactor;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.Imco_Sld, Values.None);
            Value = Values.Addition1Factor;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.ImcoRaw_Position, Values.None);
            Value = Values.RetrieveDataFromLaser_End;
            m_AllValueArr[(int)Value] = new ValueTableEntry(Value, Value.ToString(), false, Functions.ImcoRaw_Output2, Values.None);

            // This gives the value table the same null-free guarantee. Unregistered slots get a
            // placeholder keyed Values.None.
            for (int i = 0; i < m_AllValueArr.Length; ++i)
            {
                // Testing for null is what keeps the registered entries. Each placeholder is a
                // separate new object, so no two slots share an instance. This method never
                // registers Values.None, so if its number lies inside the array, its slot also
                // gets a placeholder, the one case where the key matches the slot.
                if (m_AllValueArr[i] == null)
                {
                    // As in the function table, the placeholder's key is None rather than the
                    // slot's own value. Compare the key to detect a missing registration.
                    m_AllValueArr[i] = new ValueTableEntry(Values.None, Values.None.ToString(), false, Functions.None, Values.None);
                }
            }

            #endregion // m_AllValueArr
        }
        #endregion // Tables
    }
}
