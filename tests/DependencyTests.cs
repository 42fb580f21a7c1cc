using CymeVan.Models.ContextGeneral;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace CymeVan.Tests;

public class DependencyTests
{
    private static IGISV2ApplicationDbContext Resolve(ServiceProvider services) =>
        services.CreateScope().ServiceProvider.GetRequiredService<IGISV2ApplicationDbContext>();

    private static HashSet<string> Columns(DbContext context) =>
        context.Model.GetEntityTypes()
            .SelectMany(e => e.GetProperties().Select(p => e.GetTableName() + "." + p.GetColumnName()))
            .ToHashSet();

    [Fact]
    public void TheNamedProviderRegistersItsContextAndNoOtherNameDoes()
    {
        using var postgres = TestStore.Services("postgres", "unused");
        using var mssql = TestStore.Services("mssql", "unused",
            ("AppSettings:ConnectionStringTNTGISV2MS", "Server=localhost;Database=gis;TrustServerCertificate=True"));
        using var other = TestStore.Services("Postgres", "unused");

        var pg = Assert.IsType<TNTGISV2PGSQLContext>(Resolve(postgres));
        var ms = Assert.IsType<TNTGISV2MSSQLContext>(Resolve(mssql));
        Assert.True(ms.Database.IsSqlServer());
        Assert.Equal(Columns(pg), Columns(ms));
        string script = ms.Database.GenerateCreateScript();
        Assert.Contains("CREATE TABLE [GeometriesExtraFieldsValues]", script);
        Assert.DoesNotContain("timestamp without time zone", script);
        Assert.DoesNotContain("character varying", script);
        Assert.Null(other.CreateScope().ServiceProvider.GetService<IGISV2ApplicationDbContext>());
    }

    [Fact]
    public void ANonBlankTopLevelConnectionStringWinsOverAppSettings()
    {
        const string fromAppSettings = "Host=appsettings;Database=gis";
        using var topLevel = TestStore.Services("postgres", "top_level",
            ("AppSettings:ConnectionStringTNTGISV2PG", fromAppSettings));
        using var blank = TestStore.Services("postgres", "unused",
            ("AppSettings:ConnectionStringTNTGISV2PG", fromAppSettings), ("DB_PGSQL_TNTGISV2_CONNECTION_STRING", " "));

        Assert.Contains("Database=top_level", Resolve(topLevel).Instance.Database.GetConnectionString());
        Assert.Equal(fromAppSettings, Resolve(blank).Instance.Database.GetConnectionString());
    }
}
