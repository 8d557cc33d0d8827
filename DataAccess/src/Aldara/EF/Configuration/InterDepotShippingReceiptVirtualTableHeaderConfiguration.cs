using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DataAccess.Aldara.EF.Configuration;

/// <summary>
/// Maps the header of an inter-depot shipping receipt. Its lines point at it through
/// InterDepotShippingReceiptVirtualTable.Fk_EvrakId, and both are deleted together by EvrakID.
/// </summary>
public class InterDepotShippingReceiptVirtualTableHeaderConfiguration : IEntityTypeConfiguration<InterDepotShippingReceiptVirtualTableHeader>
{
	public void Configure(EntityTypeBuilder<InterDepotShippingReceiptVirtualTableHeader> builder)
	{
		builder.ToTable("InterDepotShippingReceiptVirtualTableHeader");

		// EvrakID is an identity column: DocumentManager adds the header first and reads the
		// generated id back to stamp it on each line.
		builder.Property(e => e.EvrakID).HasColumnName("EvrakID").ValueGeneratedOnAdd().HasColumnOrder(0).IsRequired();
		builder.HasKey(e => e.EvrakID);

		builder.Property(e => e.EvrakNoSeri).HasColumnName("EvrakNoSeri").HasMaxLength(50).HasColumnOrder(1);
		builder.Property(e => e.EvrakNoSira).HasColumnName("EvrakNoSira").HasColumnOrder(2).IsRequired();
		builder.Property(e => e.BelgeTarihi).HasColumnName("BelgeTarihi").HasColumnOrder(3).IsRequired();
		builder.Property(e => e.Meblag).HasColumnName("Meblag").HasColumnOrder(4).IsRequired();
		builder.Property(e => e.CreateDate).HasColumnName("CreateDate").HasColumnOrder(5).IsRequired();

		// The entity's navigations (Header.detay, line.Baslik) point the other way round from the
		// stored link and are not mapped (the line side is ignored in AldaraDbContext); the link is
		// the line's Fk_EvrakId.
		builder.Ignore(e => e.detay);
		builder.HasMany<InterDepotShippingReceiptVirtualTable>()
			.WithOne()
			.HasForeignKey(e => e.Fk_EvrakId)
			.HasPrincipalKey(e => e.EvrakID)
			.OnDelete(DeleteBehavior.Cascade);
	}
}
