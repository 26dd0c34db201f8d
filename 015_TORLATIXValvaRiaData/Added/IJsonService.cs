namespace CalveFen.Business.Interfaces
{
    /// <summary>Turns objects into JSON text and back: what the data layers' JsonService classes offer to the objects they serve.</summary>
    public interface IJsonService
    {
        string Serialize(object obj);

        T Deserialize<T>(string json);
    }
}
