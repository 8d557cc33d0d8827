/*
 * Maps setting groups to the SettingGroups table and seeds the fixed set of groups that settings
 * point to through their SettingGroupId key.
 */
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DataAccess.Aldara.EF.Configuration;

public class SettingGroupConfiguration : IEntityTypeConfiguration<SettingGroup>
{
    public void Configure(EntityTypeBuilder<SettingGroup> builder)
    {
        builder.ToTable("SettingGroups");

        builder.Property(pr => pr.Id).HasColumnName("Id").HasColumnOrder(0).IsRequired();
        
        builder.HasKey(k => k.Id);
        // Description is required here, unlike on screens and claims, so a group cannot be saved
        // without one.
        builder.Property(pr => pr.Description).HasColumnName("Description").HasMaxLength(200).HasColumnOrder(1).IsRequired();

        builder.Property(pr => pr.LastUpdate).HasColumnName("LastUpdate").HasColumnOrder(2).IsRequired();

        // These seven rows are the principals for the Settings foreign key. A setting seeded with
        // a group id missing from this list would violate that key when the migration inserts it.
        // Printer, Security and Price have no seeded settings, so a group may have none.
        builder.HasData(
            new SettingGroup(SettingGroupId.System,"Sistem", DateTime.Parse("2023-04-12T00:00:00.000000")),
            new SettingGroup(SettingGroupId.Connection, "Bağlantı", DateTime.Parse("2023-04-12T00:00:00.0000000")),
            new SettingGroup(SettingGroupId.General, "Genel", DateTime.Parse("2023-04-12T00:00:00.0000000")),
            new SettingGroup(SettingGroupId.Printer, "Yazıcı", DateTime.Parse("2023-04-12T00:00:00.0000000")),
            new SettingGroup(SettingGroupId.Security, "Güvenlik", DateTime.Parse("2023-04-12T00:00:00.0000000")),
            new SettingGroup(SettingGroupId.Document, "Doküman", DateTime.Parse("2023-04-12T00:00:00.0000000")),
            new SettingGroup(SettingGroupId.Price, "Fiyat", DateTime.Parse("2023-04-12T00:00:00.0000000"))
        );
    }
}
