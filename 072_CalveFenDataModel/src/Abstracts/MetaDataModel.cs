/*
 * Base for metadata records kept in the inherited property dictionary, holding an owning object
 * id, an integer type, an index and a string payload.
 */
namespace CalveFen.Data.Model.Abstracts
{
    using System;

    public abstract class MetaDataModel : WCv2DataModel
    {
        public Guid ObjectId 
        {
            get => GetData<Guid>();
            set => SetData(value);
        }

        /// <summary>
        /// Each subclass returns the model type that this metadata belongs to.
        /// </summary>
        public abstract Type ModelTypeAttachedTo { get; }

        public int Type
        {
            get => GetData<int>();
            set => SetData(value);
        }

        public int Index
        {
            get => GetData<int>();
            set => SetData(value);
        }

        public string Data 
        { 
            get => GetData<string>();
            set => SetData(value);
        }
    }
}
