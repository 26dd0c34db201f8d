namespace TelleLin
{
    /// <summary>
    /// The database texts of the masks the panel container sends to the device (project bar, observation, section,
    /// project manager, contractor, client). TelleLin runs without a project database, so every mask is empty.
    /// </summary>
    internal static class Utils
    {
        internal static string GetProjectBar() => "";
        internal static string GetObservation() => "";
        internal static string GetSectionData() => "";
        internal static string GetProjectManagerData() => "";
        internal static string GetContractorData() => "";
        internal static string GetClientData() => "";
    }
}
