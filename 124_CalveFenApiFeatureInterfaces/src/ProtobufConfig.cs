using System.Reflection;

namespace CalveFen.Api.FeatureInterfaces;

/// <summary>
/// Provides configuration for protobuf serialization settings.
/// </summary>
public static class ProtobufConfig
{
    /// <summary>
    /// Gets a mapping of protobuf order numbers to their corresponding property names
    /// for all classes marked with the <see cref="ApiDataContractAttribute"/> attribute.
    /// </summary>
    /// <returns>A dictionary where the outer key is the TYPE of each data contract, the outer value is an inner dictionary mapping order numbers to property names</returns>
    public static Dictionary<Type, Dictionary<Int32, String>> GetDataContractTypePropertyMappings()
    {
        // Keyed by contract type. Each inner map goes from ApiDataMember order to property name.
        var classMappings = new Dictionary<Type, Dictionary<Int32, String>>();

        // Find all types marked with the ApiDataContractAttribute
        var dataContractTypes = typeof(ProtobufConfig).Assembly
            .GetTypes()
            .Where(t => t.GetCustomAttributes<ApiDataContractAttribute>().Any())
            .ToArray();

        // Only types in this assembly are scanned, so contracts declared in other assemblies get
        // no mapping.
        foreach (var type in dataContractTypes)
        {
            // GetProperties() returns public properties only, so a non-public member with
            // ApiDataMember is left out of the mapping.
            var properties = type.GetProperties()
                .Where(t => t.GetCustomAttributes<ApiDataMemberAttribute>().Any())
                .ToArray();

            // Build a dictionary mapping property order to property name
            var propertyMappings = new Dictionary<Int32, String>();

            foreach (var property in properties)
            {
                // The attribute does not allow multiple uses, so First() takes the property's only
                // order number.
                var attribute = property.GetCustomAttributes<ApiDataMemberAttribute>().First();
                // If two properties share an order number, the later one silently overwrites the
                // earlier; nothing reports the clash.
                propertyMappings[attribute.Order] = property.Name;
            }

            // A contract with no ApiDataMember properties still gets an entry, holding an empty
            // map.
            classMappings[type] = propertyMappings;
        }
        return classMappings;
    }
}
