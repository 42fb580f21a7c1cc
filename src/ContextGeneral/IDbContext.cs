/*
 * Exposes the wrapped EF Core DbContext behind a disposable abstraction.
 */
using Microsoft.EntityFrameworkCore;

namespace CymeVan.Models.ContextGeneral
{
    public interface IDbContext : IDisposable
    {
        public DbContext Instance { get; }
    }
}
