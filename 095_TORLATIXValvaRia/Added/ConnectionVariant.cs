namespace TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure
{
    /// <summary>
    /// One variant of a connection naming pattern: how the upper node (on the section) and the
    /// lower node (the connection end) are named, and their node types.
    /// </summary>
    public class ConnectionVariant
    {
        public string UpperNodeNamePattern { get; set; }

        public string UpperNodeNodeType { get; set; }

        public string LowerNodeNamePattern { get; set; }

        public string LowerNodeType { get; set; }
    }
}
