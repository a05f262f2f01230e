/*
 * Exposes each entity class as a DbSet of one Entity Framework context; callers such as
 * frmCat4Cell create a short-lived dbCollector in a using block for each lookup and query or Find
 * rows through it.
 */
using System.Data.Entity;

namespace QuavaLor
{
    /// <summary>
    /// The program's database: one set of rows per table, through the connection string
    /// "dbCollector" of the program's .config.
    /// </summary>
    public class dbCollector : DbContext
    {
        /// <summary>
        /// With the name= form, Entity Framework reads the connection string from the config file
        /// only, and throws if that entry is missing.
        /// </summary>
        public dbCollector()
            : base("name=dbCollector")
        {
        }

        public DbSet<Sets> Sets { get; set; }
        public DbSet<Rubrics> Rubrics { get; set; }
        public DbSet<Categories> Categories { get; set; }
        public DbSet<Files> Files { get; set; }
        public DbSet<Cells> Cells { get; set; }
        public DbSet<Rubr4Set> Rubr4Set { get; set; }
        public DbSet<Cat4Set> Cat4Set { get; set; }
        public DbSet<Cat4Cell> Cat4Cell { get; set; }
        public DbSet<Cat4Profile> Cat4Profile { get; set; }
        public DbSet<addCat4Set> addCat4Set { get; set; }
        public DbSet<AdditionRubric> AdditionRubric { get; set; }
        public DbSet<Filters> Filters { get; set; }
        public DbSet<Profilies> Profilies { get; set; }
        public DbSet<ProfiliesSets> ProfiliesSets { get; set; }
    }
}
