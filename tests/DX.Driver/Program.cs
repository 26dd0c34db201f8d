using System;
using System.IO;
using System.Reflection;

namespace VX.Tests
{
    /// <summary>
    /// The data converter (067) with VX.Driver's driver as its user (VX_DRIVER_GROUP, VX_DRIVER_OUT: see VxDriver). This
    /// program stands beside ValvaRia.DataExchange.App.exe in the installed layout, so that the program's folder
    /// (Application.StartupPath, where the converter finds MetaResources) is the installed one; it creates the driver,
    /// then runs the converter's own Main on its main thread, which ends when the driver has closed the start window.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            new VxDriver();
            Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValvaRia.DataExchange.App.exe")).EntryPoint.Invoke(null, null);
        }
    }
}
