/*
 * Defines an Entity Framework Core context over the user database. It exposes one DbSet per entity
 * type and builds the model from an IDbTypeProvider supplied at construction. Options and the
 * provider arrive through the two-argument constructor, and OnModelCreating later reads the stored
 * provider. EF Core runs OnModelCreating when the model is first needed, not during construction,
 * so the provider field must already be set by then.
 */
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel.UserDb.Entities;
using Valvaria.Project.EntityFrameworkModel.Helpers;

namespace Valvaria.Project.EntityFrameworkModel.UserDb
{

    public partial class UserDbContextGenerated : DbContext
    {
        /// <summary>
        /// Holds the type provider that OnModelCreating passes to both configuration steps. It is
        /// protected, so derived contexts can read it or assign it.
        /// </summary>
        protected IDbTypeProvider _dbTypeProvider;

        /// <summary>
        /// Passes no options to the base context and leaves _dbTypeProvider null. Model building
        /// then hands that null to ConfigureProperties and ConfigureMaxStringColumns.
        /// </summary>
        public UserDbContextGenerated(){}

        /// <summary>
        /// The options go to the DbContext base class, which uses them to pick the database
        /// provider and connection. The type provider is kept for model building.
        /// </summary>
        public UserDbContextGenerated(DbContextOptions options, IDbTypeProvider dbTypeProvider) : base(options)
        {
            _dbTypeProvider = dbTypeProvider;
        }

        /// <summary>
        /// EF Core finds entity types through these DbSet properties and maps each one into the
        /// model. They are virtual, so a derived class can override them, for example to substitute
        /// sets in tests.
        /// </summary>
        public virtual DbSet<DOCU> DOCU { get; set; }
        public virtual DbSet<DOCUX> DOCUX { get; set; }
        public virtual DbSet<GEOAREA> GEOAREA { get; set; }
        public virtual DbSet<GEOAREAASSET> GEOAREAASSET { get; set; }
        public virtual DbSet<GEOOBJ> GEOOBJ { get; set; }
        public virtual DbSet<GEOOBJX> GEOOBJX { get; set; }
        public virtual DbSet<JOB> JOB { get; set; }
        public virtual DbSet<JOBGPX> JOBGPX { get; set; }
        public virtual DbSet<JOBHIST> JOBHIST { get; set; }
        public virtual DbSet<JOBINVCOST> JOBINVCOST { get; set; }
        public virtual DbSet<JOBINVOICE> JOBINVOICE { get; set; }
        public virtual DbSet<JOBINVPOS> JOBINVPOS { get; set; }
        public virtual DbSet<JOBOBJX> JOBOBJX { get; set; }
        public virtual DbSet<JOBPOS> JOBPOS { get; set; }
        public virtual DbSet<JOBPOSATTR> JOBPOSATTR { get; set; }
        public virtual DbSet<JOBPOSCOST> JOBPOSCOST { get; set; }
        public virtual DbSet<JOBPOSEXT> JOBPOSEXT { get; set; }
        public virtual DbSet<JOBPOSMM> JOBPOSMM { get; set; }
        public virtual DbSet<JOBPOSSTAT> JOBPOSSTAT { get; set; }
        public virtual DbSet<JOBPROX> JOBPROX { get; set; }
        public virtual DbSet<JOBPX> JOBPX { get; set; }
        public virtual DbSet<JOBREPCOST> JOBREPCOST { get; set; }
        public virtual DbSet<JOBREPORT> JOBREPORT { get; set; }
        public virtual DbSet<JOBREPPOS> JOBREPPOS { get; set; }
        public virtual DbSet<JOBREPSTAT> JOBREPSTAT { get; set; }
        public virtual DbSet<JOBVAR> JOBVAR { get; set; }
        public virtual DbSet<LOCATION> LOCATION { get; set; }
        public virtual DbSet<NODATTR> NODATTR { get; set; }
        public virtual DbSet<NODBLDG> NODBLDG { get; set; }
        public virtual DbSet<NODE> NODE { get; set; }
        public virtual DbSet<NODENTRY> NODENTRY { get; set; }
        public virtual DbSet<NODHIST> NODHIST { get; set; }
        public virtual DbSet<NODINSP> NODINSP { get; set; }
        public virtual DbSet<NODMES> NODMES { get; set; }
        public virtual DbSet<NODMP> NODMP { get; set; }
        public virtual DbSet<NODOBS> NODOBS { get; set; }
        public virtual DbSet<NODOBSMM> NODOBSMM { get; set; }
        public virtual DbSet<NODPART> NODPART { get; set; }
        public virtual DbSet<NODPX> NODPX { get; set; }
        public virtual DbSet<NODREP> NODREP { get; set; }
        public virtual DbSet<NODSOC> NODSOC { get; set; }
        public virtual DbSet<NODSTAT> NODSTAT { get; set; }
        public virtual DbSet<POINT> POINT { get; set; }
        public virtual DbSet<PROJECT> PROJECT { get; set; }
        public virtual DbSet<PROJECTPX> PROJECTPX { get; set; }
        public virtual DbSet<PROJHIST> PROJHIST { get; set; }
        public virtual DbSet<SECATTR> SECATTR { get; set; }
        public virtual DbSet<SECHIST> SECHIST { get; set; }
        public virtual DbSet<SECINSP> SECINSP { get; set; }
        public virtual DbSet<SECMES> SECMES { get; set; }
        public virtual DbSet<SECMP> SECMP { get; set; }
        public virtual DbSet<SECOBS> SECOBS { get; set; }
        public virtual DbSet<SECOBSMM> SECOBSMM { get; set; }
        public virtual DbSet<SECPX> SECPX { get; set; }
        public virtual DbSet<SECREP> SECREP { get; set; }
        public virtual DbSet<SECSOC> SECSOC { get; set; }
        public virtual DbSet<SECSTAT> SECSTAT { get; set; }
        public virtual DbSet<SECTION> SECTION { get; set; }
        public virtual DbSet<TAPX> TAPX { get; set; }
        public virtual DbSet<TECHASST> TECHASST { get; set; }
        public virtual DbSet<USRCLASS> USRCLASS { get; set; }
        public virtual DbSet<USRCOL> USRCOL { get; set; }
        public virtual DbSet<USRCOLCOND> USRCOLCOND { get; set; }
        public virtual DbSet<USRCOLEXT> USRCOLEXT { get; set; }
        public virtual DbSet<USRLIST> USRLIST { get; set; }
        public virtual DbSet<USRLOG> USRLOG { get; set; }
        public virtual DbSet<USRSYMBOL> USRSYMBOL { get; set; }
        public virtual DbSet<USRTPL> USRTPL { get; set; }
        public virtual DbSet<USRTRASH> USRTRASH { get; set; }
        public virtual DbSet<USRVAR> USRVAR { get; set; }
        public virtual DbSet<USRVER> USRVER { get; set; }

        /// <summary>
        /// This override is empty, so it adds nothing to the options given through the constructor.
        /// Because it is virtual, a derived context can still configure the options here.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
        }

        /// <summary>
        /// EF Core calls this once when it builds the model for this context type and caches the
        /// result. Any change to the provider after that point does not reach the model.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Property configuration runs first, with the same provider that the next step
            // receives. Its output is the model the following call then works on.
            ConfigureProperties(modelBuilder, _dbTypeProvider);
			// This call comes after ConfigureProperties, so it runs on the model once the property
			// configuration is in place.
			modelBuilder.ConfigureMaxStringColumns(_dbTypeProvider);
        }
    }
}
