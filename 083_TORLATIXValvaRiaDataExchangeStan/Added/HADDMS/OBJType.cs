namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS
{
    /// <summary>The OBJ_Type codes the DDMS export compares with: a lateral section, a connection node, a region.</summary>
    public static class OBJType
    {
        public const string LAT = "LAT";
        public const string CON = "CON";
        public const string REG = "REG";
    }
}
