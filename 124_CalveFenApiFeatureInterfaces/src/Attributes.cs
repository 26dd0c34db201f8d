using System;

namespace CalveFen.Api.FeatureInterfaces;

/// <summary>
/// Marks a class as an API data contract for serialization purposes.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ApiDataContractAttribute : Attribute
{
}

/// <summary>
/// Marks a property as an API data member with the given serialization order.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class ApiDataMemberAttribute(Int32 order) : Attribute
{
    /// <summary>
    /// This value is the key under which ProtobufConfig records the property, so it must be unique
    /// within one contract class.
    /// </summary>
    public Int32 Order { get; } = order;
}
