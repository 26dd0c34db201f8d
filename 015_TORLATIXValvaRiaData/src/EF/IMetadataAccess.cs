using System;
using System.Collections.ObjectModel;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Helper methods to access metadata of a database entity. Usage: add ":IMetadataAccess" to the definition of the
    /// partial class (e.g. Section, Lateral or LineSealing to the definition)
    /// </summary>
    public interface IMetadataAccess
    {
        /// <summary>
        /// The name parameter is optional and defaults to null.
        /// </summary>
        TValue GetMetadataValue<TValue>(string name = null);
        /// <summary>
        /// A null mdType is a distinct argument from any numeric type, so passing null is not the
        /// same as passing zero.
        /// </summary>
        TValue GetMetadataValue<TValue>(int? mdType, string name = null);
        void SetMetadataValue<TValue>(TValue value, string name = null);
        void SetMetadataValue<TValue>(TValue value, int? mdType, string name = null);
        ReadOnlyDictionary<string, Object> GetMetadata();
        /// <summary>
        /// The type parameter is optional here and defaults to null, unlike in the typed get and
        /// set overloads, where it must be passed.
        /// </summary>
        Metadata GetMetadataEntityWrapper(int? mdType = null);
    }
}
