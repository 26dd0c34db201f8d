using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    /// <summary>
    /// Result envelope for Cityworks HTTP operations. A null payload alone is ambiguous:
    /// it may mean that the connector failed or that truly nothing matched the request.
    /// </summary>
    public class CityworksOperationResult<T>
    {
        public T Data { get; }
        public CityworksError? Error { get; }
        /// <summary>
        /// Success is defined only by the absence of an error, so a successful result may still
        /// carry null or empty data.
        /// </summary>
        public bool IsSuccess => !Error.HasValue;

        private CityworksOperationResult(T data, CityworksError? error)
        {
            Data = data;
            Error = error;
        }

        public static CityworksOperationResult<T> Success(T data)
            => new CityworksOperationResult<T>(data, null);

        public static CityworksOperationResult<T> Fail(CityworksError error)
            => new CityworksOperationResult<T>(default(T), error);

        /// <summary>
        /// Passes a failure on to a result of another payload type; calling it on a success throws.
        /// </summary>
        public CityworksOperationResult<TOther> PropagateError<TOther>()
        {
            if (!Error.HasValue)
            {
                throw new InvalidOperationException("A successful Cityworks result has no error to propagate.");
            }

            return CityworksOperationResult<TOther>.Fail(Error.Value);
        }
    }

    public static class CityworksOperationResult
    {
        /// <summary>
        /// Gives a new empty list, so callers can tell "nothing matched" from a failure.
        /// </summary>
        public static CityworksOperationResult<List<T>> EmptySuccess<T>()
            => CityworksOperationResult<List<T>>.Success(new List<T>());
    }
}
