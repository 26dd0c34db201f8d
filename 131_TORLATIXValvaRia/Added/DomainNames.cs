namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// Table names of the V8 project database the converter reads (as V8ProjectDataSet loads
    /// them): observations, object fields and the network's sections and nodes.
    /// </summary>
    internal static class DomainNames
    {
        public const string SO_T = "SO_T";
        public const string SF_T = "SF_T";
        public const string R_T = "R_T";
    }
}
