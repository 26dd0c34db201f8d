/*
 * Declares what a hosted module exposes: its namespace, class, configuration number, menu and
 * button tables, entry point, and a Start call that takes an object array.
 */
namespace TORLATIX.Core
{
    public interface IServiceHostInterface
    {
        string GetModuleNamespace { get; }
        string GetModuleClass { get; }
        int GetModuleConfiguration { get; }
        string[][] GetModuleMenuTree { get; }
        string[][] GetModuleButtons { get; }
        string GetEntryPoint { get; }
        bool Start(object[] paramArray);
    }
}
