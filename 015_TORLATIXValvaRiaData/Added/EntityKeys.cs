using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Data.EF
{
    // The natural keys of the meta database's people and equipment, as the data exchange generates them where a
    // record has none (PrepareDataForValvaRiaFormat.FillMetaFieldsWithStandardValue): the non-empty parts joined, made
    // a key by CoreLib.GenKey (upper case, word characters only), at most 100 characters. Each sets the record's key
    // and returns it; null when every part is empty.
    public partial class OPERATOR
    {
        public string BuildKey()
        {
            return OP_Key = EntityKeys.Build(OP_Name1, OP_Address1, OP_City);
        }

        public string BuildDisplay()
        {
            return OP_Display = EntityKeys.Display(OP_Name1, OP_Address1, OP_City);
        }
    }

    public partial class PARTICIPANT
    {
        public string BuildKey()
        {
            return P_Key = EntityKeys.Build(P_Name1, P_Address1, P_City);
        }

        public string BuildDisplay()
        {
            return P_Display = EntityKeys.Display(P_Name1, P_Address1, P_City);
        }
    }

    public partial class EQUIPMENT
    {
        public string BuildKey()
        {
            return EQ_Key = EntityKeys.Build(EQ_Display, EQ_Brand, EQ_Model);
        }
    }

    internal static class EntityKeys
    {
        /// <summary>The display text of a person: the non-empty parts the key is built from, joined with ", ".</summary>
        public static string Display(params string[] parts)
        {
            return string.Join(", ", System.Array.FindAll(parts, part => !string.IsNullOrWhiteSpace(part)));
        }

        public static string Build(params string[] parts)
        {
            string key = CoreLib.GenKey(string.Concat(parts), true);
            return key != null && key.Length > 100 ? key.Substring(0, 100) : key;
        }
    }
}
