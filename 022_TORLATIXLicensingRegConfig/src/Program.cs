/*
 * Runs the registry preparation for one key path below HKEY_LOCAL_MACHINE, then reports which step
 * failed and waits for a key press; on success it exits silently.
 */
using System;

namespace TORLATIX.Licensing.RegConfig
{
    class Program
    {
        static void Main(string[] args)
        {
            // Argument kann individuell angegeben werden

            string regKey = @"SOFTWARE\TORLATIX\Data";
            // Only exactly one argument overrides the default; none or several keep it.
            if(args != null && args.Length == 1)
                regKey = args[0];

            RegistryTools.RegistryConfigStatus result = RegistryTools.PrepareInitialRegistryConfig(regKey);
            if(result == RegistryTools.RegistryConfigStatus.CreateRegistryKeyError)
            {
                Console.WriteLine("Error while creating initial key / values.");
                Console.ReadKey();
                return;
            }
             
            // Reached only after creation succeeded.
            if(result == RegistryTools.RegistryConfigStatus.ChangingAccessRuleError)
            {
                Console.WriteLine("Error changing access rule for registry key.");
                Console.ReadKey();
            }
        }
    }
}
