/*
 * Exposes the metadata database's tables as Entity Framework Core sets and builds the model with a
 * database type provider passed in at construction. The provider is kept in a field and handed
 * during OnModelCreating first to ConfigureProperties and then to ConfigureMaxStringColumns, so
 * both steps shape the model for the same database type.
 */
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;
using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb {
    public partial class MetaDbContextGenerated : DbContext {
        /// <summary>
        /// Set only by the two-argument constructor; the parameterless one leaves it null, and that
        /// null is what OnModelCreating then passes on.
        /// </summary>
        protected IDbTypeProvider _dbTypeProvider;

        public MetaDbContextGenerated() {
        }

        /// <summary>
        /// Options, including the database provider, must arrive here, because OnConfiguring adds
        /// nothing to them.
        /// </summary>
        public MetaDbContextGenerated(DbContextOptions options, IDbTypeProvider dbTypeProvider) : base(options) {
            _dbTypeProvider = dbTypeProvider;
        }

        /// <summary>
        /// Each set is virtual, so a derived class or test double can replace it.
        /// </summary>
        public virtual DbSet<CONTACT> CONTACT { get; set; }

        public virtual DbSet<COSTPOS> COSTPOS { get; set; }

        public virtual DbSet<DIRECTORY> DIRECTORY { get; set; }

        public virtual DbSet<EQINTX> EQINTX { get; set; }

        public virtual DbSet<EQOPX> EQOPX { get; set; }

        public virtual DbSet<EQSENS> EQSENS { get; set; }

        public virtual DbSet<EQSPSX> EQSPSX { get; set; }

        public virtual DbSet<EQUIPMENT> EQUIPMENT { get; set; }

        public virtual DbSet<INTERFACE> INTERFACE { get; set; }

        public virtual DbSet<METACLASS> METACLASS { get; set; }

        public virtual DbSet<METACOL> METACOL { get; set; }

        public virtual DbSet<METAIDX> METAIDX { get; set; }

        public virtual DbSet<METALOG> METALOG { get; set; }

        public virtual DbSet<METAOBJ> METAOBJ { get; set; }

        public virtual DbSet<METATRASH> METATRASH { get; set; }

        public virtual DbSet<METAVER> METAVER { get; set; }

        public virtual DbSet<METHODGROUP> METHODGROUP { get; set; }

        public virtual DbSet<MGMGX> MGMGX { get; set; }

        public virtual DbSet<MGSMX> MGSMX { get; set; }

        public virtual DbSet<OPERATOR> OPERATOR { get; set; }

        public virtual DbSet<PACKER> PACKER { get; set; }

        public virtual DbSet<PARTHIST> PARTHIST { get; set; }

        public virtual DbSet<PARTICIPANT> PARTICIPANT { get; set; }

        public virtual DbSet<PITSTD> PITSTD { get; set; }

        public virtual DbSet<PROPERTY> PROPERTY { get; set; }

        public virtual DbSet<PROPX> PROPX { get; set; }

        public virtual DbSet<REATX> REATX { get; set; }

        public virtual DbSet<REHABATTR> REHABATTR { get; set; }

        public virtual DbSet<REHABILITATION> REHABILITATION { get; set; }

        public virtual DbSet<SINGLEMETHOD> SINGLEMETHOD { get; set; }

        public virtual DbSet<SMCPX> SMCPX { get; set; }

        public virtual DbSet<SMDGX> SMDGX { get; set; }

        public virtual DbSet<TAX> TAX { get; set; }

        public virtual DbSet<TOFP> TOFP { get; set; }

        public virtual DbSet<WGEQX> WGEQX { get; set; }

        public virtual DbSet<WGOPX> WGOPX { get; set; }

        public virtual DbSet<WGWPX> WGWPX { get; set; }

        public virtual DbSet<WORKGROUP> WORKGROUP { get; set; }

        public virtual DbSet<WORKPROC> WORKPROC { get; set; }

        /// <summary>
        /// Left empty so that configuration comes only from the options given to the constructor.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder) {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder) {
            // By default EF Core caches the built model per context type, so the provider of the
            // first instance to build it shapes the model that later instances reuse.
            ConfigureProperties(modelBuilder, this._dbTypeProvider);
            // Runs after ConfigureProperties, so where both set the same column facet, this later
            // call's setting is the one EF Core keeps.
            Helpers.ModelBuilderExtesion.ConfigureMaxStringColumns(modelBuilder, this._dbTypeProvider);
        }

    }
}
