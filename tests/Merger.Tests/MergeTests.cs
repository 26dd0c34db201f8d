using Valvaria.Merger;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Project;

namespace Merger.Tests;

public class MergeTests
{
    private static (ProjectMerger Merger, MergerConfiguration Configuration) Configure(ProjectFiles files, IValvariaProject target, IValvariaProject source, MergerOptions options)
    {
        var merger = new ProjectMerger();
        merger.AddProvider(ProjectFiles.Provider());
        var configuration = new MergerConfiguration(
            files.Address("tmp_project"),
            new NewProjectConfiguration("target", files.Folder, target.UserDatabase.Address, MergerTarget.ExistingProject),
            options,
            target,
            new[] { source },
            new LogContext("Merge"));
        return (merger, configuration);
    }

    [Fact]
    public async Task SourceSectionsAreMergedIntoTheTarget()
    {
        using var files = new ProjectFiles();
        var targetPk = Guid.NewGuid();
        var target = files.Create("target", targetPk, (Guid.NewGuid(), "S1", "SEC"), (Guid.NewGuid(), "S2", "SEC"));
        var source = files.Create("source", Guid.NewGuid(), (Guid.NewGuid(), "S2", "SEC"), (Guid.NewGuid(), "S3", "SEC"));
        var (merger, configuration) = Configure(files, target, source, new MergerOptions { Validators = { new ProjectVersionValidator(), new SectionNodeKeyValidator() } });

        var merged = await merger.MergeProjectsAsync(configuration, new MergerProgress(), CancellationToken.None);
        merger.RemoveTemporaryDatabase(configuration);

        Assert.Equal(new[] { "S1", "S2", "S3" }, ProjectFiles.Query<string>(merged, "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
        Assert.Equal(new[] { targetPk.ToString() }, ProjectFiles.Query<string>(merged, "SELECT PRJ_PK FROM PROJECT").Select(p => p.ToLowerInvariant()));
        Assert.All(ProjectFiles.Query<string>(merged, "SELECT OBJ_Project_FK FROM SECTION"), fk => Assert.Equal(targetPk.ToString(), fk.ToLowerInvariant()));
    }
}
