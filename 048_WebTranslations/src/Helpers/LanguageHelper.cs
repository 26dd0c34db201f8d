/*
 * Hands out a language id per CultureInfo: a Guid.NewGuid value made on first request and cached
 * in a static dictionary, so it stays fixed only for the life of the process.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Web.Translations.Helpers
{
	public class LanguageHelper
	{
		private static readonly ConcurrentDictionary<CultureInfo, Guid> _languageToGuid = new ConcurrentDictionary<CultureInfo, Guid>();
		public static Guid CurrentLangId => GetGuidForLanguage(Thread.CurrentThread.CurrentCulture);

		public static Guid GetGuidForLanguage(CultureInfo lang)
		{
			if (_languageToGuid.TryGetValue(lang, out var guid))
			{
				return guid;
			}
			guid = Guid.NewGuid();
			// If another thread added the culture first, TryAdd fails and that thread's stored
			// Guid is read back and returned instead.
			if (_languageToGuid.TryAdd(lang, guid))
			{
				return guid;
			}
			if (_languageToGuid.TryGetValue(lang, out guid))
			{
				return guid;
			}
			throw new Exception("Can't get Guid for language");
		}
	}
}
