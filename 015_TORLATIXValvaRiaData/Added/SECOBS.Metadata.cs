using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// A section observation's metadata (values of the exchange formats no column holds, such as GDMS's
    /// component name): kept as JSON in its SECOBS_MD rows, one per metadata type, through 015's Metadata.
    /// </summary>
    public partial class SECOBS : IMetadataAccess
    {
        [System.NonSerialized]
        private Dictionary<int, Metadata<SECOBS, SECOBS_MD>> _metadata;

        private Metadata<SECOBS, SECOBS_MD> MetadataOfType(int? mdType)
        {
            int type = mdType ?? Metadata.MDTYPE;
            if (_metadata == null)
                _metadata = new Dictionary<int, Metadata<SECOBS, SECOBS_MD>>();
            if (!_metadata.TryGetValue(type, out var metadata))
                _metadata[type] = metadata = new Metadata<SECOBS, SECOBS_MD>(this, type, o => o.OBS_PK, SECOBS_MD);
            return metadata;
        }

        public TValue GetMetadataValue<TValue>(string name = null) => MetadataOfType(null).GetValue<TValue>(name);

        public TValue GetMetadataValue<TValue>(int? mdType, string name = null) => MetadataOfType(mdType).GetValue<TValue>(name);

        public void SetMetadataValue<TValue>(TValue value, string name = null) => MetadataOfType(null).SetValue(value, name);

        public void SetMetadataValue<TValue>(TValue value, int? mdType, string name = null) => MetadataOfType(mdType).SetValue(value, name);

        public ReadOnlyDictionary<string, object> GetMetadata()
        {
            MetadataOfType(null);
            return new ReadOnlyDictionary<string, object>(Metadata.GetMetadataDictionary(_metadata));
        }

        public Metadata GetMetadataEntityWrapper(int? mdType = null) => MetadataOfType(mdType);
    }
}
