using System;
using System.Collections;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    /// <summary>
    /// Ensure method calls for verifying arguments for valid values
    /// </summary>
    public static class Ensure
    {
        /// <summary>
        /// Checks if given value is null.
        /// Throws InvalidOperationException if object is null.
        /// </summary>
        /// <param name="object">Value to check null</param>
        /// <param name="message">Exception message</param>
        public static void Required(object @object, string message)
        {
            Required(@object != null, message);
        }


        /// <summary>
        /// Checks if given value is null.
        /// Throws given typed exception if object is null.
        /// </summary>
        /// <typeparam name="TException">Typed exception to be thrown</typeparam>
        /// <param name="object">Value to check null</param>
        /// <param name="message">Exception message</param>
        public static void Required<TException>(object @object, string message)
            where TException : Exception
        {
            Required<TException>(@object != null, message);
        }


        /// <summary>
        /// Checks if given condition is true.
        /// Throws InvalidOperationException if condition is false.
        /// </summary>
        /// <param name="condition">Boolean condition</param>
        /// <param name="message">Exception message</param>
        /// <param name="actionBeforeException">Action to be executed before the exception will be thrown</param>
        public static void Required(bool condition, string message, Action actionBeforeException = null)
        {
            Required<InvalidOperationException>(condition, message, actionBeforeException);
        }


        /// <summary>
        /// Checks if given condition is true.
        /// Throws given typed exception if condition is false.
        /// </summary>
        /// <typeparam name="TException">Typed exception to be thrown</typeparam>
        /// <param name="condition">Boolean condition</param>
        /// <param name="message">Exception message</param>
        /// <param name="actionBeforeException">Action to be executed before the exception will be thrown</param>
        public static void Required<TException>(bool condition, string message, Action actionBeforeException = null)
            where TException : Exception
        {
            // The action runs only when the check fails, and always before the exception is
            // created.
            if (condition)
                return;

            if (actionBeforeException != null)
                actionBeforeException();

            ThrowException<TException>(message);
        }

        /// <summary>
        /// Checks if given object is not null.
        /// Throws InvalidOperationException if object is null.
        /// </summary>
        /// <param name="checkString">Object to check</param>
        /// <param name="message">Exception message</param>
        public static void StringIsNotNullOrEmpty(string checkString, string message)
        {
            StringIsNotNullOrEmpty<InvalidOperationException>(checkString, message);
        }

        /// <summary>
        /// Checks if given object is not null.
        /// Throws given typed exception if object is null
        /// </summary>
        /// <typeparam name="TException">Typed exception to be thrown</typeparam>
        /// <param name="checkString">Object to check</param>
        /// <param name="message">Exception message</param>
        public static void StringIsNotNullOrEmpty<TException>(string checkString, string message)
            where TException : Exception
        {
            if (!string.IsNullOrEmpty(checkString))
                return;

            ThrowException<TException>(message);
        }

        /// <summary>
        /// Checks if given array is not null and contains any elements.
        /// Throws InvalidOperationException in the other cases,
        /// thus collection is empty of null.
        /// </summary>
        /// <param name="array">Array to check</param>
        /// <param name="message">Exception message</param>
        public static void CollectionMustHaveItems(Array array, string message)
        {
            CollectionMustHaveItems<InvalidOperationException>(array, message);
        }

        /// <summary>
        /// Checks if given array is not null and contains any elements.
        /// Throws given typed exception in the other cases,
        /// thus collection is empty of null.
        /// </summary>
        /// <typeparam name="TException">Typed exception to be thrown</typeparam>
        /// <param name="array">Array to check</param>
        /// <param name="message">Exception message</param>
        public static void CollectionMustHaveItems<TException>(Array array, string message)
            where TException : Exception
        {
            if(array == null || array.Length == 0)
                ThrowException<TException>(message);
        }

        /// <summary>
        /// Checks if given collection is not null and contains any elements.
        /// Throws InvalidOperationException in the other cases,
        /// thus collection is empty of null.
        /// </summary>
        /// <param name="collection">Collection to check</param>
        /// <param name="message">Exception message</param>
        public static void CollectionMustHaveItems(IEnumerable collection, string message)
        {
            CollectionMustHaveItems<InvalidOperationException>(collection, message);
        }

        /// <summary>
        /// Checks if given collection is not null and contains any elements.
        /// Throws given typed exception in the other cases,
        /// thus collection is empty of null.
        /// </summary>
        /// <typeparam name="TException">Typed exception to be thrown</typeparam>
        /// <param name="collection">Collection to check</param>
        /// <param name="message">Exception message</param>
        public static void CollectionMustHaveItems<TException>(IEnumerable collection, string message)
            where TException : Exception
        {
            // Only the first element is fetched, so lazy sequences are not fully run; the
            // enumerator is not disposed.
            if (collection == null || !collection.GetEnumerator().MoveNext())
                ThrowException<TException>(message);
        }

        /// <summary>
        /// Checks if given collection is not null and contains any elements.
        /// Throws InvalidOperationException in the other cases,
        /// thus collection is empty of null.
        /// </summary>
        /// <param name="collection">Collection to check</param>
        /// <param name="message">Exception message</param>
        public static void CollectionMustHaveItems(ICollection collection, string message)
        {
            CollectionMustHaveItems<InvalidOperationException>(collection, message);
        }

        /// <summary>
        /// Checks if given collection is not null and contains any elements.
        /// Throws given typed exception in the other cases,
        /// thus collection is empty of null.
        /// </summary>
        /// <typeparam name="TException">Typed exception to be thrown</typeparam>
        /// <param name="collection">Collection to check</param>
        /// <param name="message">Exception message</param>
        public static void CollectionMustHaveItems<TException>(ICollection collection, string message)
            where TException : Exception
        {
            if (collection == null || collection.Count == 0)
                ThrowException<TException>(message);
        }

        /// <summary>
        /// Checks if given stream is not empty.
        /// Throws InvalidOperationException if stream is null or empty.
        /// </summary>
        /// <param name="stream">Stream to check</param>
        /// <param name="message">Exception message</param>
        public static void StreamIsNotEmpty(StreamReader stream, string message)
        {
            StreamIsNotEmpty<InvalidOperationException>(stream, message);
        }


        /// <summary>
        /// Checks if given stream is not empty.
        /// Throws given typed exception if stream is null or empty.
        /// </summary>
        /// <typeparam name="TException">Typed exception to be thrown</typeparam>
        /// <param name="stream">Stream to check</param>
        /// <param name="message">Exception message</param>
        public static void StreamIsNotEmpty<TException>(StreamReader stream, string message)
            where TException : Exception
        {
            // Looks at the first character without consuming it, so the caller's reader is not
            // advanced; a blank first line counts as empty, and a null stream throws.
            var next = stream.Peek();
            if (next >= 0 && next != '\r' && next != '\n')
                return;

            ThrowException<TException>(message);
        }


        /// <summary>
        /// Creates and throws a typed exception with a given message.
        /// </summary>
        /// <typeparam name="TException">Typed exception to be created and thrown</typeparam>
        /// <param name="message">The message to be passed to the exception</param>
        private static void ThrowException<TException>(string message)
            where TException : Exception
        {
            // TException needs a public constructor taking one string; if the created object is
            // not a TException, nothing is thrown and the check passes.
            var exception = Activator.CreateInstance(typeof(TException), message) as TException;
            if (exception != null)
                throw exception;
        }
    }
}
