/*
 * Codes for data record kinds: core, inspection, observation and position data per object, plus
 * job, asset, project and meta data. Each value is a distinct ordinal, not a bit.
 */
namespace TORLATIX.ValvaRia.Standards
{
    public enum DAT : long
    {
        Undefined = 0x00000000,

        CoreDataPipe = 0x00000001,

        InspDataPipe = 0x00000002,

        /// <summary>
        /// ObsDataPipe (3) equals CoreDataPipe (1) OR InspDataPipe (2), so combining these values
        /// would be ambiguous. Later codes skip ahead to 28, 29 and 99.
        /// </summary>
        ObsDataPipe = 0x00000003,

        CoreDataMH = 0x00000004,

        InspDataMH = 0x00000005,

        ObsDataMH = 0x00000006,

        CoreDataConn = 0x00000007,

        CoreDataCover = 0x00000008,

        CoreDataBld = 0x00000009,

        CoreDataPart = 0x0000000A,

        CoreDataLAT = 0x0000000B,

        InspDataLAT = 0x0000000C,

        ObsDataLAT = 0x0000000D,

        PosDataPipe = 14,

        PosDataMH = 15,

        PosDataCover = 16,

        CoreDataEntry = 0x00000011,

        JobData = 18,

        TechAssetData = 28,

        ProjectData = 29,

        MetaData = 99
    }
}
