namespace TORLATIX.ValvaRia.MQData;

/// <summary>
/// Both directions keep from as the station and to as the node; only the arrow differs.
/// </summary>
public enum InspectionDirection
{
    //from<--------------------------------to
    //station_from   measurement_length    station_to

    //that is why
    //from is Station
    //to is Node
    DownStream = 1,

    //from>--------------------------------<to
    //station_from   measurement_length    station_to

    //that is why
    //from is Station
    //to is Node
    UpStream = 2
}
