namespace TORLATIX.ValvaRia.Database
{
    public abstract partial class Database
    {
        // Option bits of Insert/Update/Delete (BaseObjects.Delete: an options value above 1 deletes
        // without undo; bit 8 writes no trash log).

        /// <summary>Delete without undo, the object's child objects first (bit 0x02, as SecInspection.Delete and _Operator.Delete read it).</summary>
        public const int dfChild = 0x02;

        /// <summary>Delete without undo, marked removed (bit 0x04, "delete by flag remove" in BaseObjects.Delete's options).</summary>
        public const int dfForced = 0x04;
    }
}
