using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DataAccess.Aldara.EF.Configuration;

/// <summary>
/// Maps refresh tokens. A token belongs to one user and goes with it when the user is deleted.
/// </summary>
public class RefreshTokenConfiguration : IEntityTypeConfiguration<RefreshToken>
{
	public void Configure(EntityTypeBuilder<RefreshToken> builder)
	{
		builder.ToTable("RefreshTokens");

		builder.Property(e => e.Id).HasColumnName("Id").ValueGeneratedOnAdd().HasColumnOrder(0).IsRequired();
		builder.HasKey(e => e.Id);

		builder.Property(e => e.UserId).HasColumnName("UserId").HasColumnOrder(1).IsRequired();

		// Tokens are looked up by value on every refresh, so the column is indexed; JwtHelper makes
		// 44-character base64 strings.
		builder.Property(e => e.Token).HasColumnName("Token").HasMaxLength(200).HasColumnOrder(2).IsRequired();
		builder.HasIndex(e => e.Token);

		builder.Property(e => e.Expires).HasColumnName("Expires").HasColumnOrder(3).IsRequired();
		builder.Property(e => e.Created).HasColumnName("Created").HasColumnOrder(4).IsRequired();
		builder.Property(e => e.CreatedByIp).HasColumnName("CreatedByIp").HasMaxLength(50).HasColumnOrder(5);

		// Revocation columns stay empty until the token is revoked or replaced.
		builder.Property(e => e.Revoked).HasColumnName("Revoked").HasColumnOrder(6);
		builder.Property(e => e.RevokedByIp).HasColumnName("RevokedByIp").HasMaxLength(50).HasColumnOrder(7);
		builder.Property(e => e.ReplacedByToken).HasColumnName("ReplacedByToken").HasMaxLength(200).HasColumnOrder(8);
		builder.Property(e => e.ReasonRevoked).HasColumnName("ReasonRevoked").HasMaxLength(500).HasColumnOrder(9);

		builder.HasOne(o => o.User)
			.WithMany(o => o.RefreshTokens)
			.HasForeignKey(o => o.UserId)
			.HasPrincipalKey(o => o.Id)
			.OnDelete(DeleteBehavior.Cascade);
	}
}
