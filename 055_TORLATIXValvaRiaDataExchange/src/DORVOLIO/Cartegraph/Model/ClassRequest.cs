/*
 * Wraps Cartegraph class records for transfer. A request body is a dictionary whose single key is
 * the model type name, mapped to the list of records. A response carries the record list plus its
 * _metadata block.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    public class ClassRequestBody<T> : Dictionary<string, List<T>> where T : class, ICartegraphModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClassRequestBody{T}"/> class with a single object
        /// </summary>
        public ClassRequestBody(T classObject)
        {
            // The key is the CLR type name, for example cgTasksClass, so the model class name must
            // match the Cartegraph class name.
            Add(typeof(T).Name, new List<T> { classObject });
        }
        public ClassRequestBody(List<T> classObjects)
        {
            Add(typeof(T).Name, classObjects);
        }


    }
    public class ClassResponse<T> where T : class, ICartegraphModel
    {
        public List<T> Data { get; set; }

        [JsonProperty(PropertyName = "_metadata")]
        public CartegraphMetaData MetaData { get; set; }
    }
}
