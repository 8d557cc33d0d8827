using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace DataAccess.Aldara.EF;

/// <summary>
/// The application's own database: users and their claims, screens and refresh tokens, settings,
/// document types and the inter-depot shipping virtual tables. Unlike the Dorlaria contexts, this
/// schema is owned by the application and created from the model, seed rows included.
/// </summary>
public class AldaraDbContext : DbContext
{
    public DbSet<User> Users { get; set; }
    public DbSet<OperationClaim> OperationClaims { get; set; }
    public DbSet<UserOperationClaim> UserOperationClaims { get; set; }
    public DbSet<RefreshToken> RefreshTokens { get; set; }
    public DbSet<Screen> Screens { get; set; }
    public DbSet<UserScreen> UserScreens { get; set; }
    public DbSet<Setting> Settings { get; set; }
    public DbSet<SettingGroup> SettingGroups { get; set; }
    public DbSet<DorlariaDocumentType> DorlariaDocumentTypes { get; set; }
    public DbSet<InterDepotShippingReceiptVirtualTable> InterDepotShippingReceiptVirtualTable { get; set; }
    public DbSet<InterDepotShippingReceiptVirtualTableHeader> InterDepotShippingReceiptVirtualTableHeader { get; set; }

    public AldaraDbContext(DbContextOptions<AldaraDbContext> options) : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Only the configurations written for this database; the Dorlaria contexts map their tables
        // themselves.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(AldaraDbContext).Assembly,
            type => type.Namespace == typeof(Configuration.UserConfiguration).Namespace);

        // The line's Baslik collection is the reverse of the stored link (see
        // InterDepotShippingReceiptVirtualTableHeaderConfiguration), so it is not mapped.
        modelBuilder.Entity<InterDepotShippingReceiptVirtualTable>().Ignore(e => e.Baslik);
    }

    /// <summary>
    /// Creates the schema with its seed rows when the database, or its tables, do not exist yet;
    /// an existing schema is left as it is. There are no migrations, so a changed model is not
    /// applied to a database created earlier. Returns true when the schema was created now.
    /// </summary>
    public static bool EnsureCreated(IServiceProvider services)
    {
        using AldaraDbContext context = services.GetRequiredService<IDbContextFactory<AldaraDbContext>>().CreateDbContext();
        return context.Database.EnsureCreated();
    }
}
