namespace TORLATIX.Tech.WPF
{
    /// <summary>The values the software OSD hands with OSDProp.mi_Property_ObjectState (OSDProp.Visible: 0 hides, else shows).</summary>
    public static class OSDObjectState
    {
        public const int mi_ObjectState_Hidden = 0;
        public const int mi_ObjectState_VisibleAndHotSpots = 1;
    }

    /// <summary>Flags handed with OSDProp.mi_Property_GDIBitmap: the bitmap comes as an object, not from a file.</summary>
    public static class OSDPropertyFlags
    {
        public const int mi_PropertyFlag_NoFileName = 1;
    }
}
