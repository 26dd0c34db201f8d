/*
 * An API exception type. Its New factory logs a caught exception and wraps it under a fixed
 * message; the other constructors can attach a translation key.
 */
using System;

namespace ValvaRia.API.Shared
{
	/// <summary>
	/// Locally thrown exception
	/// </summary>
	public class ValvaRiaAPIException : System.Exception
	{
		public static ValvaRiaAPIException New(System.Exception exception)
		{
			// A null argument throws instead of producing an empty wrapper.
			if (exception == null)
				throw new ArgumentNullException(nameof(exception));

			//Log as Exception
			Logging.APILogProvider.Instance.Exception(nameof(ValvaRiaAPIException), exception, $"{nameof(ValvaRiaAPIException)} is being created for");

			//Create new
			return new ValvaRiaAPIException("An unspecific exception has occured in ValvaRia API. Please see inner exception for details", exception);
		}

		public ValvaRiaAPIException(String message) : base(message)
		{

		}
		public ValvaRiaAPIException(String message, Exception exception) : base(message, exception)
		{

		}


		//Backward comp
		public ValvaRiaAPIException(string message, string translationKey) : this(message)
		{
			TranslationKey = translationKey;
		}
		public ValvaRiaAPIException(string message, string translationKey, System.Exception exception) : this(message, exception)
		{
			TranslationKey = translationKey;
		}
		/// <summary>
		/// Set only by the two constructors that take translationKey; null otherwise.
		/// </summary>
		public string TranslationKey { get; }
	}
}
