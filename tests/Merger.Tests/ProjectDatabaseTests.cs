using Valvaria.Project.Database;

namespace Merger.Tests;

public class ProjectDatabaseTests
{
    [Fact]
    public void CreatedProjectOpensWithTheModelOfItsDatabases()
    {
        using var files = new ProjectFiles();
        var prj = Guid.NewGuid();
        files.Create("p1", prj, (Guid.NewGuid(), "S1", "SEC"), (Guid.NewGuid(), "S2", "SEC"));

        var address = files.Address("p1");
        var project = ProjectFiles.Provider().Load(address, address.GetMetaDatabasePath());

        var section = project.UserDatabase.Model[TableNames.SEGMENT];
        Assert.Equal("OBJ_PK", section.PrimaryKey.Columns.Single().Name);
        Assert.Contains(section.ForeignKeys, f => f.PrincipalTable.Name == "PROJECT" && f.Column.Name == "OBJ_Project_FK");
        Assert.True(project.MetaDatabase.Model.HasTable("METAVER"));
        Assert.Equal(new[] { "S1", "S2" }, ProjectFiles.Query<string>(project, "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
    }
}
