/*
 * Maps UserOperationClaim, the link between a user and an operation claim, to the
 * UserOperationClaims table and seeds it. Id is a generated key, while UserId and OperationClaimId
 * are required foreign keys to User and OperationClaim, and each of those principals exposes a
 * UserOperationClaims collection.
 */
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DataAccess.Aldara.EF.Configuration;

public class UserOperationClaimConfiguration : IEntityTypeConfiguration<UserOperationClaim>
{
	public void Configure(EntityTypeBuilder<UserOperationClaim> builder)
	{
		builder
			.ToTable("UserOperationClaims")
			.Property(e => e.Id).HasColumnName("Id").ValueGeneratedOnAdd().HasColumnOrder(0).IsRequired();
		builder.HasKey(e => e.Id);

		builder.Property(e => e.UserId).HasColumnName("UserId").HasColumnOrder(1).IsRequired();

		builder.Property(e => e.OperationClaimId).HasColumnName("OperationClaimId").HasColumnOrder(2).IsRequired();

		builder.HasOne(o => o.User)
			.WithMany(o => o.UserOperationClaims)
			.HasForeignKey(o => o.UserId)
			.HasPrincipalKey(o => o.Id);

		builder.HasOne(o => o.OperationClaim)
			.WithMany(o => o.UserOperationClaims)
			.HasForeignKey(o => o.OperationClaimId)
			.HasPrincipalKey(o => o.Id);


		List<UserOperationClaim> data = new()
		{
			new(id: -1, userId: 1, operationClaimId: 1)
		};
		// User 2 gets each listed claim from index 1 on, skipping index 0, with ids -(i+1); with
		// four claims the ids are -2, -3 and -4, after the -1 seed row for user 1.
		for (byte i = 1; i < OperationClaimContainer.OperationClaimList.Length; i++)
		{
			data.Add(new(id: -i - 1, userId: 2, operationClaimId: OperationClaimContainer.OperationClaimList[i].Id));
		}

		builder.HasData(data);
	}
}
