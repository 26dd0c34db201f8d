using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.Core.LOGIC {
	/// <summary>
	///  Day-Caching for Step-3 Transform (VxTransform.ProcessUpdateCacheRecord), ClearTransformCache with ClearCache()
	/// </summary>
	public class ValidityCache<K,T> {

		/// <summary>
		/// Lifetime in milliseconds; the default is 2000 when the parameterless constructor is
		/// used.
		/// </summary>
		int _validity = 2000;
		Dictionary<K, ValidityCacheItem<T>> _cache;

		public ValidityCache(int validity) : this() {
			_validity = validity;
		} 

		public ValidityCache() {
			_cache = new Dictionary<K, ValidityCacheItem<T>>();
		}

		/// <summary>
		/// Entries are not checked for age here, so an old item is returned until ClearCache
		/// removes it.
		/// </summary>
		public bool TryGetValue(K key, out T value) {
			value = default(T);
			ValidityCacheItem<T> item;
			bool ret = _cache.TryGetValue(key, out item);
			if (ret) value = item.Item;
			return ret;
		}

		/// <summary>
		/// Dictionary.Add throws ArgumentException on a duplicate key; use ContainsKey or
		/// TryGetValue first. The stored time is taken at this call.
		/// </summary>
		public void Add(K key, T item) {
			_cache.Add(key, new ValidityCacheItem<T>(item));
		}

		public bool ContainsKey(K key) {
			return _cache.ContainsKey(key);
		}

		//**************  clear cache : all items that are cached more than x-ms (per default, if this function is not used, the cache never clears!) 
		//prefered: because it does not cache between data refresh intervals, hence keeping index references alive
		public void ClearCache() {
			// Example: with a validity of 2000 and a current time of 12:00:10.000, every item
			// cached before 12:00:08.000 is removed.
			DateTime threshold = DateTime.Now.AddMilliseconds(-_validity);
			// ToList copies the matches first, because removing from a Dictionary while
			// enumerating it throws.
			foreach (var item in _cache.Where(o => o.Value.CachedTime < threshold).ToList()) {
				_cache.Remove(item.Key);
			}
		}

		public List<K> Keys {
			// Returns a copy, so callers may change the cache while walking the keys.
			get { return _cache.Keys.ToList(); }
		}
	}

	/// <summary>
	/// Stores a value with the local time it was added, for ClearCache to compare.
	/// </summary>
	public class ValidityCacheItem<T> {
		public ValidityCacheItem (T item) {
			Item = item;
			CachedTime = DateTime.Now;
		}
		public T Item { get; set;	}	
		public DateTime CachedTime { get; set; }
	}
}
