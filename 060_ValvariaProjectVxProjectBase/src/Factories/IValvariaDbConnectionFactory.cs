/*
 * Creates a DbConnection for an address; both DbContextFactory and RecordCountProvider build on
 * it.
 */
using Valvaria.Project.Connection;
using System.Data.Common;

namespace Valvaria.Project.VxProjectBase.Factories;

public interface IValvariaDbConnectionFactory
{
    DbConnection CreateConnection(IDatabaseAddress databaseAddress);
}
