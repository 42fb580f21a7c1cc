using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using PELVAVIOAuthService.Configurations;

namespace CymeVan.Models.ContextGeneral
{
    /// <summary>
    /// Maps the same GIS tables as the PostgreSQL context to SQL Server; only the columns whose
    /// PostgreSQL types SQL Server lacks get other types.
    /// </summary>
    public class TNTGISV2MSSQLContext : TNTGISV2PGSQLContext
    {
        public TNTGISV2MSSQLContext(DbContextOptions<TNTGISV2MSSQLContext> options, IOptions<AppSettings> settings)
            : base(options, settings)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            modelBuilder.Entity<Databasechangelog>().Property(e => e.Dateexecuted).HasColumnType("datetime");
            modelBuilder.Entity<Databasechangeloglock>().Property(e => e.Lockgranted).HasColumnType("datetime");
            modelBuilder.Entity<EterraUnit>().Property(e => e.LastUpdate).HasColumnType("datetime");
            modelBuilder.Entity<GeometriesExtraFieldsValue>().Property(e => e.DateTimeValue).HasColumnType("datetime");
            modelBuilder.Entity<GeometriesExtraFieldsValue>().Property(e => e.StringValue).HasColumnType("nvarchar(max)");
            modelBuilder.Entity<GisunitConfiguration>().Property(e => e.LastEterraUpdate).HasColumnType("datetime");
        }
    }
}
