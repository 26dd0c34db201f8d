/*
 * Bit flags for a list class, held as a long. Each value is one distinct bit, so several can be
 * set together. Some bits set the list's behavior and others group its entries into system,
 * external or other types.
 */
namespace TORLATIX.ValvaRia.Standards
{
    public enum ListClassTypeFlag : long
    {
        Undefined = 0x00000000,

        SimpleList = 0x00000001,

        TranslatedList = 0x00000002,

        NotLimited = 0x00000004,

        EmptyRecord = 0x00000008,

        ToggleList = 0x00000010,

        HasInternals = 0x00000020,

        NonStandardBehavior = 0x00000040,

        ColorConditionOnly = 0x00000080,

        /// <summary>
        /// The four counter sizes are separate bits, so one mask could hold more than one of them.
        /// </summary>
        Counter10 = 0x00000100,

        Counter100 = 0x00000200,

        Counter1000 = 0x00000400,

        CounterUnlimited = 0x00000800,

        Reserved1 = 0x00001000,

        Reserved2 = 0x00002000,

        Reserved3 = 0x00004000,

        RatingOnly = 0x00008000,

        SystemTypes = 0x00010000,

        ExternalTypes = 0x00020000,

        OtherTypes = 0x00040000,

        Reserved4 = 0x00080000
    }
}
