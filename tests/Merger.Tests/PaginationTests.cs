using Valvaria.Merger.App.Features.Common;

namespace Merger.Tests;

/// <summary>
/// Paging of the inspection lists the merger shows, where the item count fills whole pages.
/// </summary>
public class PaginationTests
{
    [Fact]
    public async Task NextAndLastStopAtTheLastFullPage()
    {
        var items = Enumerable.Range(1, 100).ToList();
        var pagination = new PaginationViewModel<int>(() => Task.FromResult(items));
        await pagination.LoadDataAsync();

        pagination.LastCommand.Execute(null);
        Assert.Equal(items.Skip(50), pagination.GridItems);

        pagination.FirstCommand.Execute(null);
        pagination.NextCommand.Execute(null);
        pagination.NextCommand.Execute(null);
        Assert.Equal(items.Skip(50), pagination.GridItems);
        Assert.False(pagination.NextEnabled);
    }
}
