/*
 * Public, assignable static path parts; DocumentsRootPathPart is read from VXRootPathsProvider
 * once, at type initialization.
 */
namespace TORLATIX.ValvaRia.MediaRenaming.Utilities
{
    public static class RenamingEnviromentConfig
    {
        public static string MediaRenamingXMLFilePathPart = "ValvaRiaVX\\Config\\MediaRenaming.xml";

        public static string DocumentsRootPathPart = TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath;
    }
}
