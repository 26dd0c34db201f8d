using System;

namespace ValvaRia.API.Shared
{
	/// <summary>
	/// Provides the mappings or raw values of a strongly typed display column
	/// </summary>
	public abstract class TemplateColumnValueProvider
	{
		public abstract Object GetDisplayValue(Object datasourceRawValue);
		public abstract Object GetRawValue(Object displayValue);


		public static TemplateColumnValueListProvider CreateValueListProvider(Type dataType)
		{
			Type resultType;

			if(dataType == typeof(String))//no generic nullable class constraint for some reason here
			{
				resultType = typeof(TemplateColumnValueListProvider<>).MakeGenericType(dataType);
			}
			else
			{
				var nullableType = typeof(Nullable<>).MakeGenericType(dataType);
				resultType = typeof(TemplateColumnValueListProvider<>).MakeGenericType(nullableType);
			}

			return (TemplateColumnValueListProvider)Activator.CreateInstance(resultType);
		}
	}

	//strongly typed generic abstract value lists
	public abstract class TemplateColumnValueListProvider : TemplateColumnValueProvider
	{
		public abstract void Add(Object keyValue, Object displayValue);
		public abstract void Add(Object keyValue, Object displayValue, Object internalValue);

        /// <summary>
        /// Map lookup display values to raw keyvalues
        /// </summary>
        public Boolean UseKey { get; set; }
        
        /// <summary>
        /// Map lookup display values to raw internal values
        /// </summary>
        public Boolean UseInternal { get; set; }
    }
}
