/*
 * Null-tolerant extension helpers for four jobs: filling in a ColumnReference's schema, finding
 * the first descendant XML element by tag name (optionally also by attribute), copying a
 * collection into a plain or distinct array and then clearing it, and cutting strings at marker
 * texts. Each of the three marker-based substring methods works out an offset and a length and
 * passes them to SubstringAPI, where a negative length means the rest of the string.
 */
using System;
using System.Linq;
using System.Xml;
using MoreLinq;

namespace ValvaRia.API.Shared
{
	/// <summary>
	/// Contains some api extension methods
	/// </summary>
	public static class CommonExtensions
	{
		#region ColumReference and Schema handling


		/// <summary>
		/// The struct arrives by value, so callers must use the returned copy. Schema is looked up
		/// from ObjectName only when Schema is empty and PropertyName is set; otherwise the input
		/// comes back unchanged.
		/// </summary>
		public static ColumnReference UpdateWithSchema(this ColumnReference schemaPropertyInfo)
		{
			if (String.IsNullOrEmpty(schemaPropertyInfo.Schema))
			{
				if (String.IsNullOrEmpty(schemaPropertyInfo.PropertyName) == false)
				{
					schemaPropertyInfo.Schema = SchemaInfos.GetSchemaNameForObject(schemaPropertyInfo.ObjectName);
				}
			}
			return schemaPropertyInfo;
		}

		#endregion

		#region XML
		public static XmlElement GetFirstElementWithTagNameAPI(this XmlElement element, string tagName)
		{
			if (element == null)
				return null;

			var tags = element.GetElementsByTagName(tagName ?? String.Empty);
			// Returns the first matching descendant in document order, or null when there is none;
			// a null tagName is searched as an empty string.
			return tags?.OfType<XmlElement>()?.FirstOrDefault();
		}
		
		public static XmlElement GetFirstElementWithTagNameAPI(this XmlElement element, string tagName, string attributeName, string attributeValue)
		{
			if (element == null)
				return null;

			var tags = element.GetElementsByTagName(tagName ?? String.Empty);
			// The element must have the attribute, and its value must equal attributeValue by
			// plain string equality.
			return tags?.OfType<XmlElement>()?.Where(t => t.HasAttribute(attributeName ?? String.Empty) && t.GetAttribute(attributeName ?? String.Empty) == attributeValue)?.FirstOrDefault();
		}

		#endregion


		public static T[] ToDistinctArrayAndCleanUpCollectionAPI<T>(this System.Collections.Generic.ICollection<T> collection)
		{
			// ToArray builds the array before Clear runs, so the result survives the clearing. A
			// null collection returns null.
			var result = collection?.Distinct().ToArray();
			collection?.Clear();
			return result;
		}
		public static T[] ToDistinctArrayAndCleanUpCollectionAPI<T, TValue>(this System.Collections.Generic.ICollection<T> collection, Func<T, TValue> distinctBy)
		{
			var result = collection?.DistinctAPI<T, TValue>(distinctBy).ToArray();
			collection?.Clear();
			return result;
		}

		/// <summary>
		/// <para>Multitarget variant for extension Method <see cref="System.Linq.Enumerable.DistinctBy"/></para>
		/// </summary>
		public static System.Collections.Generic.IEnumerable<T> DistinctAPI<T, TValue>(this System.Collections.Generic.IEnumerable<T> collection, Func<T, TValue> distinctBy)
		{
			// MoreLinq's DistinctBy keeps the first item seen for each key.
			return collection.DistinctBy<T, TValue>(distinctBy);
		}

		public static T[] ToArrayAndCleanUpCollectionAPI<T>(this System.Collections.Generic.ICollection<T> collection)
		{
			var result = collection?.ToArray();
			collection?.Clear();
			return result;
		}


		#region Substring

		public static String SubstringAPITill(this String input, String endText, Boolean includeEndText = false)
		{
			if (input != null)
			{
				var end = input.IndexOf(endText ?? String.Empty);
				if (end >= 0)
				{
					var length = includeEndText ? endText.Length : 0;
					length += end;
					// Example: "abc;def" with ";" finds index 3 and returns "abc", or "abc;" when
					// includeEndText adds the marker length. A null or empty endText is found at
					// 0, so the result is empty.
					return input.SubstringAPI(0, length);
				}
			}
			return input;
		}
		public static String SubstringAPIFromTo(this String input, String startText, String endText, Boolean includeEndText = false)
		{
			if (input != null)
			{
				var start = input.IndexOf(startText ?? String.Empty);
				// The end marker is searched from the start position, so an earlier occurrence is
				// skipped. "x[ab]y" with "[" and "]" gives "[ab", or "[ab]" when the end marker is
				// included.
				var end = start >= 0 ? input.IndexOf(endText ?? String.Empty, start) : -1;
				if (start >= 0 && end >= 0)
				{
					var length = includeEndText ? endText.Length : 0;
					length += end - start;
					return input.SubstringAPI(start, length);
				}
			}
			return input;
		}
		public static String SubstringAPIFrom(this String input, String startText, Boolean includeStartText = true)
		{
			if (input != null)
			{
				var start = input.IndexOf(startText ?? String.Empty);
				if (start >= 0)
				{
					if (includeStartText == false)
						start += startText.Length;

					// A length of -1 takes the rest of the string. "key=value" with "=" and
					// includeStartText false gives "value".
					return input.SubstringAPI(start, -1);
				}
			}
			return input;
		}


		public static String SubstringAPI(this String input, int offset, int length)
		{
			if (input != null && offset >= 0 && length < 0)
			{
				return input.Substring(offset, input.Length - offset);
			}
			else if (input != null && offset >= 0)
			{
				if (offset == 0 || (length + offset) == input.Length)
					return offset == 0 ? input.Substring(0, length) : input.Substring(offset, input.Length - offset);

				return input.Substring(offset, length);
			}
			return input;
		}

		#endregion
	}
}
