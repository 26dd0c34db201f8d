namespace TORLATIX.ValvaRia.Data.Interfaces
{
    /// <summary>
    /// Unknown is the default value, so an uninitialised field reads as Unknown.
    /// </summary>
    public enum MainObjectType
    {
        Unknown,
        Section,
        Lateral,
        Node,
        /// <summary>The cleaning jobs' objects, as the cleaning summary report names its kind.</summary>
        Cleaning
    }
    /// <summary>
    /// Here sections and laterals share one value; only nodes are told apart.
    /// </summary>
    public enum ObjectType
    {
        SectionOrLateral,
        Node
    }
}
