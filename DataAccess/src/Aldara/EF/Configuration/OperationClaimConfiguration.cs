/*
 * Maps the operation claim entity to the OperationClaims table with fixed column order, a unique
 * name and a parent id. It seeds its rows from the shared claim list so that migrations insert
 * them.
 */
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using QUASATEC.Core.Security.Entities;

namespace DataAccess.Aldara.EF.Configuration;

public class OperationClaimConfiguration : IEntityTypeConfiguration<Domain.Aldara.Entities.OperationClaim>
{
    public void Configure(EntityTypeBuilder<Domain.Aldara.Entities.OperationClaim> builder)
    {
        builder.ToTable("OperationClaims");

        builder.Property(x => x.Id).HasColumnName("Id").HasColumnOrder(0).IsRequired();

        builder.HasKey(k => k.Id);
        builder.Property(pr => pr.Name).HasColumnName("Name").HasMaxLength(100).HasColumnOrder(1).IsRequired();
        // Two claims cannot share a Name, so a duplicate name in the seed list makes the migration
        // fail.
        builder.HasIndex(indexExpression: x => x.Name).IsUnique();
        builder.Property(pr => pr.Description).HasColumnName("Description").HasMaxLength(200).HasColumnOrder(2);

        builder.Property(pr => pr.ParentId).HasColumnName("ParentId").HasColumnOrder(3).HasDefaultValue(0).IsRequired();

        builder.HasData(OperationClaimContainer.OperationClaimList.ToArray());
    }
}
