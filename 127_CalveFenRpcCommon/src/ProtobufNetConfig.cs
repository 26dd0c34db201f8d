/*
 * Registers types with protobuf-net's default runtime model by code, binding each field number to
 * a named member. The dictionary and generic overloads both lead to the Type overload. That
 * overload skips null input and any type the model already defines.
 */
using ProtoBuf.Meta;

namespace CalveFen.Rpc.Common;

public static class ProtobufNetConfig
{
    public static void ConfigureDataContractTypes(Dictionary<Type, Dictionary<int, string>>? mappings)
    {
        if (mappings == null)
        {
            return;
        }
        foreach (var mapping in mappings)
        {
            ConfigureDataContractType(mapping.Key, mapping.Value);
        }
    }
    public static void ConfigureDataContractType<T>(Dictionary<int, string> mappings) where T : class
    {
        ConfigureDataContractType(typeof(T), mappings);
    }
    public static void ConfigureDataContractType(Type type, Dictionary<int, string>? mappings)
    {
        // A type the model already holds keeps its mapping (a client made again after a dispose registers once more).
        if (type == null || mappings == null || RuntimeTypeModel.Default.IsDefined(type))
        {
            return;
        }
        // Passing false turns off default behaviour, so no members are inferred from attributes
        // and only the mapped members are serialized.
        var metaType = RuntimeTypeModel.Default.Add(type, false);
        // Fields are added in ascending key order, e.g. {2:"B", 1:"A"} adds 1→A, then 2→B.
        foreach (var mapping in mappings.OrderBy(t => t.Key))
        {
            metaType.Add(mapping.Key, mapping.Value);
        }
    }
}
