/*
 * Provides logging helpers that write info and error messages through one shared NLog logger, and
 * an immutable holder of three values with value-based equality. Each logging method formats its
 * text with one optional argument and logs the raw text when formatting throws.
 */
using App.Resources;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace LicenseClient
{
	internal static class LogHelper
	{
		/// <summary>
		/// One logger, named by a table string, is created when the class is first used and is
		/// shared by every call.
		/// </summary>
		private static NLog.Logger logger = NLog.LogManager.GetLogger(StringTable.GetString1());
		/// <summary>
		/// Записывает информацию
		/// </summary>
		public static void Info(string text, object param = null)
		{
			// With text "Key {0} lost" and param 5 the message is "Key 5 lost"; text holding {1}
			// makes string.Format throw FormatException, and the catch logs the unformatted text
			// instead.
			try
			{
				logger.Info(string.Format(text, param));
			}
			catch
			{
				logger.Info(text);
			}
		}

		/// <summary>
		/// Записывает ошибку
		/// </summary>
		public static void Error(string text, object param = null)
		{
			try
			{
				logger.Error(string.Format(text, param));
			}
			catch
			{
				logger.Error(text);
			}
		}

		/// <summary>
		/// Записывает ошибку
		/// </summary>
		public static void ErrorWithException(string text, Exception e, object param = null)
		{
			try
			{
				// The exception goes to the logger in both paths, so its details are kept even
				// when formatting fails.
				logger.Error(e, string.Format(text, param));
			}
			catch
			{
				logger.Error(e, text);
			}
		}
	}
	/// <summary>
	/// Holds three values fixed at construction; the properties expose them in order as first,
	/// second and third.
	/// </summary>
	internal sealed class Triple<T0, T1, T2>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly T0 first;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly T1 second;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly T2 third;

		public T0 CurrentLicensingSystem => first;

		public T1 VXKeyDisconnected => second;

		public T2 Exception => third;

		[DebuggerHidden]
		public Triple(T0 currentLicensingSystem, T1 vxKeyDisconnected, T2 exception)
		{
			first = currentLicensingSystem;
			second = vxKeyDisconnected;
			third = exception;
		}

		[DebuggerHidden]
		public override bool Equals(object obj)
		{
			Triple<T0, T1, T2> other = obj as Triple<T0, T1, T2>;
			// True for the same instance, or for another Triple with identical type arguments
			// whose three values match under each type's default comparer; null or another type
			// gives false.
			return (object)this == other || (other != null && EqualityComparer<T0>.Default.Equals(first, other.first) && EqualityComparer<T1>.Default.Equals(second, other.second) && EqualityComparer<T2>.Default.Equals(third, other.third));
		}

		[DebuggerHidden]
		public override int GetHashCode()
		{
			// Mixes the three hashes by repeated multiply-and-add with fixed constants, so equal
			// triples hash alike.
			return ((unchecked(1830148547 * -1521134295) + EqualityComparer<T0>.Default.GetHashCode(first)) * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(second)) * -1521134295 + EqualityComparer<T2>.Default.GetHashCode(third);
		}

		[DebuggerHidden]
		public override string ToString()
		{
			// A null value becomes an empty slot through the null-conditional ToString; the layout
			// comes from a table string.
			return string.Format((IFormatProvider)null, StringTable.GetString0(), first?.ToString(), second?.ToString(), third?.ToString());
		}
	}
}

namespace TORLATIX.Net
{
	/// <summary>
	/// Лицензия для solution.
	/// </summary>
	public static class LicenseInfo
	{
		/// <summary>
		/// Проверяет, что лицензия верна.
		/// </summary>
		public static bool IsValid => Net.VXKeyMode == LicMode.Valid;
	}
	/// <summary>
	/// Открытый статический класс для перевода программ.
	/// </summary>
	public static class NetTranslation
	{
		/// <summary>
		/// Перевод значения.
		/// </summary>
		/// <param name="className">Имя класса.</param>
		/// <param name="key">Ключ в ресурсном файле.</param>
		/// <param name="value">Значение по умолчанию.</param>
		/// <param name="param">Параметры в строке форматирования.</param>
		/// <returns>Новое значение.</returns>
		public static string Txt(string className, string key, string value = "", params object[] param) => Net.GetTranslation(className, key, value, param);
	}
}
