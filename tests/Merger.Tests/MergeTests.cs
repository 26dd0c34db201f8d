/*
 * Merges SQLite project files built by ProjectFiles through ProjectMerger and checks the resulting
 * database. The tests cover the union of sections by key, the project id and foreign keys,
 * refusals by validators, log capture, merging into a new project and inspection filtering.
 * Configure is the shared setup: it registers the test provider and builds a configuration with a
 * temporary database, the target and a single source. Two MergeProjectsAsync overloads are used.
 * The one without a logger throws ValidationException on refusal. The one with a logger returns
 * null on refusal and applies the source's inspection filtering.
 */
using Valvaria.Merger;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Project;

namespace Merger.Tests;

public class MergeTests
{
    /// <summary>
    /// Without newProject, the merge writes into the existing target and reuses its user database
    /// address. With newProject, it targets a new project, in a folder and database of that name
    /// under the test folder. tmp_project is the address handed to the merger for its temporary
    /// database.
    /// </summary>
    private static (ProjectMerger Merger, MergerConfiguration Configuration) Configure(ProjectFiles files, IValvariaProject target, IValvariaProject source, MergerOptions options, string newProject = null)
    {
        var merger = new ProjectMerger();
        merger.AddProvider(ProjectFiles.Provider());
        var configuration = new MergerConfiguration(
            files.Address("tmp_project"),
            newProject == null
                ? new NewProjectConfiguration("target", files.Folder, target.UserDatabase.Address, MergerTarget.ExistingProject)
                : new NewProjectConfiguration(newProject, Path.Combine(files.Folder, newProject), files.Address(newProject), MergerTarget.NewProject),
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

        // S2 is in both projects and is merged once, as the three keys show.
        Assert.Equal(new[] { "S1", "S2", "S3" }, ProjectFiles.Query<string>(merged, "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
        // The merged project keeps the target's id. Guids are compared in lower case because
        // Guid.ToString gives lower case, while the stored text may differ.
        Assert.Equal(new[] { targetPk.ToString() }, ProjectFiles.Query<string>(merged, "SELECT PRJ_PK FROM PROJECT").Select(p => p.ToLowerInvariant()));
        // Every section, including S3 from the source, points at the target project.
        Assert.All(ProjectFiles.Query<string>(merged, "SELECT OBJ_Project_FK FROM SECTION"), fk => Assert.Equal(targetPk.ToString(), fk.ToLowerInvariant()));
    }

    [Fact]
    public async Task ProjectWithAnotherTemplateIsRefusedWithItsMessage()
    {
        using var files = new ProjectFiles();
        var target = files.Create("target", Guid.NewGuid(), (Guid.NewGuid(), "S1", "SEC"));
        var source = files.Create("source", Guid.NewGuid(), (Guid.NewGuid(), "S2", "SEC"));
        var targetTemplate = Guid.NewGuid();
        var sourceTemplate = Guid.NewGuid();
        // Like the program, the template folder is set; it holds no template, so ids are shown.
        TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = files.Folder;
        ProjectFiles.AddJob(target, "J1", targetTemplate);
        ProjectFiles.AddJob(source, "J2", sourceTemplate);
        var (merger, configuration) = Configure(files, target, source, new MergerOptions { Validators = { new ProjectVersionValidator(), new ProjectTemplateValidator() } });

        // The refusal comes as a ValidationException that names the type of the validator that
        // refused.
        var refused = await Assert.ThrowsAsync<ValidationException>(() => merger.MergeProjectsAsync(configuration, new MergerProgress(), CancellationToken.None));
        Assert.Equal(typeof(ProjectTemplateValidator), refused.ValidatorType);
        // The message names both template ids, the source's and the target's.
        Assert.Contains(sourceTemplate.ToString(), refused.Message);
        Assert.Contains(targetTemplate.ToString(), refused.Message);

        // The program's variant hands the results to the solver manager, which declines to merge.
        Assert.Null(await merger.MergeProjectsAsync(configuration, new MergerProgress(), Logger.Get<MergeTests>(configuration.LogContext), CancellationToken.None));
        // Neither refusal wrote into the target: it still holds only S1.
        Assert.Equal(new[] { "S1" }, ProjectFiles.Query<string>(target, "SELECT OBJ_Key FROM SECTION"));
    }

    [Fact]
    public async Task MergeLogIsCapturedForItsContext()
    {
        using var files = new ProjectFiles();
        var target = files.Create("target", Guid.NewGuid(), (Guid.NewGuid(), "S1", "SEC"));
        var source = files.Create("source", Guid.NewGuid(), (Guid.NewGuid(), "S2", "SEC"));
        var (merger, configuration) = Configure(files, target, source, new MergerOptions());
        var log = new LogSource();
        // Capture starts before the merge and stops after it. Only entries logged under this
        // context are expected, as the last assert checks.
        log.Start(configuration.LogContext);

        await merger.MergeProjectsAsync(configuration, new MergerProgress(), CancellationToken.None);
        log.Stop();

        var entries = log.GetEntriesCapturedSoFar();
        // The merger logs the target's database file name, and a timing line for the whole load,
        // merge and save.
        Assert.Contains(entries, e => e.Tag == "ProjectMerger" && e.Content.Contains("target.db3"));
        Assert.Contains(entries, e => e.Content.StartsWith("Load & Merge & Save took"));
        Assert.All(entries, e => Assert.Same(configuration.LogContext, e.Context));
    }

    [Fact]
    public async Task ProjectsAreMergedIntoANewProjectWithItsOwnId()
    {
        using var files = new ProjectFiles();
        var target = files.Create("target", Guid.NewGuid(), (Guid.NewGuid(), "S1", "SEC"), (Guid.NewGuid(), "S2", "SEC"));
        var source = files.Create("source", Guid.NewGuid(), (Guid.NewGuid(), "S2", "SEC"), (Guid.NewGuid(), "S3", "SEC"));
        var newId = Guid.NewGuid();
        var (merger, configuration) = Configure(files, target, source,
            new MergerOptions { PostMergeActions = { new Valvaria.Merger.ProjectPostMerge.ProjectIdUpdater(newId) } }, "merged");

        var merged = await merger.MergeProjectsAsync(configuration, new MergerProgress(), CancellationToken.None);

        // The merged database is the new project's, not the target's, and the target keeps its two
        // sections untouched.
        Assert.Equal(files.Address("merged"), merged.UserDatabase.Address);
        Assert.Equal(new[] { "S1", "S2", "S3" }, ProjectFiles.Query<string>(merged, "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
        Assert.Equal(new[] { newId.ToString() }, ProjectFiles.Query<string>(merged, "SELECT PRJ_PK FROM PROJECT").Select(p => p.ToLowerInvariant()));
        Assert.All(ProjectFiles.Query<string>(merged, "SELECT OBJ_Project_FK FROM SECTION"), fk => Assert.Equal(newId.ToString(), fk.ToLowerInvariant()));
        Assert.Equal(new[] { "S1", "S2" }, ProjectFiles.Query<string>(target, "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
    }

    [Fact]
    public async Task ProjectWithAnotherCoordinateSystemIsRefused()
    {
        using var files = new ProjectFiles();
        var target = files.Create("target", Guid.NewGuid(), (Guid.NewGuid(), "S1", "SEC"));
        var source = files.Create("source", Guid.NewGuid(), (Guid.NewGuid(), "S2", "SEC"));
        // The two projects get different coordinate-system codes, so the validator refuses the
        // merge.
        ProjectFiles.Execute(target, "UPDATE PROJECT SET PRJ_SystemCoordinate = 'EPSG:31467'");
        ProjectFiles.Execute(source, "UPDATE PROJECT SET PRJ_SystemCoordinate = 'EPSG:25832'");
        var (merger, configuration) = Configure(files, target, source, new MergerOptions { Validators = { new ProjectSystemCoordinateValidator() } });

        var refused = await Assert.ThrowsAsync<ValidationException>(() => merger.MergeProjectsAsync(configuration, new MergerProgress(), CancellationToken.None));

        Assert.Equal(typeof(ProjectSystemCoordinateValidator), refused.ValidatorType);
        // The validation entities carry the two codes as context, the target's first, then the
        // source's.
        Assert.Equal(new object[] { "EPSG:31467", "EPSG:25832" }, refused.ValidationEntities.Select(e => e.Context));
    }

    [Fact]
    public async Task SectionWithoutTypeIsMerged()
    {
        using var files = new ProjectFiles();
        // The target's section has no type, and SectionNodeTypeValidator still lets the merge
        // through.
        var target = files.Create("target", Guid.NewGuid(), (Guid.NewGuid(), "S1", null));
        var source = files.Create("source", Guid.NewGuid(), (Guid.NewGuid(), "S2", "SEC"));
        var (merger, configuration) = Configure(files, target, source, new MergerOptions { Validators = { new SectionNodeTypeValidator() } });

        var merged = await merger.MergeProjectsAsync(configuration, new MergerProgress(), CancellationToken.None);

        Assert.Equal(new[] { "S1", "S2" }, ProjectFiles.Query<string>(merged, "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
    }

    [Fact]
    public async Task MostRecentFilteringMergesOnlyTheLatestInspection()
    {
        using var files = new ProjectFiles();
        // The target has no sections, so every inspection in the result comes from the source.
        var target = files.Create("target", Guid.NewGuid());
        var (s1, s2, latest) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
        var source = files.Create("source", Guid.NewGuid(), (s1, "S1", "SEC"), (s2, "S2", "SEC"));
        const string insert = "INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_StartDate, INS_StartTime) VALUES (@pk, @s, @date, @time)";
        ProjectFiles.Execute(source, insert, new { pk = Guid.NewGuid(), s = s1, date = new DateTime(2024, 1, 10), time = new DateTime(2024, 1, 10, 9, 0, 0) });
        ProjectFiles.Execute(source, insert, new { pk = latest, s = s2, date = new DateTime(2024, 6, 3), time = new DateTime(2024, 6, 3, 10, 0, 0) });
        // With MostRecent set on the source, only the inspection with the later start date (on S2,
        // in June) is expected. The January inspection on S1 is dropped, although it belongs to
        // another section.
        source.InspectionsFiltering.InspectionFiltering = Valvaria.Project.Model.InspectionFiltering.MostRecent;
        var (merger, configuration) = Configure(files, target, source, new MergerOptions());

        // The program's variant applies the projects' inspection filtering.
        var merged = await merger.MergeProjectsAsync(configuration, new MergerProgress(), Logger.Get<MergeTests>(configuration.LogContext), CancellationToken.None);

        Assert.Equal(new[] { latest.ToString() }, ProjectFiles.Query<string>(merged, "SELECT INS_PK FROM SECINSP").Select(p => p.ToLowerInvariant()));
    }
}
