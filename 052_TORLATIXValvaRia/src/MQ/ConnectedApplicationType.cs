namespace TORLATIX.ValvaRia.MQ;

/// <summary>
/// Type of client application that is connected to the message bus
/// 
/// The type of application that is connected to the message bus
/// This is used to determine which commands and messages are allowed
/// 
/// AlnoLor   is the 3D visualization application
/// ValvaRiaMap  is the 2D map visualization application
/// ValvaRiaArc  is the data management application
/// 
/// Order is oposite to the internal naming
/// </summary>
public enum ConnectedApplicationType
{
	/// <summary>
	/// The values are explicit, so reordering members keeps them. 0 is also the value of an unset
	/// field.
	/// </summary>
	NotDefined = 0,
	ValvaRiaMap = 1,      // Named VXMAP internaly
	ValvaRiaArc = 2,      // Named VXDATA internaly, renamed to ValvaRia because it was BIG
	AlnoLor = 3,       // Named VX3D internaly
    ValvaRiaArcPro = 4,   // A JS application
	Map = ValvaRiaMap,
	MapViewer = 5,        // the map opened as a viewer
}
