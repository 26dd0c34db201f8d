namespace TORLATIX.ValvaRia.Business
{
    public partial class BaseObjects
    {
        /// <summary>The alias of the queried table in the classes' Entity SQL (criteria and order-by fragments: "T0.column").</summary>
        public const string T0 = "T0";

        /// <summary>IsFound of this object (obj.IsFound() as the databases call it).</summary>
        public bool IsFound()
        {
            return IsFound(this);
        }

        /// <summary>IsValid of this object.</summary>
        public bool IsValid()
        {
            return IsValid(this);
        }

        /// <summary>Bits of the options of Delete (the values BaseCode.Delete tests: 1 force the undo path, 2 recurse, 8 called from the parent).</summary>
        [System.Flags]
        public enum DeleteOptions
        {
            ForceDeleteUndo = 0x0001,
            Recurse = 0x0002,
            FromParent = 0x0008
        }

        /// <summary>Bits of the options handed to OnNewCallBack: create in the parent's context, as an independent object.</summary>
        [System.Flags]
        public enum NewOptions
        {
            ParentContext = 0x0001,
            Independent = 0x0002
        }
    }
}
