/*
 * Lets an entity object carry extra named values as JSON in a companion metadata row, alongside
 * its own properties. Metadata<T, TMD> routes each GetValue or SetValue call by name: names of the
 * entity's prefixed properties are read and written on the entity through property adapters, and
 * any other name goes to the metadata row. That row is found when the wrapper is built, or created
 * and added to the collection on first access. JsonMetadataHelper parses a row's JSON text into a
 * dictionary on first use and writes the whole dictionary back after each change. The prefixed
 * property names are cached once per type in a static dictionary shared by all wrappers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using TORLATIX.ValvaRia.Data.Descriptor;
using Newtonsoft.Json;
using TORLATIX;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    internal class JsonMetadataHelper
    {
        private readonly IMetadata _mdEntity;
        /// <summary>
        /// Parsed from MD_MetaData on first use and reused afterwards, so text written to
        /// MD_MetaData by other code is not seen by this helper.
        /// </summary>
        private Dictionary<string, object> _dataDict;

        public JsonMetadataHelper(IMetadata mdEntity)
        {
            _mdEntity = mdEntity;
        }

        private Dictionary<string, object> GetDataDict()
        {
            if (_dataDict == null)
                _dataDict = GetDictionary(_mdEntity.MD_MetaData);

            return _dataDict;
        }
        
        /// <summary>
        /// A missing name gives default(T). For example, a stored 5 comes back from JSON as a long,
        /// so GetValue&lt;int?&gt; takes the underlying int type and Convert.ChangeType turns it
        /// into 5, while an enum target uses Enum.ToObject.
        /// </summary>
        internal T GetValue<T>(string name)
        {
            if (GetDataDict().TryGetValue(name, out object value))
            {
                // Values read back from JSON are Json.NET runtime types, such as long for whole
                // numbers, so simple values are converted to the requested type such as int.
                if (value is T || !(value is IConvertible))
                    return (T)value;
                var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)(target.IsEnum ? Enum.ToObject(target, value) : Convert.ChangeType(value, target));
            }
            return default(T);
        }

        /// <summary>
        /// Null removes the key rather than storing a JSON null. Each call writes the whole
        /// dictionary back into MD_MetaData.
        /// </summary>
        internal void SetValue<T>(T value, string name)
        {
            var dict = GetDataDict();
            if (value == null)
            {
                dict.Remove(name);
            }
            else
            {
                dict[name] = value;
            }
            _mdEntity.MD_MetaData = GetJsonText(dict);
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the cached dictionary.
        /// </summary>
        internal Dictionary<string, object> GetDictionary()
        {
            return GetDataDict().ToDictionary(t => t.Key, t => t.Value);
        }

        /// <summary>
        /// Null or empty text gives an empty dictionary. A parse failure is logged and also gives
        /// an empty dictionary, so a later SetValue writes JSON holding only the keys set since
        /// then.
        /// </summary>
        internal static Dictionary<string, object> GetDictionary(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText))
                return new Dictionary<string, object>();

            try
            {
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonText);
            }
            catch (Exception e)
            {
                Logger.Get<JsonMetadataHelper>(VXComponent.ValvaRiaApp).Exception(e, "");
            }

            return new Dictionary<string, object>();
        }
        internal static string GetJsonText(Dictionary<string, object> dict)
        {
            return JsonConvert.SerializeObject(dict);
        }
    }

    /// <summary>
    /// Holds the owning entity and its type, and decides which metadata row type the wrapper reads
    /// and writes.
    /// </summary>
    public abstract class Metadata
    {
        public const int MDTYPE = 1;
        public const int MDTYPE_AI = 2;

        internal Type _entityType;
        internal object _entity;

        public int MetadataType { get; internal set; }
        public bool IsNew { get; internal set; }

        public IMetadata MetadataEntity { get; internal set; }

        public Metadata(Type type, int? mdType, object entity)
        {
            _entityType = type;
            _entity = entity;

            // With no type given, the wrapper uses MDTYPE, so entities without an explicit type
            // share the type-1 row.
            MetadataType = mdType == null ? MDTYPE : (int)mdType;

            RegisterRegularPropertyNames(type);
        }

        // Metadata 내부에서 존재하는 일반 타입 변수
        internal static readonly Dictionary<Type, HashSet<string>> _regularObjectPropertyNames = new Dictionary<Type, HashSet<string>>();

        public abstract TValue GetValue<TValue>(string name = null);
        public abstract void SetValue<TValue>(TValue value, string name = null);
        public abstract ReadOnlyDictionary<string, object> GetMetadata();

        /// <summary>
        /// Merges the values of all wrappers into one dictionary. When two wrappers hold the same
        /// key, the one enumerated later overwrites the earlier value.
        /// </summary>
        internal static Dictionary<string, object> GetMetadataDictionary<T, TMD>(IDictionary<int, Metadata<T, TMD>> dict)
        where T : EntityObject
        where TMD : class, IMetadata, new()
        {
            var result = new Dictionary<string, object>();
            
            foreach (var md in dict)
            {
                var _dict = md.Value.GetMetadata();
                foreach (var kv in _dict)
                {
                    result[kv.Key] = kv.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Collects the public property names that start with the DataDescriptor prefix for the
        /// type's name. Each type is computed once and then served from the static cache.
        /// </summary>
        internal static void RegisterRegularPropertyNames(Type type)
        {
            HashSet<string> hashSetProperties;

            if (_regularObjectPropertyNames.TryGetValue(type, out hashSetProperties) == false)
            {
                var prefix = DataDescriptor.Instance.GetPropertyNamePrefix(type.Name);

                hashSetProperties = new HashSet<string>(type.GetProperties()
                    .Where(t => t.Name.StartsWith(prefix))
                    .Select(t => t.Name));

                _regularObjectPropertyNames.Add(type, hashSetProperties);
            }
        }
        
        internal static bool IsRegularPropertyName(Type type, string propertyName)
        {
            // Registering first ensures the indexer below finds an entry even for a type no
            // wrapper has been built for.
            RegisterRegularPropertyNames(type);
            return _regularObjectPropertyNames[type].Contains(propertyName);
        }
    }

    public class Metadata<T, TMD> : Metadata
        where T : EntityObject
        where TMD : class, IMetadata, new()
    {
        private readonly Action<TMD> _addMetadataEntity;
        /// <summary>
        /// Static per closed generic type, so the first constructor's key selector is kept for
        /// every later wrapper of the same T and TMD.
        /// </summary>
        private static Func<T, Guid> _entityKeySelector = null;


        public Metadata(T entity, int? mdType, Func<T, Guid> keySelector, ICollection<TMD> collection) : base(typeof(T), mdType, entity)
        {
            _addMetadataEntity = mdEntity => collection.Add(mdEntity);

            // For a detached entity, the primary key is read by its descriptor name and an
            // existing row is looked up through WCUSEREntities.TryRetrieve. For an attached
            // entity, the first row of the matching type is taken from the collection instead.
            if ( entity.EntityState == System.Data.Entity.EntityState.Detached )
            {
                var pk = (Guid)PropertyCallAdapterProvider<T>.GetInstance(
                    DataDescriptor.Instance.GetPropertyNamePrimaryKey(typeof(T).Name))
                    .InvokeGet(entity);

                _addMetadataEntity = mdEntity => collection.Add(mdEntity);
                if (WCUSEREntities.TryRetrieve(t => t.MD_Object_FK == pk && t.MD_Type == this.MetadataType, out TMD existing))
                {
                    this.MetadataEntity = existing;
                }
            }
            else
            {
                this.MetadataEntity = collection.FirstOrDefault(t => t.MD_Type == this.MetadataType);
            }

            if (_entityKeySelector == null)
            {
                _entityKeySelector = keySelector;
            }
        }

        /// <summary>
        /// Creates the row only when none was found, with a new PK, the entity key as FK and index
        /// 0. It then adds the row to the collection and marks the wrapper IsNew. Later calls
        /// return the same row.
        /// </summary>
        private IMetadata GetMetadataEntity()
        {
            if (this.MetadataEntity == null)
            {
                IsNew = true;
                var pk = Guid.NewGuid();
                this.MetadataEntity = new TMD
                {
                    MD_PK = pk,
                    MD_Object_FK = _entityKeySelector((T)_entity),
                    MD_Type = this.MetadataType,
                    MD_Index = 0
                };
                _addMetadataEntity((TMD)MetadataEntity);
            }
            return MetadataEntity;
        }

        /// <summary>
        /// CallerMemberName lets a property getter call GetValue() without arguments and pass its
        /// own name. A prefixed property whose value is not a TValue, including null, yields
        /// default(TValue).
        /// </summary>
        public override TValue GetValue<TValue>([CallerMemberName] string name = null)
        {
            if (IsRegularPropertyName(_entityType, name))
            {
                TValue value;
                var oij = PropertyCallAdapterProvider<T>.GetInstance(name).InvokeGet((T)_entity);

                if (oij is TValue)
                    value = (TValue)oij;
                else
                    return default(TValue);

                return value;
            }
            return GetMetadataEntity().GetValue<TValue>(name);
        }

        /// <summary>
        /// Uses the same routing as GetValue: prefixed names are set on the entity itself, and all
        /// other names go into the metadata row's JSON.
        /// </summary>
        public override void SetValue<TValue>(TValue value, [CallerMemberName] string name = null)
        {
            if (IsRegularPropertyName(_entityType, name))
            {
                PropertyCallAdapterProvider<T>.GetInstance(name).InvokeSet((T)_entity, value);
            }
            else
                GetMetadataEntity().SetValue(value, name);
        }
        

        /// <summary>
        /// Entity properties with null values are left out. Because GetMetadataEntity is called
        /// here, reading the metadata also creates and adds a row when none exists.
        /// </summary>
        public override ReadOnlyDictionary<string, object> GetMetadata()
        {
            var prefix = DataDescriptor.Instance.GetPropertyNamePrefix(_entityType.Name);

            var regularProperties = _entityType.GetProperties()
                .Where(t => t.Name.StartsWith(prefix))
                .Select(t => t.Name).ToArray();
     
            var dict = new Dictionary<string, object>();
            
            foreach ( var name in regularProperties)
            {
                var value = PropertyCallAdapterProvider<T>.GetInstance(name).InvokeGet((T)_entity);
                if ( value != null )
                    dict.Add(name, value);
            }

            // Dictionary.Add throws if a metadata key repeats a prefixed property name already
            // added above, so metadata keys must stay distinct from those names.
            foreach (var kv in GetMetadataEntity().GetValues())
            {
                dict.Add(kv.Key, kv.Value);
            }
            return new ReadOnlyDictionary<string, object>(dict);
        }
    }
}
