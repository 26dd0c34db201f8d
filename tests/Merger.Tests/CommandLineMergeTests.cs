/*
 * Runs the command-line merge in-process against two SQLite project files and a NetMQ router
 * socket bound in the test, which receives the progress messages. Run sets the static root and
 * template paths, parses the switches and merges synchronously. It then drains whatever arrived on
 * the socket. The tests check those messages, the target's rows and the backup folder.
 */
using NetMQ;
using NetMQ.Sockets;
using Valvaria.Merger;
using Valvaria.Merger.App.Services;
using Valvaria.Merger.App.Settings;
using Valvaria.Merger.Shared;

// The merger keeps template folders and loggers in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Merger.Tests;

/// <summary>
/// The merge ValvaRia VX starts as a separate process: switches, merge into the target, and the
/// messages VX receives on its router socket.
/// </summary>
public class CommandLineMergeTests
{
    /// <summary>
    /// Returns the text of each received message in arrival order. The differential value is passed
    /// unchanged as the --usedifferentialmerging switch value.
    /// </summary>
    private static List<string> Run(ProjectFiles files, RouterSocket vx, int port, string differential = "0")
    {
        // The program's install folder; translations fall back to their English texts.
        TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = AppContext.BaseDirectory;
        // The installed program's template folder (here without templates, so ids are shown).
        Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(CmdMergerService).Assembly.Location), "App_Data", "Templates"));
        // "--gui 0" keeps the merge headless. The port is the one the test's router socket is
        // bound to, so the merger's messages reach that socket.
        var settings = new CommandLineSettings(new[]
        {
            "--mqport", port.ToString(), "--gui", "0",
            "--target", files.Address("target").DatabasePath, "--source", files.Address("source").DatabasePath,
            "--useaddonlymergingforjobs", "1", "--usedifferentialmerging", differential, "--useaddonlymerging", "0"
        });
        Assert.False(settings.Gui);

        var service = new CmdMergerService(new ProjectMerger(), settings, new VxIntegrationService(new MQInterface(settings)), null);
        // The merge completes before reading starts. The one-second receive timeout below gives
        // any message still in transit time to arrive.
        service.Merge().GetAwaiter().GetResult();

        var messages = new List<string>();
        var message = new NetMQMessage();
        // The loop stops at the first second with no message, so the list ends with the last
        // message sent.
        while (vx.TryReceiveMultipartMessage(TimeSpan.FromSeconds(1), ref message))
        {
            // A router socket puts the sender's identity frame first, so the text is in the last
            // frame.
            messages.Add(message.Last.ConvertToString());
        }
        return messages;
    }

    [Fact]
    public void MergeFromTheCommandLineUpdatesTheTargetAndReportsToVx()
    {
        using var files = new ProjectFiles();
        var target = files.Create("target", Guid.NewGuid(), (Guid.NewGuid(), "S1", "SEC"));
        files.Create("source", Guid.NewGuid(), (Guid.NewGuid(), "S1", "SEC"), (Guid.NewGuid(), "S2", "SEC"));
        using var vx = new RouterSocket();
        var port = vx.BindRandomPort("tcp://localhost");

        var messages = Run(files, vx, port);

        Assert.Equal(ValvaRiaMergerTranslations.MergingStartedText, messages.First());
        Assert.Equal(ValvaRiaMergerTranslations.DoneText, messages.Last());
        Assert.DoesNotContain(messages, m => m.StartsWith(VxIntegrationService.FaultedPrefix));
        // The rows are united by key: S1 exists on both sides and appears once, and S2 comes from
        // the source.
        Assert.Equal(new[] { "S1", "S2" }, ProjectFiles.Query<string>(target, "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
        // The target's databases were backed up before the merge wrote into them.
        var backup = Assert.Single(Directory.GetDirectories(Path.Combine(files.Folder, "target"), "*Backup*", SearchOption.AllDirectories));
        // The backup directory holds one subfolder, which contains a copy of target.db3.
        Assert.Contains("target.db3", Directory.GetFiles(Directory.GetDirectories(backup).Single()).Select(Path.GetFileName));
    }

    [Fact]
    public void ValidationErrorStopsTheMergeAndIsReportedAsFault()
    {
        using var files = new ProjectFiles();
        var target = files.Create("target", Guid.NewGuid(), (Guid.NewGuid(), "S1", "SEC"));
        var source = files.Create("source", Guid.NewGuid(), (Guid.NewGuid(), "S2", "SEC"));
        // The two jobs name different templates, so the merge is refused. The fault text carries
        // the source's template id.
        ProjectFiles.AddJob(target, "J1", Guid.NewGuid());
        var sourceTemplate = Guid.NewGuid();
        ProjectFiles.AddJob(source, "J2", sourceTemplate);
        using var vx = new RouterSocket();
        var port = vx.BindRandomPort("tcp://localhost");

        var messages = Run(files, vx, port);

        var fault = Assert.Single(messages, m => m.StartsWith(VxIntegrationService.FaultedPrefix));
        Assert.Contains(sourceTemplate.ToString(), fault);
        Assert.DoesNotContain(ValvaRiaMergerTranslations.DoneText, messages);
        // The merge was refused before writing: the target still has only its own section.
        Assert.Equal(new[] { "S1" }, ProjectFiles.Query<string>(target, "SELECT OBJ_Key FROM SECTION"));
    }

    [Fact]
    public void DifferentialMergingCompletesTheTargetRowFromTheSource()
    {
        using var files = new ProjectFiles();
        var target = files.Create("target", Guid.NewGuid(), (Guid.NewGuid(), "S1", "SEC"));
        var source = files.Create("source", Guid.NewGuid(), (Guid.NewGuid(), "S1", "SEC"), (Guid.NewGuid(), "S2", "SEC"));
        // The rows are matched by OBJ_Key, since the two S1 rows have different primary keys. The
        // target keeps its material, which the source lacks, takes the source's street, and its
        // length of 12.5 is replaced by 13.25. S2 is added with those columns empty.
        ProjectFiles.Execute(target, "UPDATE SECTION SET OBJ_Material = 'PVC', OBJ_Length = 12.5");
        ProjectFiles.Execute(source, "UPDATE SECTION SET OBJ_Street = 'Main Street', OBJ_Length = 13.25 WHERE OBJ_Key = 'S1'");
        using var vx = new RouterSocket();
        var port = vx.BindRandomPort("tcp://localhost");

        var messages = Run(files, vx, port, differential: "1");

        Assert.Equal(ValvaRiaMergerTranslations.DoneText, messages.Last());
        var rows = ProjectFiles.Query<(string Key, string Material, string Street, decimal? Length)>(target,
            "SELECT OBJ_Key, OBJ_Material, OBJ_Street, OBJ_Length FROM SECTION ORDER BY OBJ_Key");
        Assert.Equal(new[] { ("S1", "PVC", "Main Street", (decimal?)13.25m), ("S2", null, null, null) }, rows);
    }
}
