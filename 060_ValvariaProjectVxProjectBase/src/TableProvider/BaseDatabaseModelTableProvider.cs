/*
 * Base provider that lists the distinct table names of the EF model behind a database. Subclasses
 * supply the DbContext. The name list is cached per instance under a lock. Any failure while
 * opening the context or reading its model produces an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxProjectBase.TableProvider
{
    internal abstract class BaseDatabaseModelTableProvider : IDatabaseModelTableProvider
    {
        protected readonly IValvariaDbConnectionFactory _connectionFactory;
        protected readonly IDbContextOptionsFactory _dbContextOptionsFactory;
        protected readonly IDbTypeProviderFactory _dbTypeProviderFactory;
        /// <summary>
        /// This field is a per-instance cache that is not keyed by address: once a non-empty list
        /// is stored, every later call returns it, whatever address is passed.
        /// </summary>
        protected IEnumerable<string> _tables;
        /// <summary>
        /// The lock makes concurrent callers share a single lookup rather than each opening a
        /// context.
        /// </summary>
        private readonly object _lock = new();

        protected BaseDatabaseModelTableProvider(IValvariaDbConnectionFactory connectionFactory, IDbContextOptionsFactory dbContextOptionsFactory, IDbTypeProviderFactory dbTypeProviderFactory)
        {
            _connectionFactory = connectionFactory;
            _dbContextOptionsFactory = dbContextOptionsFactory;
            _dbTypeProviderFactory = dbTypeProviderFactory;
        }

        public IEnumerable<string> GetTables(IDatabaseAddress databaseAddress)
        {
            lock (_lock)
            {
                // An empty cached result does not count as a hit, so a call that found no tables,
                // or failed, is retried next time.
                if (_tables is not null && _tables.Count() > 0)
                {
                    return _tables;
                }
                try
                {
                    // The context is disposed at the end of the try block, after ToList has
                    // already materialised the names.
                    using var dbContext = GetDbContext(databaseAddress);

                    _tables = GetTables(dbContext);
                }
                catch
                {
                    // Every exception is swallowed here, so callers cannot tell a failure apart
                    // from a database with no tables.
                    _tables = Enumerable.Empty<string>();
                }
            }
            return _tables;
        }

        private IEnumerable<string> GetTables(DbContext context)
        {
            // Several entity types can map to the same table, and Distinct keeps one name for
            // each. For example, two entity types on table "X" give just "X".
            return context.Model
                ?.GetEntityTypes()
                ?.Select(e => e.GetTableName())
                ?.Distinct()
                ?.ToList()
                ?? Enumerable.Empty<string>();
        }

        protected abstract DbContext GetDbContext(IDatabaseAddress databaseAddress);
    }
}
