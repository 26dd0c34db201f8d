/*
 * Loads the implementation assembly from a fixed file path, creates its MiveZa.SoftControl type by
 * name and casts it to ISoftControl. The COM factory method just returns the result of the static
 * Create.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace MiveZa
{
    [ComVisible(true)]
    [Guid("01a8598e-8b27-468c-8b96-c55d113ee5dc")]
    public class SoftControlFactory : ISoftControlFactory
    {
        const string kDllPath = @"C:\MiveZa\files\MiveZa\MiveZaImpl.dll";

        public static ISoftControl Create()
        {
            var dll = Assembly.LoadFrom(kDllPath);
            return (ISoftControl)dll.CreateInstance("MiveZa.SoftControl");
        }

        public ISoftControl CreateWin32SoftControl()
        {
            return Create();
        }
    }
}
