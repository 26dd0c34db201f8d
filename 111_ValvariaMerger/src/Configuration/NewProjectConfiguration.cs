/*
 * Immutable settings for the project a merge produces: name, path, user database address and
 * target kind, all set at construction. SavePath is true unless false is passed.
 */
using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.Configuration;

public class NewProjectConfiguration
{
    public NewProjectConfiguration(string name, string path, IDatabaseAddress userDbAddress, MergerTarget target, bool savePath = true)
    {
        this.Name = name;
        this.Path = path;
        this.UserDbAddress = userDbAddress;
        this.Target = target;
        this.SavePath = savePath;
    }

    public string Name { get; }
    public string Path { get; }
    public IDatabaseAddress UserDbAddress { get; }
    public MergerTarget Target { get; }
    public bool SavePath { get; }
}
