/*
 * Maps application settings to the Settings table and ties each setting to one group through
 * SettingGroupId. It then seeds the default settings. Every value is stored as text of up to 300
 * characters, and Type tells readers how to interpret it.
 */
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DataAccess.Aldara.EF.Configuration;

public class SettingConfiguration : IEntityTypeConfiguration<Setting>
{
    public void Configure(EntityTypeBuilder<Setting> builder)
    {
        builder.ToTable("Settings");

        builder.Property(pr => pr.Id).HasColumnName("Id").HasColumnOrder(0).IsRequired();
        
        builder.HasKey(k => k.Id);
        builder.Property(pr => pr.SettingGroupId).HasColumnName("SettingGroupId").HasColumnOrder(1).IsRequired();
        builder.Property(pr => pr.Description).HasColumnName("Description").HasMaxLength(300).HasColumnOrder(2).IsRequired();
        builder.Property(pr => pr.Value).HasColumnName("Value").HasMaxLength(300).HasColumnOrder(3).IsRequired();
        
        // Type decides how Value is read. Boolean settings store "0" or "1", and Text settings
        // store the raw text, such as "60" seconds or document type "5".
        builder.Property(pr => pr.Type).HasColumnName("Type").HasColumnOrder(4).IsRequired();
        
        // Order ranks settings within their group, not across all settings. Connection holds 1, 2
        // and 3, while General and System each restart at 1.
        builder.Property(pr => pr.Order).HasColumnName("Order").HasColumnOrder(5).IsRequired();
        builder.Property(pr => pr.LastUpdate).HasColumnName("LastUpdate").HasColumnOrder(6).IsRequired();

        // One group has many settings. SettingGroupId must match an existing SettingGroups Id, so
        // every setting seeded below uses a group that SettingGroupConfiguration seeds.
        builder.HasOne<SettingGroup>(o => o.SettingGroup).WithMany(m => m.Settings).HasForeignKey(f => f.SettingGroupId)
            .HasPrincipalKey(p => p.Id);

        // Seed rows carry explicit ids and a fixed LastUpdate. A value computed while the model is
        // built, such as the current time, would differ on each build and make every new migration
        // rewrite these rows.
        builder.HasData(
            new Setting(SettingId.DataReceiveTime, SettingGroupId.Connection, "Veri Alma Süresi (sn)", "60", SettingType.Text, 1, DateTime.Parse("2023-04-12T00:00:00.000000")),
            new Setting(SettingId.DataSendingTime, SettingGroupId.Connection, "Veri Gönderme süresi (sn)", "40", SettingType.Text, 2, DateTime.Parse("2023-04-12T00:00:00.0000000")),
            new Setting(SettingId.GetStockCardsByPiece, SettingGroupId.Connection, "Stok Kartları Parçalı Getirilsin", "0", SettingType.Boolean, 3, DateTime.Parse("2023-04-12T00:00:00.0000000")),
            new Setting(SettingId.DepotNo, SettingGroupId.General, "Depo No", "1", SettingType.Text, 1, DateTime.Parse("2023-04-12T00:00:00.0000000")),
            new Setting(SettingId.PrintLabelWhenBarcodeRead, SettingGroupId.System, "Etiket Basımı Okutulunca Yazdır", "0", SettingType.Boolean, 1, DateTime.Parse("2023-04-12T00:00:00.0000000")),
            new Setting(SettingId.BulkLabelPrintingAddWhenRead, SettingGroupId.System, "Toplu Etiket Basımı Okutulunca Ekle", "1", SettingType.Boolean, 2, DateTime.Parse("2023-04-12T00:00:00.0000000")),
            new Setting(SettingId.FieldSalesDocumentType, SettingGroupId.Document, "Saha Satış Evrak Tipi", "5", SettingType.Text, 1, DateTime.Parse("2023-04-12T00:00:00.0000000")),
            new Setting(SettingId.FieldReturnPurchaseDocumentType, SettingGroupId.Document, "Saha İade Alış Evrak Tipi", "25", SettingType.Text, 2, DateTime.Parse("2023-04-12T00:00:00.0000000")),
            new Setting(SettingId.OrderInvoicingPurchaseDocumentType, SettingGroupId.Document, "Sipariş Faturalandırma Alış Evrak Tipi", "26", SettingType.Text, 3, DateTime.Parse("2023-04-12T00:00:00.0000000"))
        );
    }
}
