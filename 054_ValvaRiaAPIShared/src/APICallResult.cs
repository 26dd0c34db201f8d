using System;

namespace ValvaRia.API.Shared
{
	/// <summary>
	/// The abstract generic base implementation of an API call result structure
	/// </summary>
	public abstract class APICallResult
	{
		/// <summary>
		/// Creates a new instance
		/// </summary>
		public APICallResult(bool success)
		{
			this.Success = success;
		}

		/// <summary>
		/// Creates a new instance
		/// </summary>
		public APICallResult(bool success, Exception exception) : this(success)
		{
			this.Exception = exception;
		}

		/// <summary>
		/// Creates a new instance
		/// </summary>
		public APICallResult(bool success, String message) : this(success)
		{
			this.Message = message;
		}

		/// <summary>
		/// Creates a new instance
		/// </summary>
		public APICallResult(bool success, Exception exception, String message) : this(success, exception)
		{
			this.Message = message;
		}

		internal Boolean Success { get; set; }
		internal Object Result { get; set; }
		internal String Message { get; set; }
		public Exception Exception { get; internal set; }
	}
}
