using System;
using System.Collections.Generic;

using TORLATIX.ValvaRia.MQData;


/// <summary>
/// Contains all Logic classes
/// </summary>
namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// A Manhole Part Preset.
    /// Used in the "Manhole Part Presets" Setting.
    /// </summary>
    public class ManholePresetPart : ICloneable
    {
        public string TypePart { get; set; }
        public int    SortOrder { get; set; }

        /// <summary>
        /// This is a public field, not a property, and it starts as an empty dictionary so callers
        /// can add to it without a null check.
        /// </summary>
        public Dictionary<string, string> Values = new Dictionary<string, string>();

        /// <summary>
        /// Constructor for serializing from file.
        /// </summary>
        public ManholePresetPart()
        { }

        /// <summary>
        /// Normal Constructor
        /// </summary>
        /// <param name="typePart"></param>
        /// <param name="sortOrder"></param>
        public ManholePresetPart(string typePart, int sortOrder)
        {
            // A null, empty or whitespace-only type is stored as the empty string. For example, "
            // " becomes "", so TypePart is never null after this constructor.
            TypePart  = (!string.IsNullOrWhiteSpace(typePart)) ? typePart               : string.Empty;
            // A negative sort order is clamped to 0, so -3 becomes 0. Values of 0 and above are
            // kept as given.
            SortOrder = (           sortOrder               >= 0 ) ? sortOrder          : 0;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="other"></param>
        public ManholePresetPart(ManholePresetPart other)
        {
            TypePart = other.TypePart;
            SortOrder = other.SortOrder;

            // This copies the dictionary itself, so adding or removing keys on the copy leaves the
            // source preset unchanged. Strings are immutable, so the values need no deeper copy.
            Values = new Dictionary<string, string>(other.Values);
        }

        /// <summary>
        /// Please do not use.
        /// '<inheritdoc/>' doesn't seem to work...
        /// </summary>
        /// <returns></returns>
        public object Clone() { return new ManholePresetPart(this); }

        /// <summary>
        /// Please do not use
        /// Reason: don't know how to bind it to MenuItem.
        /// '<inheritdoc/>' doesn't seem to work...
        /// </summary>
        /// <returns></returns>
        public override string ToString() { return String.Format("ManholePresetPart {0} ({1})", TypePart, SortOrder); }

        /// <summary>
        /// Used to convert this data structure to the WCNodePart
        /// </summary>
        /// <returns></returns>
        public TORLATIX.ValvaRia.MQData.WCNodePart ToWCNodePart()
        {
            const int dim = 4;

            // One new GUID is used as both the primary key and the part reference, so every call
            // gives a distinct part with matching key and reference.
            Guid wcPartID = Guid.NewGuid();

            WCNodePart part = new WCNodePart()
            {
                NOP_PK    = wcPartID,
                part_ref  = wcPartID,
                NOP_SortOrder = SortOrder,
                NOP_Type      = TypePart,

                NOP_Size1  = dim,
                NOP_Size2  = dim,
                NOP_Height = dim,

                NOP_Shape  = ((int)TORLATIX.ValvaRia.Core3d.Infrastructure.ShapeType.Square).ToString(),
            };
            // Shape fields are filled in before these calls, so the derived shape and the
            // validation both see the square shape code and the 4/4/4 dimensions.
            part.DetermineShapeInternal();
            part.Validate();

            return part;
        }
    };

    /// <summary>
    /// A Manhole Entry Preset.
    /// Used in the "Manhole Entry Presets" Setting.
    /// </summary>
    public class ManholePresetEntry : ICloneable
    {
        public string TypeEntry { get; set; }
        public int    SortOrder { get; set; }

        public Dictionary<string, string> Values = new Dictionary<string, string>();

        /// <summary>
        /// Constructor for serializing from file.
        /// </summary>
        public ManholePresetEntry()
        { }

        /// <summary>
        /// Normal Constructor
        /// </summary>
        /// <param name="typeEntry"></param>
        /// <param name="sortOrder"></param>
        public ManholePresetEntry(string typeEntry, int sortOrder)
        {
            // A null, empty or whitespace-only type is stored as the empty string, the same rule
            // as for part presets.
            TypeEntry = (!string.IsNullOrWhiteSpace(typeEntry)) ? typeEntry             : string.Empty;
            // A negative sort order is clamped to 0, so -1 becomes 0.
            SortOrder = (           sortOrder               >= 0 ) ? sortOrder          : 0;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="other"></param>
        public ManholePresetEntry(ManholePresetEntry other)
        {
            TypeEntry = other.TypeEntry;
            SortOrder = other.SortOrder;

            // This copies the dictionary, so changing the keys of the copy does not change the
            // source preset.
            Values = new Dictionary<string, string>(other.Values);
        }

        /// <summary>
        /// Please do not use.
        /// '<inheritdoc/>' doesn't seem to work...
        /// </summary>
        /// <returns></returns>
        public object Clone() { return new ManholePresetEntry(this); }

        /// <summary>
        /// Please do not use
        /// Reason: don't know how to bind it to MenuItem.
        /// '<inheritdoc/>' doesn't seem to work...
        /// </summary>
        /// <returns></returns>
        public override string ToString() { return String.Format("ManholePresetEntry {0} ({1})", TypeEntry, SortOrder); }
    };
}
