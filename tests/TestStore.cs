using CymeVan.DI;
using CymeVan.Models.ContextGeneral;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using PELVAVIOAuthService.Configurations;

namespace CymeVan.Tests;

/// <summary>
/// Joins the library as a caller does: AppSettings bound, then AddDependency. The PostgreSQL
/// connection string from the environment is pointed at a database of the test's own.
/// </summary>
internal static class TestStore
{
    public static ServiceProvider Services(string provider, string database, params (string Key, string? Value)[] extra)
    {
        var connection = new NpgsqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("DB_PGSQL_TNTGISV2_CONNECTION_STRING")) { Database = database };
        var settings = new Dictionary<string, string?>
        {
            ["AppSettings:DatabaseProvider"] = provider,
            ["AppSettings:DataEncryptionKey"] = "test key",
            ["DB_PGSQL_TNTGISV2_CONNECTION_STRING"] = connection.ConnectionString,
        };
        foreach (var (key, value) in extra)
            settings[key] = value;
        IConfiguration configuration = new ConfigurationBuilder().AddInMemoryCollection(settings).Build();

        var services = new ServiceCollection();
        services.Configure<AppSettings>(configuration.GetSection("AppSettings"));
        services.AddDependency(configuration);
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// The context of a new scope, on a database created anew from the model.
    /// </summary>
    public static IGISV2ApplicationDbContext EmptyDatabase(IServiceScope scope)
    {
        var db = scope.ServiceProvider.GetRequiredService<IGISV2ApplicationDbContext>();
        db.Instance.Database.EnsureDeleted();
        db.Instance.Database.EnsureCreated();
        return db;
    }
}
