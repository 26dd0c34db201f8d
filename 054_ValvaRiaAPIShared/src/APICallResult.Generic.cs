using System;

namespace ValvaRia.API.Shared
{
	/// <summary>
	/// Specialized generic api call result with a strongly typed result member
	/// </summary>
	public sealed class APICallResult<T> : APICallResult
	{
		/// <summary>
		/// Creates a new instance
		/// </summary>
		public APICallResult(bool success) : base(success)
		{
		}

		/// <summary>
		/// Creates a new instance
		/// </summary>
		public APICallResult(bool success, Exception exception) : base(success, exception)
		{
		}

		/// <summary>
		/// Creates a new instance
		/// </summary>
		public APICallResult(bool success, String message) : base(success, message)
		{
		}

		/// <summary>
		/// Creates a new instance
		/// </summary>
		public APICallResult(bool success, Exception exception, String message) : base(success, exception, message)
		{
		}

		/// <summary>
		/// Creates a new instance
		/// </summary>
		public APICallResult(bool success, T result) : base(success)
		{
			this.SetResult(result);
		}

		/// <summary>
		/// Creates a new instance
		/// </summary>
		public APICallResult(bool success, Exception exception, T result) : base(success, exception)
		{
			SetResult(result);
		}

		/// <summary>
		/// Creates a new instance
		/// </summary>
		public APICallResult(bool success, String message, T result) : base(success, message)
		{
			SetResult(result);
		}

		/// <summary>
		/// Setter for the result value
		/// </summary>
		public void SetResult(T item)
		{
			this.Result = (Object)item;
		}

		/// <summary>
		/// Getter for the result value
		/// </summary>
		public T GetResult()
		{
			return this.Result is T item ? item : default(T);
		}

		/// <summary>
		/// Provides access to result and message values in a single call
		/// </summary>
		public Boolean IsSuccess(out T result, out String message)
		{
			message = this.Message;
			result = GetResult();
			return this.Success;
		}

		/// <summary>
		/// Provides access to result and message values in a single call
		/// </summary>
		public Boolean IsSuccess(out T result)
		{
			result = GetResult();
			return this.Success;
		}
	}
}
