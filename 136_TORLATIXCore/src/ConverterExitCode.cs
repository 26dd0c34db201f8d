/*
 * Integer exit codes: zero for none, one for a registered project.
 */
namespace TORLATIX.Core
{
    public enum ConverterExitCode : int
    {
        None = 0,
        ProjectRegistered = 1
    }
}
