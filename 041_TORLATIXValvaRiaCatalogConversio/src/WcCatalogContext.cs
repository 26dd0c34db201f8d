/*
 * Entity Framework context over the catalog database, opened from a connection string. It exposes
 * one DbSet per table, from catalogs and profiles through lists to the rating tables. Model
 * building marks a handful of range, score and grade columns optional before the base conventions
 * run.
 */
using TORLATIX.ValvaRia.Catalog.Conversion.Model;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Catalog.Conversion
{
    class WcCatalogContext : DbContext
    {
        public WcCatalogContext(string connectionString) : base(connectionString)
        {
            // CommandTimeout is in seconds, and 180 applies to every command this context sends to
            // the database.
            this.Database.CommandTimeout = 180;
        }

        public DbSet<Model.Catalog> Catalogs { get; set; }
        public DbSet<Profile> Profiles { get; set; }
        public DbSet<Class> Classes { get; set; }
        public DbSet<BaseCode> BaseCodes { get; set; }
        public DbSet<CharExt> CharExtensions { get; set; }
        public DbSet<Parameter> Parameters { get; set; }
        public DbSet<ListItem> Lists { get; set; }
        public DbSet<ListClass> ListClasses { get; set; }
        public DbSet<CatalogProfile> CatalogProfiles { get; set; }
        public DbSet<OpCodeParameter> OpCodeParameters { get; set; }
        public DbSet<Rating> Ratings { get; set; }
        public DbSet<RatingObject> RatingObjects { get; set; }
        public DbSet<RatingOverall> RatingOveralls { get; set; }
        public DbSet<RatingParameter> RatingParameters { get; set; }
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // IsOptional marks these range columns as nullable in the model Entity Framework
            // builds, so rows without range values can be read.
            modelBuilder.Entity<OpCodeParameter>().Property(product => product.PX_RangeFrom).IsOptional();
            modelBuilder.Entity<OpCodeParameter>().Property(product => product.PX_RangeTo).IsOptional();

            // The three score and grade pairs get the same optional mapping, so list items may
            // lack any of them.
            modelBuilder.Entity<ListItem>().Property(product => product.LIST_ScoreH).IsOptional();
            modelBuilder.Entity<ListItem>().Property(product => product.LIST_GradeH).IsOptional();
            modelBuilder.Entity<ListItem>().Property(product => product.LIST_ScoreS).IsOptional();
            modelBuilder.Entity<ListItem>().Property(product => product.LIST_GradeS).IsOptional();
            modelBuilder.Entity<ListItem>().Property(product => product.LIST_ScoreO).IsOptional();
            modelBuilder.Entity<ListItem>().Property(product => product.LIST_GradeO).IsOptional();

            // The base implementation is called last, after the explicit property settings above.
            base.OnModelCreating(modelBuilder);
        }
    }
}
