/*
 * Declares the project root path and a file-existence check within project subfolders.
 */
using CalveFen.Validation.Models.Geometry;

namespace CalveFen.Validation.Interfaces;

public interface IStorageProvider
{
    string ProjectRootPath { get; }

    bool FileExists(string projectFolder, string subFolder, string file);
}
