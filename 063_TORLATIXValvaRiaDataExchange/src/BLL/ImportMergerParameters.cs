namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Database.Model;

    /// <summary>
    /// The structure defining the data exchange parameters
    /// </summary>
    public class ImportMergerParameters
    {
        /// <summary>
        /// Get or set SourcedbConnectionProperties.
        /// </summary>
        public DbConnectionProperties SourcedbConnectionProperties { get; set; }

        /// <summary>
        /// Item TargetProject.
        /// </summary>
        public ProjectDir TargetProject { get; set; }

        /// <summary>
        /// Item ProjectPath.
        /// </summary>
        public string ProjectPath { get; set; }

        /// <summary>
        /// Item UseUpstreamDownstream.
        /// </summary>
        public bool UseUpstreamDownstream { get; set; } = true;

    }
}
