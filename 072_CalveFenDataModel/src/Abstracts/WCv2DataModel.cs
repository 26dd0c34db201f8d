/*
 * Keeps every property value in one per-instance dictionary keyed by property name, so derived
 * properties call GetData and SetData instead of using backing fields; GetValue, SetValue and
 * GetValues give the same store by name.
 */
namespace CalveFen.Data.Model.Abstracts
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public abstract class WCv2DataModel
    {
        private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

        public Guid Id 
        {
            get => GetData<Guid>();
            set => SetData(value);
        }

        public void SetValue<T>(string propertyName, T value) => SetData(value, propertyName);

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so SetData(value) inside the Id
        /// setter stores the value under "Id".
        /// </summary>
        protected void SetData<T>(T value, [CallerMemberName] string propertyName = null)
        {
            if (string.IsNullOrEmpty(propertyName)) throw new ArgumentException("Property name cannot be null or empty.", nameof(propertyName));
            _data[propertyName] = value;
        }

        public T GetValue<T>(string propertyName) => GetData<T>(propertyName);

        protected T GetData<T>([CallerMemberName] string propertyName = null)
        {
            if (string.IsNullOrEmpty(propertyName)) throw new ArgumentException("Property name cannot be null or empty.", nameof(propertyName));

            // A missing key, or a stored value of another type, yields default(T), so an unset
            // Guid reads as Guid.Empty and an unset int as 0.
            if (_data.TryGetValue(propertyName, out var value) && value is T result)
                return result;

            return default;
        }

        /// <summary>
        /// Returns a new dictionary, so adding or removing entries in it does not touch the stored
        /// ones.
        /// </summary>
        public Dictionary<string, object> GetValues() => new Dictionary<string, object>(_data);
    }
}
