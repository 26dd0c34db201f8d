using System;
using System.Collections.ObjectModel;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// A metadata row belongs to the object it points at through MD_Object_FK. Its named values are
    /// held packed in MD_MetaData.
    /// </summary>
    public interface IMetadata
    {
        Guid MD_PK { get; set; }
        Guid MD_Object_FK { get; set; }
        /// <summary>
        /// MD_Index and MD_Type are plain integers, so nothing in this interface limits their
        /// range.
        /// </summary>
        int MD_Index { get; set; }
        int MD_Type { get; set; }
        string MD_MetaData { get; set; }
        ///<summary>
        /// Get unpacked and typed value from MD_MetaData. If an entry for a non-existent name is requested a value of false or 0 is returned.
        ///</summary>
        T GetValue<T>(string name);
        ///<summary>
        /// Set unpacked and typed value in MD_MetaData if name does exist, else do nothing
        ///</summary>
        void SetValue<T>(T value, string name);
        ///<summary>
        /// Get all values as readonly dictionary
        ///</summary>
        ReadOnlyDictionary<string, object> GetValues();
    }
}
