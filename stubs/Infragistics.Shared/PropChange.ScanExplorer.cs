// Stand-in for Infragistics.Shared (not served by any registry), as the scan explorer's main window (028) uses it: the
// notice that a property of a sub-object changed.
namespace Infragistics.Shared
{
    /// <summary>Which object's which property changed.</summary>
    public class PropChangeInfo
    {
        public PropChangeInfo(object source, string propName)
        {
            Source = source;
            PropName = propName;
        }

        public object Source { get; }
        public string PropName { get; }
    }

    public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);
}
