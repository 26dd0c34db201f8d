/*
 * Reports the running assembly's name, file location and version as a three-element string array,
 * and gives this static class's Type through a static method.
 */
namespace TORLATIX.App.ValvaRia.VX
{
    using System;
    using System.ComponentModel;
    using System.Reflection;

    public static class ValvaRiaNETLib
    {
        [ReadOnly(true)]
        public static string[] AssemblyInfo
        {
            get
            {
                // The assembly is looked up again on each read of the property, so the array is
                // newly built every time.
                var myAssembly = Assembly.GetExecutingAssembly();
                return new string[] { 
                myAssembly.GetName().Name, 
                myAssembly.Location,
                myAssembly.GetName().Version.ToString(),
               };
            }

        }

        public static Type GetType() { return typeof(ValvaRiaNETLib); }
    }
}
