/*
 * Contract for a setter that takes a path, and a factory that picks a setter from a normName and
 * an xsdPath.
 */
namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    public interface IDefaulValuesSetter
    {
        void SetDefaultValues(string path);
    }

    public interface IDefaulValuesSetterFactoy
    {
        IDefaulValuesSetter GetValueSetter(string normName, string xsdPath);
    }
}
