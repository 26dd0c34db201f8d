/*
 * Numbers protocol codes 0 to 63, one member per value except 47, which has no member.
 */
namespace LicenseClient
{
	/// <summary>
	/// Backed by ushort, so each code fits in two bytes; a value with no name still casts in and
	/// prints as its number.
	/// </summary>
	internal enum ProtocolCode : ushort
	{
		
		Code0 = 0,
		
		Code1 = 1,
		
		Code2 = 2,
		
		Code3 = 3,
		
		Code4 = 4,
		
		Code5 = 5,
		
		Code6 = 6,
		
		Code7 = 7,
		
		Code8 = 8,
		
		Code9 = 9,
		
		Code10 = 10,
		
		Code11 = 11,
		
		Code12 = 12,
		
		Code13 = 13,
		
		Code14 = 14,
		
		Code15 = 15,
		
		Code16 = 16,
		
		Code17 = 17,
		
		Code18 = 18,
		
		Code19 = 19,
		
		Code20 = 20,
		
		Code21 = 21,
		
		Code22 = 22,
		
		Code23 = 23,
		
		Code24 = 24,
		
		Code25 = 25,
		
		Code26 = 26,
		
		Code27 = 27,
		
		Code28 = 28,
		
		Code29 = 29,
		
		Code30 = 30,
		
		Code31 = 31,
		
		Code32 = 32,
		
		Code33 = 33,
		
		Code34 = 34,
		
		Code35 = 35,
		
		Code36 = 36,
		
		Code37 = 37,
		
		Code38 = 38,
		
		Code39 = 39,
		
		Code40 = 40,
		
		Code41 = 41,
		
		Code42 = 42,
		
		Code43 = 43,
		
		Code44 = 44,
		
		Code45 = 45,
		
		Code46 = 46,
		
		/// <summary>
		/// There is no Code47: a value of 47 casts to this enum but matches no name.
		/// </summary>
		Code48 = 48,
		
		Code49 = 49,
		
		Code50 = 50,
		
		Code51 = 51,
		
		Code52 = 52,
		
		Code53 = 53,
		
		Code54 = 54,
		
		Code55 = 55,
		
		Code56 = 56,
		
		Code57 = 57,
		
		Code58 = 58,
		
		Code59 = 59,
		
		Code60 = 60,
		
		Code61 = 61,
		
		Code62 = 62,
		
		Code63 = 63
	}
}
