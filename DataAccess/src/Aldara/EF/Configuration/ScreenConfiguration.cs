/*
 * Maps the screen entity to the Screens table. Columns are ordered, the description is optional up
 * to 200 characters, and ParentId is required with a default of 0. Rows are seeded from the shared
 * screen list.
 */
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DataAccess.Aldara.EF.Configuration;

public class ScreenConfiguration : IEntityTypeConfiguration<Screen>
{
    public void Configure(EntityTypeBuilder<Screen> builder)
    {
        builder.ToTable("Screens");

        builder.Property(pr => pr.Id).HasColumnName("Id").HasColumnOrder(0).IsRequired();

        builder.HasKey(k => k.Id);
        builder.Property(pr => pr.Description).HasColumnName("Description").HasMaxLength(200).HasColumnOrder(1);

        builder.Property(pr => pr.ParentId).HasColumnName("ParentId").HasColumnOrder(2).HasDefaultValue(0).IsRequired();

        builder.HasData(ScreensContainer.ScreenList.ToArray());
    }
}
