/*
 * Sets up the EF Core context that stores lifts and their four one-to-one parts in SQLite.
 * Constructing it opens the connection and creates or migrates the schema. That first Database
 * call is what runs OnConfiguring, which places the file under the local application data folder.
 */
using Renrilio.LiftRight.Core.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.IO;

namespace Renrilio.LiftRight.Repository.Context
{
    public sealed class LiftRightContext : DbContext
    {
        private string _dbPath;
        private readonly string _dbFileName;

        public DbSet<Coupling> Coupling { get; set; }
        public DbSet<Duration> Duration { get; set; }
        public DbSet<Lift> Lift { get; set; }
        public DbSet<Notes> Notes { get; set; }
        public DbSet<Photo> Photo { get; set; }

        public LiftRightContext(DbContextOptions<LiftRightContext> options, string dbFileName) : base(options)
        {
            // This must be set before the Database calls below, because OnConfiguring reads it
            // when they configure the context.
            _dbFileName = dbFileName;
            Database.OpenConnection();
            Database.EnsureCreated();
            Database.Migrate();
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            _dbPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _dbFileName);
            optionsBuilder.UseSqlite($"Filename={_dbPath}");
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Coupling.Id is both its key and its link, so the coupling with Id 5 belongs to lift
            // 5. The next three lines do the same for the other parts.
            modelBuilder.Entity<Lift>().HasOne(a => a.Coupling).WithOne(a => a.Lift).HasForeignKey<Coupling>(c => c.Id);
            modelBuilder.Entity<Lift>().HasOne(a => a.Duration).WithOne(a => a.Lift).HasForeignKey<Duration>(c => c.Id);
            modelBuilder.Entity<Lift>().HasOne(a => a.Notes).WithOne(a => a.Lift).HasForeignKey<Notes>(c => c.Id);
            modelBuilder.Entity<Lift>().HasOne(a => a.Photo).WithOne(a => a.Lift).HasForeignKey<Photo>(c => c.Id);
        }
    }
}
