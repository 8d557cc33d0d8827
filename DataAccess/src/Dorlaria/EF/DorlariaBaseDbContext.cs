/*
 * Maps four lookup tables (tax offices, countries, cities, districts) onto an EF Core context.
 * Model building first reads a connection string from a static helper. It then passes that string
 * and a shared static cache to MapEntity for each entity, and adds uniqueness rules on codes and
 * names. The database provider comes only from the injected options.
 */
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using QUASATEC.Core.Extensions;

namespace DataAccess.Dorlaria.EF;

public class DorlariaBaseDbContext(DbContextOptions<DorlariaBaseDbContext> options, IConfiguration configuration) : DbContext(options)
{
    protected IConfiguration Configuration { get; set; } = configuration;
    /// <summary>
    /// Assigned in OnModelCreating and then used only for the MapEntity calls.
    /// </summary>
    private string _connectionString;

    #region Dorlaria 16

    public DbSet<TaxOffice_V16> TaxOffices { get; set; }
    public DbSet<Country_V16> Countries { get; set; }
    public DbSet<City_V16> Cities { get; set; }
    public DbSet<District_V16> Districts { get; set; }

    #endregion Dorlaria 16

    /// <summary>
    /// Static, so one instance is shared by every context and handed to each MapEntity call.
    /// </summary>
    private static readonly Dictionary<string, List<string>> _tableColumnsCache = new();

    /// <summary>
    /// Left empty, so all provider and connection setup comes from the constructor options.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
    }

    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        configurationBuilder.Conventions.Add(_ => new QUASATEC.Core.Repositories.BlankTriggerAddingConvention());
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Must be read before the MapEntity calls below, which receive it.
        _connectionString = DorlariaStatic.GetDorlariaBaseConnectionString();

        modelBuilder.RegisterDbFunctions<DorlariaFunctions>();

        #region Dorlaria 16

        modelBuilder.MapEntity<TaxOffice_V16>("VERGI_DAIRELERI", pk => pk.Vgd_Guid, _connectionString, _tableColumnsCache);

        modelBuilder.MapEntity<Country_V16>("ULKELER", pk => pk.ulke_Guid, _connectionString, _tableColumnsCache);
        // Both the country code and the name become unique and can serve as relationship targets.
        modelBuilder.Entity<Country_V16>().HasAlternateKey(x => x.ulke_ulkekodu);
        modelBuilder.Entity<Country_V16>().HasAlternateKey(x => x.ulke_ulkeingadi);
        
        modelBuilder.MapEntity<City_V16>("ILLER", pk => pk.iller_Guid, _connectionString, _tableColumnsCache);
        modelBuilder.Entity<City_V16>().HasAlternateKey(x => x.iller_ilkodu);
        modelBuilder.Entity<City_V16>().HasAlternateKey(x => x.iller_iladi);

        modelBuilder.MapEntity<District_V16>("ILCELER", pk => pk.ilceler_Guid, _connectionString, _tableColumnsCache);
        // One district name may repeat under different city codes, but not twice within one city
        // code.
        modelBuilder.Entity<District_V16>().HasIndex(e => new
        {
            e.ilceler_ilkodu,
            e.ilceler_ilceadi
        }).IsUnique();
        #endregion Dorlaria 16
    }
}
