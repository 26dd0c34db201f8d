namespace CalveFen.Rpc.Common;

/// <summary>
/// Keeps a user-scope environment variable where the system has no per-user environment store:
/// outside Windows, Environment ignores EnvironmentVariableTarget.User, so the value is kept in a
/// file of that name in the user's local application data folder. On Windows it keeps nothing.
/// </summary>
internal static class UserEnvironmentStore
{
    private static bool IsNeeded => Environment.OSVersion.Platform != PlatformID.Win32NT;

    private static string GetFilePath(string name) =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "UserEnvironment", name);

    public static string? Get(string name)
    {
        try
        {
            return IsNeeded ? File.ReadAllText(GetFilePath(name)) : null;
        }
        catch (IOException)
        {
            // not set, or deleted while being read
            return null;
        }
    }

    public static void Set(string name, string? value)
    {
        if (!IsNeeded)
            return;
        var filePath = GetFilePath(name);
        if (value == null)
        {
            File.Delete(filePath);
            return;
        }
        Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);
        File.WriteAllText(filePath, value);
    }
}
