namespace ValvaRia.Measurement3D.VX
{
    /// <summary>
    /// Publish method
    /// </summary>
    /// <param name="projectPK"></param>
    /// <param name="command"></param>
    /// <param name="subcommand"></param>
    /// <param name="payload"></param>
    public delegate void Publish(string projectPK, string command, string? subcommand = null, string? payload = null);
}
