/*
 * Registers the GIS application database context with dependency injection and picks the EF Core
 * provider from configuration. AddDependency reads AppSettings:DatabaseProvider and resolves a
 * connection string for each provider, preferring top-level configuration keys over AppSettings
 * values. It logs only whether each string is present, then binds IGISV2ApplicationDbContext to
 * the SQL Server or the PostgreSQL context. It must run while services are being added, before the
 * container is built.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using CymeVan.Models.ContextGeneral;


namespace CymeVan.DI
{
    public static class DIDBContextGISV2
    {
        /// <summary>
        /// This extension is called as services.AddDependency(configuration) and adds at most one
        /// context registration.
        /// </summary>
        public static void AddDependency(
           this IServiceCollection services,
           IConfiguration configuration
        )
        {
            var appSettingConfig = configuration.GetSection("AppSettings");

            string databaseProvider = appSettingConfig["DatabaseProvider"];
            // The top-level key wins when it holds non-whitespace text; otherwise the AppSettings
            // value is used, which may itself be null. Example: an empty top-level key and a
            // filled AppSettings entry yield the AppSettings string.
            string connectionStringPG = string.IsNullOrWhiteSpace(configuration["DB_PGSQL_TNTGISV2_CONNECTION_STRING"])
                                        ? appSettingConfig["ConnectionStringTNTGISV2PG"]
                            : configuration["DB_PGSQL_TNTGISV2_CONNECTION_STRING"];
            string connectionStringMS = string.IsNullOrWhiteSpace(configuration["DB_MSSQL_TNTGISV2_CONNECTION_STRING"])
                                        ? appSettingConfig["ConnectionStringTNTGISV2MS"]
                            : configuration["DB_MSSQL_TNTGISV2_CONNECTION_STRING"];

            // These two lines only print the names of the override keys and do not read them.
            Console.WriteLine("uase DB_PGSQL_TNTGISV2_CONNECTION_STRING for config");
            Console.WriteLine("uase DB_MSSQL_TNTGISV2_CONNECTION_STRING for config");

            Console.WriteLine("Using DatabaseProvider: " + databaseProvider);
            // Only "<set>" or "<not set>" is printed, so the connection strings themselves are not
            // written to the console.
            Console.WriteLine("Using ConnectionStringPELVAVIOAuthenticatorPG: " + (string.IsNullOrWhiteSpace(connectionStringPG) ? "<not set>" : "<set>"));
            Console.WriteLine("Using ConnectionStringTNTTNTGISV2MS: " + (string.IsNullOrWhiteSpace(connectionStringMS) ? "<not set>" : "<set>"));

            // The match is exact and case-sensitive: any other value, including null or "MSSQL",
            // registers nothing for IGISV2ApplicationDbContext.
            switch (databaseProvider)
            {
                case "mssql":
                    {
                        // Both the context and its options are scoped, so each scope gets its own
                        // context, which is disposed with that scope.
                        services.AddDbContext<IGISV2ApplicationDbContext, TNTGISV2MSSQLContext>(options =>
                                options.UseSqlServer(connectionStringMS),
                        ServiceLifetime.Scoped, ServiceLifetime.Scoped);
                    }
                    break;
                case "postgres":
                    {
                        // This registration matches the SQL Server branch but uses the Npgsql
                        // provider and the PostgreSQL string; only the chosen provider's string is
                        // ever used.
                        services.AddDbContext<IGISV2ApplicationDbContext, TNTGISV2PGSQLContext>(options =>
                                options.UseNpgsql(connectionStringPG),
                        ServiceLifetime.Scoped, ServiceLifetime.Scoped);
                    }
                    break;
            }
        }
    }
}
