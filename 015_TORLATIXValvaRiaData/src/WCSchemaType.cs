using System;

namespace TORLATIX.ValvaRia.Data
{
    /// <summary>
    /// The ValvaRia database schemas: the project data (WCUSER), its meta data (WCMETA), the
    /// system directory (WCSYS) and the catalogs (WCCAT), and the further kinds the program
    /// combines with them. The value's name is the model's name (WCUSER.csdl and so on); the
    /// other spellings of the callers are aliases.
    /// </summary>
    [Flags]
    public enum WCSchemaType
    {
        None = 0,
        WCUSER = 1,
        WCMETA = 2,
        WCSYS = 4,
        WCCAT = 8,
        Templates = 16,
        Global = 32,
        Language = 64,
        LOG = 128,
        Project = 256,
        Unmanaged = 512,
        /// <summary>A tree level whose rows come from the tree's source object (its method names them).</summary>
        SourceObject = 1024,

        User = WCUSER, WCUser = WCUSER, ValvaRiaUser = WCUSER, UserDb = WCUSER, UserSchema = WCUSER,
        Meta = WCMETA, METADB = WCMETA, MetaDb = WCMETA,
        System = WCSYS, WCSystem = WCSYS, SYSTEM = WCSYS, WCSys = WCSYS,
        Catalog = WCCAT,
        TEMPLATE = Templates,
    }

    public static class WCSchemaTypeExtensions
    {
        /// <summary>The model's name (WCUSER, WCMETA, WCSYS, WCCAT; else the value's name): ToString may give any alias of a value.</summary>
        public static string ToModelName(this WCSchemaType schema)
        {
            switch (schema)
            {
                case WCSchemaType.WCUSER: return "WCUSER";
                case WCSchemaType.WCMETA: return "WCMETA";
                case WCSchemaType.WCSYS: return "WCSYS";
                case WCSchemaType.WCCAT: return "WCCAT";
                default: return schema.ToString();
            }
        }
    }
}
