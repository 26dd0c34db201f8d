/*
 * Extension methods for entity objects. Generic property reads and writes by name go through two
 * levels of concurrent caches: a per-type delegate built once by reflection, then a compiled
 * expression-tree getter or setter per type and property. The soft-delete helpers, the copy
 * helpers, GetId and SetValues all build on those reads and writes. MarkDeleted adds or updates a
 * USRTRASH row in the caller's context, so the caller must save that context afterwards. The file
 * also has batching of sequences, conversion of a nullable Point3D to PointData, and mapping a
 * PROJDIR row to connection settings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Data.Entity;
using TORLATIX.Core;
using TORLATIX.Data;

using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq.Expressions;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.Core.Logs;
using System.Text.Json;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Holds static caches shared by every caller in the process, so each cache is keyed by the
    /// runtime entity type or by a "TypeName.PropertyName" string and is never cleared.
    /// </summary>
    public static class ModelExtensions
    {
        #region Convert function
        /// <summary>
        /// Checks the arguments here and leaves the yield work to ChunkIterator, because an
        /// iterator method runs nothing until it is enumerated; this split makes a null source or a
        /// size below 1 throw at the call rather than on the first MoveNext.
        /// </summary>
        public static IEnumerable<T[]> Chunk<T>(this IEnumerable<T> source, int size)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            if (size < 1)
                throw new ArgumentOutOfRangeException(nameof(size));

            return ChunkIterator(source, size);
        }

        // 實作分批迭代器
        private static IEnumerable<T[]> ChunkIterator<T>(IEnumerable<T> source, int size)
        {
            // Each outer MoveNext starts a new batch with the current item, and the inner loop
            // fills up to size-1 more. With 5 items and size 2 this yields [a,b], [c,d], then [e].
            // An empty source yields nothing.
            using (var enumerator = source.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var chunk = new T[size];
                    chunk[0] = enumerator.Current;
                    int index = 1;

                    for (int i = 1; i < size && enumerator.MoveNext(); i++)
                    {
                        chunk[i] = enumerator.Current;
                        // index counts the slots filled so far, so the check after the loop can
                        // tell a full batch from the short final one.
                        index++;
                    }

                    // 若實際數量少於 size，最後一組會被縮小
                    if (index == size)
                    {
                        yield return chunk;
                    }
                    else
                    {
                        // Only the short final batch is copied into a smaller array; full batches
                        // are yielded as they were allocated, and a fresh array is made for every
                        // batch.
                        var lastChunk = new T[index];
                        Array.Copy(chunk, lastChunk, index);
                        yield return lastChunk;
                    }
                }
            }
        }


        #endregion

        #region 射源座標處理
        /// <summary>
        /// Returns null when the point has no value. X and Y are set together and are both null
        /// only when both are zero; Z is null when it is zero. For example, (0,5,0) gives X=0, Y=5,
        /// Z=null, and (0,0,3) gives X=null, Y=null, Z=3.
        /// </summary>
        public static CalveFen.Data.Model.MetaData.Geometry.PointData ConvertToPointData(this Point3D? point)
        {
            return (point.HasValue) 
                ? new CalveFen.Data.Model.MetaData.Geometry.PointData()
                {
                    X = (point.Value.HasValidXY()) ? (decimal?)point.Value.X : null,
                    Y = (point.Value.HasValidXY()) ? (decimal?)point.Value.Y : null,
                    Z = (point.Value.Z != 0) ? (decimal?)point.Value.Z : null,
                }
                : null;
        }

        /// <summary>
        /// A point counts as having valid XY unless both X and Y are exactly zero, so a point with
        /// only one zero coordinate is still valid.
        /// </summary>
        public static bool HasValidXY(this Point3D point)
        {
            return (point.X == 0 && point.Y == 0) ? false : true;
        }

        #endregion 

        #region Set / Get Value
        // the caches are filled from several threads at once (the project's loads, the 3D measurement's)
        private static ConcurrentDictionary<Type, Func<EntityObject, string, object>> _getValueMethods = new ConcurrentDictionary<Type, Func<EntityObject, string, object>>();
        /// <summary>
        /// Keyed by the type's short Name plus "." plus the property name, for example
        /// "PROJDIR.PDIR_Database", and shared by all entity types.
        /// </summary>
        private static ConcurrentDictionary<string, Func<EntityObject, object>> _compiledGetters = new ConcurrentDictionary<string, Func<EntityObject, object>>();

        /// <summary>
        /// Holds, for each entity type, the bridge delegate that SetValue uses to reach
        /// SetValue&lt;T&gt;; _compiledSetters holds the assignment itself for each type and
        /// property.
        /// </summary>
        private static ConcurrentDictionary<Type, Action<EntityObject, string, object>> _setValueMethods = new ConcurrentDictionary<Type, Action<EntityObject, string, object>>();
        private static ConcurrentDictionary<string, Action<EntityObject, object>> _compiledSetters = new ConcurrentDictionary<string, Action<EntityObject, object>>();

        /// <summary>
        /// 取得該屬性名稱的數值
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static object GetValue(this EntityObject instance, string propertyName)
        {
            // The cache is keyed by the runtime type and not the static type, so a derived entity
            // gets its own delegate. If two threads miss at the same moment, both build a
            // delegate, TryAdd keeps the first one, and each thread still calls the delegate it
            // built.
            var entityType = instance.GetType();
            Func<EntityObject, string, object> getValueMethod;

            // 檢查並獲取緩存的委託
            if (!_getValueMethods.TryGetValue(entityType, out getValueMethod))
            {
                // 如果緩存中沒有，使用泛型委託建立方法
                var method = typeof(ModelExtensions).GetMethod(nameof(GetValueMethodDelegate), BindingFlags.NonPublic | BindingFlags.Static);
                // Reflection runs only on the first call for a type. Later calls take the cached
                // delegate, and that delegate calls the generic GetValue<T> directly.
                getValueMethod = (Func<EntityObject, string, object>)method.MakeGenericMethod(entityType).Invoke(null, new object[] { instance });

                // 緩存該委託
                _getValueMethods.TryAdd(entityType, getValueMethod);
            }

            // 調用緩存中的委託來執行 GetValue
            return getValueMethod(instance, propertyName);
        }

        /// <summary>
        /// 將反射調用轉換為直接委託，避免在每次調用時使用反射來調用 MethodInfo.Invoke(...)
        /// 建立 getValueMethod 委託，該委託會將 instance 和 propertyName 傳遞給泛型方法 GetValue<T>。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instance"></param>
        /// <returns></returns>
        private static Func<EntityObject, string, object> GetValueMethodDelegate<T>(T instance) where T : EntityObject
        {
            // 獲取 GetValue<T> 方法的委託
            var method = typeof(ModelExtensions).GetMethod("GetValue", BindingFlags.NonPublic | BindingFlags.Static)
                                                .MakeGenericMethod(typeof(T));

            // 創建一個叫做 getValueMethod 的委託，該委託會將 instance 和 propertyName 傳遞給泛型方法 GetValue<T>。
            var getValueMethod = (Func<T, string, object>)Delegate.CreateDelegate(typeof(Func<T, string, object>), method);

            // 返回一個 Func<EntityObject, string, object> 委託
            return (EntityObject target, string property) => getValueMethod((T)target, property);
        }

        /// <summary>
        /// 實際取得屬性值的方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instance"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private static object GetValue<T>(T instance, string propertyName) where T : EntityObject
        {
            // The first read of a property compiles a lambda that casts the EntityObject to T,
            // reads the property and boxes the result. Later reads with the same type name and
            // property run the compiled lambda. Expression.Property throws if T has no public
            // property with that name.
            var type = typeof(T);
            string cacheKey = type.Name + "." + propertyName;

            // 檢查是否已經有屬性的委託編譯過
            if (!_compiledGetters.TryGetValue(cacheKey, out var getter))
            {
                var instanceParameter = Expression.Parameter(typeof(EntityObject));

                getter = Expression.Lambda<Func<EntityObject, object>>(
                    Expression.Convert(Expression.Property(Expression.Convert(instanceParameter, type), propertyName), typeof(object)), instanceParameter
                ).Compile();

                _compiledGetters.TryAdd(cacheKey, getter);
            }

            return getter(instance);
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, and it checks only public instance
        /// properties of the runtime type.
        /// </summary>
        public static bool IsValidPropertyName(this EntityObject instance, string propertyName)
        {
            return instance.GetType().GetProperties().Any(p => p.Name == propertyName);
        }

        /// <summary>
        /// JSON nulls are skipped, so a null in the input never clears a property. For each
        /// remaining key, the property's adapter comes from PropertyCallAdapterProvider&lt;T&gt;. A
        /// nullable property is read with the reader for its underlying type, so a key for an int?
        /// property is read with GetInt32. Unknown properties and unsupported types are logged and
        /// skipped, and the loop moves on to the next key.
        /// </summary>
        public static void SetValues<T>(this T instance, Dictionary<string, JsonElement> propertyValues) where T : EntityObject
        {
            foreach (var kv in propertyValues)
            {
                var jsonValue = kv.Value;
                if (jsonValue.ValueKind == JsonValueKind.Null)
                    continue;

                var setter = PropertyCallAdapterProvider<T>.GetInstance(kv.Key);
                if (setter == null)
                {
                    Logger.Get(nameof(ModelExtensions), VXComponent.Data).Error($"Property {kv.Key} does not exist on {typeof(T).Name}");
                    continue;
                }

                var dataType = setter.IsNullable ? setter.UnderliningDataType : setter.DataType;

                if (_jsonValueReaders.TryGetValue(dataType, out var reader))
                {
                    // The JsonElement getters throw when the element's kind does not fit, for
                    // example a JSON string for an int property. That exception is not caught
                    // here, so it stops the rest of the loop.
                    var value = reader(jsonValue);
                    if (value != null)
                        setter.InvokeSet(instance, value);
                }
                else
                {
                    Logger.Get(nameof(ModelExtensions), VXComponent.Data)
                        .Error($"Unsupported data type {dataType} for property {kv.Key} of {typeof(T).Name}");
                }
            }
        }
        /// <summary>
        /// Only these ten CLR types can be read from JSON. Any other property type, such as short
        /// or an enum, ends up in the "Unsupported data type" log in SetValues.
        /// </summary>
        private static readonly Dictionary<Type, Func<JsonElement, object>> _jsonValueReaders = new()
        {
            { typeof(string),   e => e.GetString() },
            { typeof(DateTime), e => e.GetDateTime() },
            { typeof(Guid),     e => e.GetGuid() },
            { typeof(decimal),  e => e.GetDecimal() },
            { typeof(byte),     e => e.GetByte() },
            { typeof(int),      e => e.GetInt32() },
            { typeof(long),     e => e.GetInt64() },
            { typeof(float),    e => e.GetSingle() },
            { typeof(double),   e => e.GetDouble() },
            { typeof(bool),     e => e.GetBoolean() }
        };

        /// <summary>
        /// 設定該物件屬性值
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        public static void SetValue(this EntityObject instance, string propertyName, object value)
        {
            // Works the same way as GetValue: a per-runtime-type bridge delegate is built by
            // reflection once, cached, and then passes the call to SetValue<T>. GetMethod with
            // NonPublic finds only the private generic SetValue<T>, not this public overload.
            var entityType = instance.GetType();
            Action<EntityObject, string, object> setValueMethod;

            // 檢查該物件類型是否存在
            if (!_setValueMethods.TryGetValue(entityType, out setValueMethod))
            {
                // 以 C# 的泛形建立委託，呼叫該委託類型的 SetValue 
                var method = typeof(ModelExtensions).GetMethod(nameof(SetValueMethodDelegate), BindingFlags.NonPublic | BindingFlags.Static);

                // 建立泛形委託 (reflection)：A = SetValue, B = EntityObject
                setValueMethod = (Action<EntityObject, string, object>)method.MakeGenericMethod(entityType).Invoke(null, new object[] { instance });

                _setValueMethods.TryAdd(entityType, setValueMethod);
            }    

            // 直接呼叫剛剛建立的委託，type 是反射的 Type 。
            setValueMethod(instance, propertyName, value);
        }

        /// <summary>
        /// 將泛型方法SetValue<T>轉換為一個強型別的委託。
        /// 這個委託可以直接接受EntityObject作為參數，而不需要再進行型別轉換，方便後續使用。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instance"></param>
        /// <returns></returns>
        private static Action<EntityObject, string, object> SetValueMethodDelegate<T>(T instance) where T : EntityObject
        {
            // 獲取 SetValue<T> 方法的委託
            var method = typeof(ModelExtensions).GetMethod("SetValue", BindingFlags.NonPublic | BindingFlags.Static)
                                                .MakeGenericMethod(typeof(T));

            // 建立名為setValueMethod的委託，該委託會將 instance、propertyName 和 value 作為參數傳遞給泛型方法SetValue<T>
            var setValueMethod = (Action<T, string, object>)Delegate.CreateDelegate(typeof(Action<T, string, object>), method);

            // 返回一個 Action<EntityObject, string, object> 委託，這樣可以直接使用EntityObject來調用，避免了型別轉換的繁瑣工作。
            return (EntityObject target, string property, object value) => setValueMethod((T)target, property, value);
        }

        // 實現設置值的邏輯Expression是C#中用於動態查詢和表達式樹（Expression Trees）的一個類，尤其在如Entity Framework這樣的框架中用於構建動態查詢。Expression的主要用途是構建基於物件的查詢或操作，而不需要立即執行代碼，而是將表達式樹編譯成委託進行後續執行。
        private static void SetValue<T>(T instance, string propertyName, object value) where T : EntityObject
        {
            // The compiled setter takes the value as object. GetConvertExpression turns that value
            // into the property's type before the assignment, so the caller may pass, for example,
            // a long for an int property.
            var type = typeof(T);
            string cacheKey = type.Name + "." + propertyName;

            // 檢查屬性是否有緩存中存在了已編譯的設置器
            if (!_compiledSetters.TryGetValue(cacheKey, out var setter))
            {
                var instanceParameter = Expression.Parameter(typeof(EntityObject));
                var convertedInstance = Expression.Convert(instanceParameter, type);
                var valueParameter = Expression.Parameter(typeof(object));
                var setPropertyValue = Expression.Property(convertedInstance, propertyName);
                // The conversion is built once, when the setter is compiled, from the property's
                // declared type. After that, every call with the same type and property name runs
                // the same conversion.
                var convertExp = GetConvertExpression(setPropertyValue, valueParameter);

                // 這會將傳入的instance轉為型別T，用來操作具體型別的屬性
                setter = Expression.Lambda<Action<EntityObject, object>>(
                    Expression.Assign(setPropertyValue, convertExp), instanceParameter, valueParameter).Compile();

                _compiledSetters.TryAdd(cacheKey, setter);
            }

            setter(instance, value);
        }

        // 處理可為空的型別（如int?）或某些類型需要轉換的情況
        private static Expression GetConvertExpression(MemberExpression setPropertyValue, ParameterExpression valueExp)
        {
            // 對於字符串，如果值為null空字符串，則運行時不會被轉型錯誤
            if (setPropertyValue.Type == typeof(string))
            {
                // For string properties, a non-null value is stored through its ToString override
                // and a null value is stored as null. Because Convert.ChangeType is not used here,
                // any object can be assigned to a string property.
                return Expression.Condition(
                    Expression.NotEqual(valueExp, Expression.Constant(null)),
                    Expression.Call(valueExp, ObjectToStringMethod),
                    Expression.Constant(null, typeof(string))
                );
            }

            // Convert.ChangeType converts to the underlying type, so an int? property receives the
            // value as an int and is then cast to int?. For example, the string "42" becomes 42.
            var type = Nullable.GetUnderlyingType(setPropertyValue.Type) ?? setPropertyValue.Type;
            var convertExp = Expression.Call(ConvertChangeTypeMethod, valueExp, Expression.Constant(type));

            // 普通类型/可空类型的处理
            // 若接受的屬性類型是可空，且來源Value是null，則直接返回null
            if (Nullable.GetUnderlyingType(setPropertyValue.Type) == null)
            {
                // For a property that is not Nullable<T>, the converted value is unboxed or cast
                // directly. A null value for a value-type property makes Convert.ChangeType throw.
                return Expression.Convert(convertExp, setPropertyValue.Type);
            }
            else
            {
                // For a Nullable<T> property, a null value is assigned as null without calling
                // ChangeType, so UpdateDeletedTime(null) can clear a DateTime? column.
                return Expression.Condition(
                    Expression.NotEqual(valueExp, Expression.Constant(null)),
                    Expression.Convert(convertExp, setPropertyValue.Type),
                    Expression.Constant(null, setPropertyValue.Type)
                );
            }

        }
        /// <summary>
        /// Both MethodInfos are looked up once and used inside every compiled setter. The ToString
        /// call is dispatched virtually, so the value's own override runs.
        /// </summary>
        private static MethodInfo ConvertChangeTypeMethod = typeof(Convert).GetMethod("ChangeType", new Type[] { typeof(object), typeof(Type) });
        private static MethodInfo ObjectToStringMethod = typeof(object).GetMethod("ToString");

        #endregion

        #region 一般存取方法

        /// <summary>
        /// 取得該物件唯一ID
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static Guid GetId(this EntityObject entity)
        {
            // Takes the first public property whose name ends in "_PK", turns its value into a
            // string and parses it. A null or unparsable value returns Guid.Empty, because
            // TryParse leaves id at its default. A null entity also ends with Guid.Empty.
            var property = entity?.GetType()
                                .GetProperties()
                                .FirstOrDefault(t => t.Name.EndsWith("_PK"));

            if (property != null)
            {
                Guid.TryParse(property.GetValue(entity)?.ToString() ?? "", out var id);
                return id;
            }

            // Fallback to EntityKey if no PK property is found
            if (entity?.EntityKey?.EntityKeyValues?.Length > 0)
            {
                // The fallback reads the first EntityKey member and casts it straight to Guid, so
                // a key of another type throws here.
                return (Guid)entity.EntityKey.EntityKeyValues[0].Value;
            }

            // Default return if neither the PK property nor EntityKey is available
            return Guid.Empty;
        }

        /// <summary>
        /// 取得物件的Key名稱
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static string GetKey(this EntityObject entity)
        {
            // Returns an empty string when the entity is null, when it has no property ending in
            // "_Key", or when that property's value is null, because Convert.ToString of a null
            // object gives an empty string.
            var key = string.Empty;
            if (entity != null)
            {
                var property = entity.GetType()
                .GetProperties()
                .FirstOrDefault(t => t.Name.EndsWith("_Key"));

                if (property != null)
                {
                    key = Convert.ToString(property.GetValue(entity));
                }
            }

            return key;
        }       
        #endregion

        #region "刪除標記狀態"

        /// <summary>
        /// 該物件是否已被刪除
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool IsDeleted(this EntityObject instance)
        {
            // An entity whose type has no deletion-time column is never treated as deleted. For
            // any other entity, a non-null deletion time means it is marked deleted.
            var propNameDeleted = GetDeletedPropertyName(instance.GetType());
            if (propNameDeleted == null)
            {
                return false;
            }

            var val = instance.GetValue(propNameDeleted);

            return !(val == null);
        }

        /// <summary>
        /// 刪除物件
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="context"></param>
        public static void MarkDeleted(this EntityObject instance, WCUSEREntities context)
        {
            // Types without a deletion-time column are removed from the context for real. Types
            // with one are soft-deleted: the timestamp is set to DateTime.Now and a trash record
            // is written. Neither path saves, so the caller's SaveChanges on context persists the
            // change.
            var propNameDeleted = GetDeletedPropertyName(instance.GetType());
            if (propNameDeleted == null)
            {
                // 如要刪除的物件為Detach(EntityState.Detached)，則不作任何動作，否則會在執行 save時產生錯誤 ( The entity is already in this context in Deleted EntityState )
                if (instance.EntityState != System.Data.Entity.EntityState.Detached)
                {
                    context.DeleteObject(instance);
                }

                return;
            }

            // The timestamp is set before RegisterDelete. Because RegisterDelete swallows its own
            // errors, the soft-delete mark remains even if writing the trash record fails.
            instance.SetValue(propNameDeleted, DateTime.Now);
            RegisterDelete(instance, context);
        }

        /// <summary>
        /// 回復DeletedTime時間
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="dateTime"></param>
        public static void UpdateDeletedTime(this EntityObject instance, DateTime? dateTime)
        {
            // Does nothing for types without a deletion-time column. Passing null clears the mark,
            // so IsDeleted then returns false for the entity.
            var propDeleted = GetDeletedPropertyName(instance.GetType());
            if (propDeleted == null)
            {
                return;
            }

            instance.SetValue(propDeleted, dateTime);
        }

        /// <summary>
        /// 取得物件被刪除註記時間
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static DateTime? GetDeletedTime(this EntityObject instance)
        {
            // Returns null both when the type has no deletion-time column and when the entity is
            // not marked deleted.
            var propDeleted = GetDeletedPropertyName(instance.GetType());
            if (propDeleted == null)
            {
                return null;
            }

            return instance.GetValue(propDeleted) as DateTime?;
        }

        /// <summary>
        /// Only types where a "_Deleted" property was found are cached. A type without one asks
        /// DataDescriptor again on every call.
        /// </summary>
        private static ConcurrentDictionary<Type, string> _deletePropertyNames = new();

        private static string GetDeletedPropertyName(Type type)
        {
            if (_deletePropertyNames.TryGetValue(type, out var val))
            {
                return val;
            }

            // The column is looked up in the schema by the CLR type's short name, and the first
            // schema property whose name ends in "_Deleted" is used.
            var schemaProperties = DataDescriptor.Instance.GetSchemaProperties(type.Name);
            var propName = schemaProperties?.FirstOrDefault(prop => prop.Name.EndsWith("_Deleted"))?.Name;
            if (!string.IsNullOrEmpty(propName))
            {
                _deletePropertyNames.TryAdd(type, propName);
            }

            return propName;
        }


        #endregion

        #region "複製資料處理"

        /// <summary>
        /// 複製 Sources 底下所有以 prefix 定義開頭的屬性，若是資料內容有值時，將把目前的欄位內容覆蓋 ; 若copyAll 為 false 時只有在資料為空時才會複製。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="source"></param>
        /// <param name="prefix"></param>
        /// <param name="copyAll"></param>
        /// <returns></returns>
        public static bool CopyFrom(this EntityObject entity, EntityObject source, string prefix, bool copyAll, params string[] excludedProperties)
        {
            // The runtime types must match exactly, so a derived instance and a base instance are
            // rejected with false and nothing is copied.
            if (entity.GetType() != source.GetType())
            {
                return false;
            }

            // Prefix matching uses the public properties of the runtime type. Excluded names are
            // compared case-insensitively, so "p_memo" excludes "P_Memo".
            var props = entity.GetType().GetProperties().Where(prop => prop.Name.StartsWith(prefix));

            foreach (var property in props)
            {
                if (excludedProperties.Any(excludedProp => excludedProp.Equals(property.Name, StringComparison.InvariantCultureIgnoreCase)))
                {
                    continue;
                }

                // When copyAll is false, a value is copied only into a target property that is
                // currently null. A non-nullable value-type property is never null, so it is
                // copied only when copyAll is true. When copyAll is true, nulls from the source
                // overwrite target values too.
                if (copyAll || entity.GetValue(property.Name) == null)
                {
                    entity.SetValue(property.Name, source.GetValue(property.Name));
                }
            }

            return true;
        }

        /// <summary>
        /// 複製 propertiesToCopy 中屬於該物件類型的屬性，若是資料內容有值時，將把目前的欄位內容覆蓋 ; 若copyAll 為 false 時只有在資料為空時才會複製。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="source"></param>
        /// <param name="copyAll"></param>
        /// <returns></returns>
        public static bool CopyFrom(this EntityObject entity, EntityObject source, bool copyAll, IEnumerable<PropertyInfo> propertiesToCopy)
        {
            // Uses the same type check and copy rule as the prefix overload. Only properties whose
            // DeclaringType is exactly the entity's runtime type are kept, so properties declared
            // on a base class are skipped even when the entity has them.
            var entityType = entity.GetType();
            if (entityType != source.GetType())
            {
                return false;
            }

            var props = propertiesToCopy.Where(p => p.DeclaringType == entityType);

            foreach (var property in props)
            {
                if (copyAll || entity.GetValue(property.Name) == null)
                {
                    entity.SetValue(property.Name, source.GetValue(property.Name));
                }
            }

            return true;
        }

        /// <summary>
        /// 登錄到 USRTRASH 記錄刪除紀錄，以便支援查看已刪除記錄。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="context"></param>
        private static void RegisterDelete(EntityObject entity, WCUSEREntities context)
        {
            // Any exception while building the trash record is caught and ignored, so MarkDeleted
            // never fails because of this step.
            try
            {
                var user = TORLATIX.Core.Core.Application.UserName;
                var workstation = TORLATIX.Core.Core.Application.WorkstationName;
                var entityId = entity.GetId();
                var tableName = GetTableName(entity);
                var tableId = ValvaRiaData.GetTableId(tableName);

                // Looks for an existing trash row for this table id and record id and reuses it,
                // so marking the same entity again updates one row instead of adding another.
                var trash = context.USRTRASH.FirstOrDefault(x => x.T_TableDir_REF == tableId && x.T_Record_REF == entityId);
                if (trash == null)
                {
                    // Only a newly created row gets a new primary key, the record and table
                    // references, and type "TRS". An existing row keeps its own values for these
                    // fields.
                    trash = new USRTRASH()
                    {
                        T_PK = System.Guid.NewGuid(),
                        T_Record_REF = entityId,
                        T_TableDir_REF = tableId,
                        T_Type = "TRS"
                    };

                    context.USRTRASH.AddObject(trash);
                }

                // The undo point keeps only the date part. User and workstation are written only
                // when they are non-empty, so a reused row otherwise keeps its earlier values.
                trash.T_UndoPoint = DateTime.Now.Date;
                if (!string.IsNullOrEmpty(user))
                {
                    trash.T_User = user;
                }

                if (!string.IsNullOrEmpty(workstation))
                {
                    trash.T_Workstation = workstation;
                }

                trash.T_State = "MRK";
                // The format gives a 21-digit number whose last seven digits are the sub-second
                // ticks ("fffffff"). Dividing by 10,000,000 moves those seven digits behind the
                // decimal point, so the integer part is the yyyyMMddHHmmss digits and the fraction
                // is the ticks.
                trash.T_SysData = decimal.Parse(DateTime.Now.ToString("yyyyMMddHHmmssfffffff")) / 10000000;

                // A memo already on a reused row is kept; otherwise the memo is the table name
                // with the entity id in parentheses.
                if (string.IsNullOrWhiteSpace(trash.T_Memo))
                {
                    trash.T_Memo = $"{tableName}({entityId})";
                }

            }
            catch (Exception)
            {
            }

        }

        private static string GetTableName(EntityObject entity)
        {
            // The table name is the CLR type name, so the entity class name must match the name
            // ValvaRiaData.GetTableId expects.
            return entity.GetType().Name;
        }
        #endregion

        /// <summary>
        /// Returns null for a null row. Otherwise each PDIR column is copied into the connection
        /// settings. Authentication goes through CoreLib.ToInt with 0 as its second argument and is
        /// then cast to AuthenticationType. An empty or null stored password becomes "" without
        /// calling DecryptString. A non-empty one is passed to CryptoLib.DecryptString with a null
        /// second argument.
        /// </summary>
        public static TORLATIX.Data.ConnectionInfo ToConnectionInfo(this PROJDIR projDir)
        {
            if (projDir == null)
            {
                return null;
            }

            return new()
            {
                DatabaseTypeText = projDir.PDIR_DatabaseType,
                Authentication = (AuthenticationType)CoreLib.ToInt(projDir.PDIR_Authentication, 0),
                ServerOrPath = projDir.PDIR_ServerOrPath,
                Service = projDir.PDIR_Service,
                DatabaseName = projDir.PDIR_Database,
                UserName = projDir.PDIR_User,
                Password = string.IsNullOrEmpty(projDir.PDIR_Password) ? "" : TORLATIX.Core.Core.CryptoLib.DecryptString(projDir.PDIR_Password, null),
                Encrypted = CoreLib.ToBool(projDir.PDIR_Encrypted),
                Options = projDir.PDIR_DatabaseOption,
            };
        }
    }
}
