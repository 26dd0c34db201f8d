/*
 * Checks that a project built by ProjectFiles opens with user and meta database models that match
 * its schema, and that its rows read back the same through raw SQL and through the EF
 * UserDbContext. The context is built from the platform's connection, options and type provider
 * factories. A second test checks that disposing a used context twice does not throw.
 */
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.Database;
using Valvaria.Project.EntityFrameworkModel.UserDb;
using Valvaria.Project.VxSqLite;

namespace Merger.Tests;

public class ProjectDatabaseTests
{
    [Fact]
    public void CreatedProjectOpensWithTheModelOfItsDatabases()
    {
        using var files = new ProjectFiles();
        var prj = Guid.NewGuid();
        // Both sections point to prj through OBJ_Project_FK, and their keys S1 and S2 sort in the
        // order the later assertions expect.
        files.Create("p1", prj, (Guid.NewGuid(), "S1", "SEC"), (Guid.NewGuid(), "S2", "SEC"));

        var address = files.Address("p1");
        // Load takes the user database address together with the meta database path derived from
        // that address.
        var project = ProjectFiles.Provider().Load(address, address.GetMetaDatabasePath());

        // The model entry found through TableNames.SEGMENT must have the columns that
        // ProjectFiles.Create writes into SECTION: a single OBJ_PK primary key and an
        // OBJ_Project_FK foreign key to PROJECT.
        var section = project.UserDatabase.Model[TableNames.SEGMENT];
        Assert.Equal("OBJ_PK", section.PrimaryKey.Columns.Single().Name);
        Assert.Contains(section.ForeignKeys, f => f.PrincipalTable.Name == "PROJECT" && f.Column.Name == "OBJ_Project_FK");
        Assert.True(project.MetaDatabase.Model.HasTable("METAVER"));
        Assert.Equal(new[] { "S1", "S2" }, ProjectFiles.Query<string>(project, "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));

        // The same rows through the EF model, with the platform's connection and options.
        var platform = new VxSqliteProjectProvider();
        using var connection = platform.DbConnectionFactory.CreateConnection(address);
        using var context = new UserDbContext(platform.DbContextOptionsFactory.CreateUserDbOptions(connection), platform.DbTypeProviderFactory.CreateTypeProvider());
        // Include loads the related PROJECT row in the same query, so its PRJ_PK can be compared
        // with prj below.
        var sections = context.SECTION.Include(s => s.OBJ_Project_FKNavigation).OrderBy(s => s.OBJ_Key).ToList();
        Assert.Equal(new[] { "S1", "S2" }, sections.Select(s => s.OBJ_Key));
        Assert.All(sections, s => Assert.Equal(prj, s.OBJ_Project_FKNavigation.PRJ_PK));
    }

    [Fact]
    public void AUserContextMayBeDisposedTwice()
    {
        using var files = new ProjectFiles();
        files.Create("p1", Guid.NewGuid(), (Guid.NewGuid(), "S1", "SEC"));
        var platform = new VxSqliteProjectProvider();
        using var connection = platform.DbConnectionFactory.CreateConnection(files.Address("p1"));
        var context = new UserDbContext(platform.DbContextOptionsFactory.CreateUserDbOptions(connection), platform.DbTypeProviderFactory.CreateTypeProvider());
        // Count runs a real query, so both disposals act on a context that has already done work.
        Assert.Equal(1, context.SECTION.Count());

        // as a using block and then its owner do
        context.Dispose();
        context.Dispose();
    }
}
