namespace TORLATIX.ValvaRia.MQData;

public interface IMQMeasurement
{
    /// <summary>
    /// Links this measurement to the entity it belongs to.
    /// </summary>
    Guid ref_id { get; set; }

    /// <summary>
    /// Observation ID. Only matters for Item Measurements
    /// </summary>
    string typeMes { get; set; }

    /// <summary>
    /// Message Code
    /// </summary>
    string method { get; set; }
}
