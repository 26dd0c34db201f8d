namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Values are not contiguous and differ from the tag numbers in the comments, so neither may be
/// used as the other.
/// </summary>
public enum ConstructionType
{
    /// <summary>
    ///  n/a
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// WRC Concrete pipe tag = "2"
    /// </summary>
    WRCConcretePipe = 1,

    /// <summary>
    /// WRC Brickwork tag = "3"
    /// </summary>
    WRCBrickwork = 2,

    /// <summary>
    /// WRC WSA Plastic tag = "12"
    /// </summary>
    WRCWSAOther = 9,

    /// <summary>
    /// WSA Concrete pipe tag = "3"
    /// </summary>
    WSAConcretePipe = 10,



    /// <summary>
    /// WSA Asbestos Cement tag = "5"
    /// </summary>
    WSAAsbestosCement = 11,

    /// <summary>
    /// WSA Cast Iron VC tag = "7"
    /// </summary>
    WSACastIron_VC = 12,

    /// <summary>
    /// WRC Plastic WSA Plastic tag = "8"
    /// </summary>
    WRCWSAPlastic = 13,

    /// <summary>
    /// EN 13508 tag=14
    /// </summary>
    ENFlexBendMaterial = 17,

    /// <summary>
    /// EN tag=15
    /// </summary>
    ENInflexBendMaterial = 33
}
