/*
 * Turns ScanEx text fields into typed values. Null or empty gives default(T), and a 'key=value'
 * field keeps the segment after the first '='. Float, double and decimal get ',' replaced by '.',
 * and conversion is culture-invariant.
 */
using TORLATIX.Core;
using System;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.ScanEx
{
	public static class StringArrayExtensions
	{
		public static T GetValue<T>(this string[] stringArray, int index)
		{
			return stringArray[index].ParseConfigLine<T>();
		}

		public static T ParseConfigLine<T>(this string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return default(T);
			}

			if (value.Contains("="))
			{
				value = value.Split('=')[1];
			}

			if (typeof(T).In(typeof(float), typeof(double), typeof(decimal)))
			{
				value = value.Replace(',', '.');
			}

			return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
		}
	}
}
