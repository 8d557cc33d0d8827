/*
 * Configure names and orders all 32 columns, marks each one required, sets the key and the string
 * lengths, and then passes the list from GetDocumentTypes to HasData. GetDocumentTypes returns a
 * new list on every call, and every value in it is a literal or a constant, so each model build
 * sees the same seed data. The rows fall into these groups: waybills, Açık and Kapalı invoices
 * with their İade twins, warehouse and production slips, depot transfers, and orders. The property
 * comments in Configure record which groups set each code and flag.
 */
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DataAccess.Aldara.EF.Configuration;

/// <summary>
/// Maps DorlariaDocumentType to the DorlariaDocumentTypes table with fixed column names and order, and
/// seeds forty document types. Every column is marked required, so each string column is NOT NULL
/// and every seed entry must set all of them. It takes effect only once the context applies it to
/// its model builder.
/// </summary>
public class DorlariaDocumentTypeConfiguration : IEntityTypeConfiguration<DorlariaDocumentType>
{
    /// <summary>
    /// EF Core runs this once while building the model for the context type and reuses the result.
    /// Changes here reach an existing database only through a new migration.
    /// </summary>
    public void Configure(EntityTypeBuilder<DorlariaDocumentType> builder)
    {
		// Table
		builder.ToTable("DorlariaDocumentTypes");

		// Column orders run from 0 to 31 with no gaps, in the order the properties are declared,
		// so a new column would take 32. EF Core uses column order only when it creates the table.
		// On a database where the table already exists, a column added later goes at the end
		// whatever order is set here.
		builder.Property(e => e.Id)
			.HasColumnName("Id")
			.HasColumnOrder(0)
			.IsRequired();

		// Seed rows are matched on this key. Ids come from the DorlariaDocumentTypes constants, so
		// renumbering a constant changes the seeded key, and the next migration deletes the old
		// row and inserts a new one.
		builder.HasKey(e => e.Id);

        // The longest seeded Name is 36 characters ("Kapalı Perakende İade Satış Faturası"), well
        // inside 100. Strings map to nvarchar on SQL Server, so letters such as ı, ş and İ each
        // count as one character toward the limit.
        builder.Property(e => e.Name)
			.HasColumnName("Name")
			.HasColumnOrder(1)
			.IsRequired()
			.HasMaxLength(100);

        // The longest seeded ShortName is 22 characters ("A. Per. İade Alış Fat." and "K. Per.
        // İade Alış Fat."), under the limit of 50. The production slips reuse the full Name as
        // ShortName.
        builder.Property(e => e.ShortName)
			.HasColumnName("ShortName")
			.HasColumnOrder(2)
			.IsRequired()
			.HasMaxLength(50);

        // Every seeded row uses the one-character serial "M". The column allows up to 20.
        builder.Property(e => e.Serial)
			.HasColumnName("Serial")
			.HasColumnOrder(3)
			.IsRequired()
			.HasMaxLength(20);

        // Takes a TabloTipi constant. Rows with StokVeCariHareket are the only ones that set header
        // codes other than 255.
        builder.Property(e => e.TableType)
			.HasColumnName("TableType")
			.HasColumnOrder(4)
			.IsRequired();

        // Header codes are 255 on every row that is not an invoice. Invoices set them as a pair
        // with HeaderType. Sales-side invoices, including sales returns, use 63 with HeaderType 0.
        // Purchase-side invoices, including purchase returns, use 0 with HeaderType 1.
        builder.Property(e => e.HeaderDocumentType)
			.HasColumnName("HeaderDocumentType")
			.HasColumnOrder(5)
			.IsRequired();

        // Changes together with HeaderDocumentType. The seed never pairs 63 with 1 or 0 with 0.
        builder.Property(e => e.HeaderType)
			.HasColumnName("HeaderType")
			.HasColumnOrder(6)
			.IsRequired();

        // On invoices this follows TradeType: 6 with ToptanYurtIciTicaret and 7 with PerakendeYurtIciTicaret. This includes
        // both POS invoices, which are PerakendeYurtIciTicaret.
        builder.Property(e => e.HeaderKind)
			.HasColumnName("HeaderKind")
			.HasColumnOrder(7)
			.IsRequired();

        // Every Kapalı invoice uses KasadanKapanacak and has IsCurrentAccountRequired and
        // PaymentPlanActive false. Its Açık twin uses AcikHesap and has both true. All
        // non-invoice rows use AcikHesap.
        builder.Property(e => e.OpenClose)
			.HasColumnName("OpenClose")
			.HasColumnOrder(8)
			.IsRequired();

        // Matches the Toptan or Perakende word in each invoice and waybill Name. HeaderKind and
        // DetailKind follow it, so changing this alone leaves a row whose codes disagree with its
        // trade type. Warehouse, transfer, production and order rows are all ToptanYurtIciTicaret.
        builder.Property(e => e.TradeType)
			.HasColumnName("TradeType")
			.HasColumnOrder(9)
			.IsRequired();

        // Each return row carries the same header and detail codes as its non-return counterpart.
        // This flag is the only column that separates them, so a lookup by codes alone cannot tell
        // a sale from its return.
        builder.Property(e => e.IsReturn)
			.HasColumnName("IsReturn")
			.HasColumnOrder(10)
			.IsRequired();

        // Line document code by group. Sales waybills and sales-side return waybills use 1, and
        // purchase waybills and their returns use 13. Sales-side invoices use 4 and purchase-side
        // invoices 3. Exit slips (Fire, Sarf, production exit, Fason exit, Devir exit) use 0, and
        // entry slips (production, Fason, Devir) use 12. The three depot transfers use 2, 15 and
        // 17. The three order rows use 255.
        builder.Property(e => e.DetailDocumentType)
			.HasColumnName("DetailDocumentType")
			.HasColumnOrder(11)
			.IsRequired();

        // 0 on purchase-side and entry rows, 1 on sales-side and exit rows, and 2 on the three
        // depot transfers. Of the order rows, the goods-intake order has 1, the received order 0
        // and the inter-depot order 255.
        builder.Property(e => e.DetailType)
			.HasColumnName("DetailType")
			.HasColumnOrder(12)
			.IsRequired();

        // 0 for wholesale and 1 for retail trade rows. Warehouse exits and entries share a value
        // in pairs: 7 for the production pair, 8 for the Fason pair and 11 for the Devir pair. 4
        // and 5 appear only on the Fire and Sarf slips, and 6 only on the depot transfers.
        builder.Property(e => e.DetailKind)
			.HasColumnName("DetailKind")
			.HasColumnOrder(13)
			.IsRequired();

        // IsCurrentAccountRequired is true only on rows where this is also true. A new row that
        // needs an account must set both.
        builder.Property(e => e.IsCurrentAccountActive)
			.HasColumnName("IsCurrentAccountActive")
			.HasColumnOrder(14)
			.IsRequired();

        // False on every Kapalı invoice even though the account stays active there, so an account
        // can be entered but is not required. The Fason slips are the only non-trade rows that set
        // it.
        builder.Property(e => e.IsCurrentAccountRequired)
			.HasColumnName("IsCurrentAccountRequired")
			.HasColumnOrder(15)
			.IsRequired();

        // UnitPriceActive, QuantityActive, DetailAmountActive and AmountActive are true on every
        // seeded row.
        builder.Property(e => e.UnitPriceActive)
			.HasColumnName("UnitPriceActive")
			.HasColumnOrder(16)
			.IsRequired();

        // An object initializer does not force every property to be set. A seed entry that leaves
        // this out gets whatever default the entity type gives it, not the true that every row
        // here carries. A new entry should therefore set it explicitly, like the entries above it.
        builder.Property(e => e.QuantityActive)
			.HasColumnName("QuantityActive")
			.HasColumnOrder(17)
			.IsRequired();

        // This stays on even where pricing extras are off. On the Fire Çıkışı Ambar Fişi, for
        // example, DetailAmountActive and AmountActive are true while DetailDiscountActive,
        // TotalDiscountActive and TaxActive are all false. A slip can therefore carry line amounts
        // without discount or tax.
        builder.Property(e => e.DetailAmountActive)
			.HasColumnName("DetailAmountActive")
			.HasColumnOrder(18)
			.IsRequired();

        // Line discount, total discount and tax are switched on and off together. They are on for
        // every invoice, waybill and customer-facing order, and off for every warehouse, transfer,
        // production slip and the inter-depot order.
        builder.Property(e => e.DetailDiscountActive)
			.HasColumnName("DetailDiscountActive")
			.HasColumnOrder(19)
			.IsRequired();

        // Two seed rows show the switch. Depolar Arası Sevk Fişi has line discount, total discount
        // and tax all false, and Açık Pos Satış Faturası has all three true. PaymentPlanActive is
        // not part of this group: every Kapalı invoice keeps the three on but turns the payment
        // plan off.
        builder.Property(e => e.TotalDiscountActive)
			.HasColumnName("TotalDiscountActive")
			.HasColumnOrder(20)
			.IsRequired();

        // UnitPriceIncludeTax is true only on the two POS invoices, and both of them have
        // TaxActive true. As a result, no seeded row marks prices as tax-inclusive while tax is
        // switched off. A new tax-inclusive row should keep that pairing.
        builder.Property(e => e.TaxActive)
			.HasColumnName("TaxActive")
			.HasColumnOrder(21)
			.IsRequired();

        // This is column order 22, the last of the seven line-pricing switches before
        // PaymentPlanActive at 23. The inter-depot order has every header and detail code at 255
        // and no account, yet it still keeps this true. The amount switches therefore never tell
        // one seeded row from another.
        builder.Property(e => e.AmountActive)
			.HasColumnName("AmountActive")
			.HasColumnOrder(22)
			.IsRequired();

        // On for Açık invoices, all waybills and the two customer-facing orders. Off for Kapalı
        // invoices and every slip.
        builder.Property(e => e.PaymentPlanActive)
			.HasColumnName("PaymentPlanActive")
			.HasColumnOrder(23)
			.IsRequired();

        // True only on the three transfers with DetailType 2 (Sevk, Satış and Nakliye slips).
        // OutputDepotActive is true only on the inter-depot order, so no seeded row enables both
        // depots.
        builder.Property(e => e.InputDepotActive)
			.HasColumnName("InputDepotActive")
			.HasColumnOrder(24)
			.IsRequired();

        // Set only on the inter-depot order. That row is also the only one with every detail code
        // at 255.
        builder.Property(e => e.OutputDepotActive)
			.HasColumnName("OutputDepotActive")
			.HasColumnOrder(25)
			.IsRequired();

        // Only the Fire and Sarf exit slips enable this. They are also the only rows with
        // DetailKind 4 and 5.
        builder.Property(e => e.ExpenseAccountActive)
			.HasColumnName("ExpenseAccountActive")
			.HasColumnOrder(26)
			.IsRequired();

        // True only on the two POS invoices and false on every other row, including the other
        // retail invoices.
        builder.Property(e => e.UnitPriceIncludeTax)
			.HasColumnName("UnitPriceIncludeTax")
			.HasColumnOrder(27)
			.IsRequired();

        // On for every waybill and order row, off for every invoice and slip.
        builder.Property(e => e.ShippingDateActive)
			.HasColumnName("ShippingDateActive")
			.HasColumnOrder(28)
			.IsRequired();

        // Only the production entry and exit slips and the two Fason slips enable this. Of those,
        // only the Fason slips also require an account.
        builder.Property(e => e.IsWorkOrderActive)
			.HasColumnName("IsWorkOrderActive")
			.HasColumnOrder(29)
			.IsRequired();

        // A fixed value rather than the current time. HasData compares seed values with the
        // snapshot, so a value computed when the model is built would appear as a change in every
        // new migration.
        builder.Property(e => e.CreateDate)
			.HasColumnName("CreateDate")
			.HasColumnOrder(30)
			.IsRequired();

        // Seeded equal to CreateDate on every row. Editing a seed row does not move this value by
        // itself. The migration writes only what is set in the entry.
        builder.Property(e => e.LastUpdate)
			.HasColumnName("LastUpdate")
			.HasColumnOrder(31)
			.IsRequired();

        // Seed Data
        builder.HasData(GetDocumentTypes());
    }

    /// <summary>
    /// Seed rows for HasData. EF Core stores them in the model snapshot and compares them by Id
    /// whenever a migration is added. A new entry becomes an insert, a changed field an update, a
    /// removed entry a delete, and a changed Id a delete plus an insert. Position in the list does
    /// not matter. Every Id must be distinct, or model building throws. Every value must be a
    /// constant, which is why no entry calls DateTime.Now or computes anything at run time.
    /// </summary>
    private static List<DorlariaDocumentType> GetDocumentTypes() =>
    [
        new()
        {
            // The entries follow fixed conventions, so a new or edited row should match its group.
            // Every row has Serial "M". Only invoices (TableType StokVeCariHareket) set header codes;
            // every other row keeps all three at 255. Each İade row copies its non-return
            // counterpart field for field except IsReturn. For example, Açık Toptan İade Satış has
            // the same 63/0/6 header and 4/1/0 detail codes as Açık Toptan Satış. Each Kapalı
            // invoice differs from its Açık twin only in OpenClose, IsCurrentAccountRequired and
            // PaymentPlanActive. Warehouse, transfer and production slips turn off line discount,
            // total discount, tax and payment plan.
            Id = DorlariaDocumentTypes.WholesaleSalesDispatch,
            Name = "Toptan Satış İrsaliyesi",
            ShortName = "Top. Sat. İrs.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 1,
            DetailType = 1,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = true,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.RetailSalesDispatch,
            Name = "Perakende Satış İrsaliyesi",
            ShortName = "Per. Sat. İrs.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 1,
            DetailType = 1,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = true,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.OpenPosSalesInvoice,
            Name = "Açık Pos Satış Faturası",
            ShortName = "Açık Pos Satış Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 63,
            HeaderType = 0,
            HeaderKind = 7,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 4,
            DetailType = 1,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = true,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.ClosedPosSalesInvoice,
            Name = "Kapalı Pos Satış Faturası",
            ShortName = "Kap. Pos Satış Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 63,
            HeaderType = 0,
            HeaderKind = 7,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.KasadanKapanacak,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 4,
            DetailType = 1,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = true,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.OpenWholesaleSalesInvoice,
            Name = "Açık Toptan Satış Faturası",
            ShortName = "Açık Top. Sat. Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 63,
            HeaderType = 0,
            HeaderKind = 6,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 4,
            DetailType = 1,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.ClosedWholesaleSalesInvoice,
            Name = "Kapalı Toptan Satış Faturası",
            ShortName = "Kap. Top. Sat. Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 63,
            HeaderType = 0,
            HeaderKind = 6,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.KasadanKapanacak,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 4,
            DetailType = 1,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.OpenRetailSalesInvoice,
            Name = "Açık Perakende Satış Faturası",
            ShortName = "Açık Per. Sat. Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 63,
            HeaderType = 0,
            HeaderKind = 7,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 4,
            DetailType = 1,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.ClosedRetailSalesInvoice,
            Name = "Kapalı Perakende Satış Faturası",
            ShortName = "Kap. Per. Sat. Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 63,
            HeaderType = 0,
            HeaderKind = 7,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.KasadanKapanacak,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 4,
            DetailType = 1,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.WholesalePurchaseDispatch,
            Name = "Toptan Alış İrsaliyesi",
            ShortName = "Top. Alış İrs.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 13,
            DetailType = 0,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = true,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.RetailPurchaseDispatch,
            Name = "Perakende Alış İrsaliyesi",
            ShortName = "Per. Alış İrs.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 13,
            DetailType = 0,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = true,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.OpenWholesalePurchaseInvoice,
            Name = "Açık Toptan Alış Faturası",
            ShortName = "Açık Top. Alış Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 0,
            HeaderType = 1,
            HeaderKind = 6,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 3,
            DetailType = 0,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.ClosedWholesalePurchaseInvoice,
            Name = "Kapalı Toptan Alış Faturası",
            ShortName = "Kap. Top. Alış Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 0,
            HeaderType = 1,
            HeaderKind = 6,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.KasadanKapanacak,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 3,
            DetailType = 0,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.OpenRetailPurchaseInvoice,
            Name = "Açık Perakende Alış Faturası",
            ShortName = "Açık Per. Alış Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 0,
            HeaderType = 1,
            HeaderKind = 7,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 3,
            DetailType = 0,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.ClosedRetailPurchaseInvoice,
            Name = "Kapalı Perakende Alış Faturası",
            ShortName = "Kap. Per. Alış Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 0,
            HeaderType = 1,
            HeaderKind = 7,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.KasadanKapanacak,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 3,
            DetailType = 0,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.WastegeOutputWarehouseReceipt,
            Name = "Fire Çıkışı Ambar Fişi",
            ShortName = "Fire Çık. Amb. Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 0,
            DetailType = 1,
            DetailKind = 4,
            IsCurrentAccountActive = false,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = false,
            TotalDiscountActive = false,
            TaxActive = false,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = true,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.ConsumptionOutputWarehouseReceipt,
            Name = "Sarf Çıkışı Ambar Fişi",
            ShortName = "Sarf Çık. Amb. Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 0,
            DetailType = 1,
            DetailKind = 5,
            IsCurrentAccountActive = false,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = false,
            TotalDiscountActive = false,
            TaxActive = false,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = true,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.InterDepotTransferReceipt,
            Name = "Depolar Arası Sevk Fişi",
            ShortName = "Dep. Ar. Sevk Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 2,
            DetailType = 2,
            DetailKind = 6,
            IsCurrentAccountActive = false,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = false,
            TotalDiscountActive = false,
            TaxActive = false,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = true,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.InterDepotSalesReceipt,
            Name = "Depolar Arası Satış Fişi",
            ShortName = "Dep. Ar. Sat. Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 15,
            DetailType = 2,
            DetailKind = 6,
            IsCurrentAccountActive = false,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = false,
            TotalDiscountActive = false,
            TaxActive = false,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = true,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.InterDepotOrderReceipt,
            Name = "Depolar Arası Sipariş Fişi",
            ShortName = "Dep. Ar. Sip. Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.DepolarArasiSiparis,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 255,
            DetailType = 255,
            DetailKind = 255,
            IsCurrentAccountActive = false,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = false,
            TotalDiscountActive = false,
            TaxActive = false,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = true,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = true,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.OrderReceiptForGoodsReceived,
            Name = "Mal Kabul Verilen Sipariş Fişi",
            ShortName = "Mal Kab. Sip. Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.MalKabulSiparisi,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 255,
            DetailType = 1,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = true,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.OpenWholesaleReturnSalesInvoice,
            Name = "Açık Toptan İade Satış Faturası",
            ShortName = "A. Top. İade Sat. Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 63,
            HeaderType = 0,
            HeaderKind = 6,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = true,
            DetailDocumentType = 4,
            DetailType = 1,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.ClosedWholesaleReturnSalesInvoice,
            Name = "Kapalı Toptan İade Satış Faturası",
            ShortName = "K. Top. İade Sat. Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 63,
            HeaderType = 0,
            HeaderKind = 6,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.KasadanKapanacak,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = true,
            DetailDocumentType = 4,
            DetailType = 1,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.OpenRetailReturnSalesInvoice,
            Name = "Açık Perakende İade Satış Faturası",
            ShortName = "A. Per. İade Sat. Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 63,
            HeaderType = 0,
            HeaderKind = 7,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = true,
            DetailDocumentType = 4,
            DetailType = 1,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.ClosedRetailReturnSalesInvoice,
            Name = "Kapalı Perakende İade Satış Faturası",
            ShortName = "K. Per. İade Sat. Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 63,
            HeaderType = 0,
            HeaderKind = 7,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.KasadanKapanacak,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = true,
            DetailDocumentType = 4,
            DetailType = 1,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.OpenWholesaleReturnPurchaseInvoice,
            Name = "Açık Toptan İade Alış Faturası",
            ShortName = "A. Top. İade Alış Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 0,
            HeaderType = 1,
            HeaderKind = 6,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = true,
            DetailDocumentType = 3,
            DetailType = 0,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.ClosedWholesaleReturnPurchaseInvoice,
            Name = "Kapalı Toptan İade Alış Faturası",
            ShortName = "K. Top. İade Alış Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 0,
            HeaderType = 1,
            HeaderKind = 6,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.KasadanKapanacak,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = true,
            DetailDocumentType = 3,
            DetailType = 0,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.OpenRetailReturnPurchaseInvoice,
            Name = "Açık Perakende İade Alış Faturası",
            ShortName = "A. Per. İade Alış Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 0,
            HeaderType = 1,
            HeaderKind = 7,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = true,
            DetailDocumentType = 3,
            DetailType = 0,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.ClosedRetailReturnPurchaseInvoice,
            Name = "Kapalı Perakende İade Alış Faturası",
            ShortName = "K. Per. İade Alış Fat.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokVeCariHareket,
            HeaderDocumentType = 0,
            HeaderType = 1,
            HeaderKind = 7,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.KasadanKapanacak,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = true,
            DetailDocumentType = 3,
            DetailType = 0,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.WholesaleReturnOutDispatch,
            Name = "Toptan İade Çıkış İrsaliyesi",
            ShortName = "Top. İade Çıkış İrs.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = true,
            DetailDocumentType = 1,
            DetailType = 1,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = true,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.RetailReturnOutDispatch,
            Name = "Perakende İade Çıkış İrsaliyesi",
            ShortName = "Per. İade Çıkış İrs.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = true,
            DetailDocumentType = 1,
            DetailType = 1,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = true,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.WholesaleReturnInDispatch,
            Name = "Toptan İade Alış İrsaliyesi",
            ShortName = "Top. İade Alış İrs.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = true,
            DetailDocumentType = 13,
            DetailType = 0,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = true,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.RetailReturnInDispatch,
            Name = "Perakende İade Alış İrsaliyesi",
            ShortName = "Per. İade Alış İrs.",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.PerakendeYurtIciTicaret,
            IsReturn = true,
            DetailDocumentType = 13,
            DetailType = 0,
            DetailKind = 1,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = true,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.NormalOrderReceipt,
            Name = "Normal Alınan Sipariş Fişi",
            ShortName = "Nor. Alınan Sip. Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.MalKabulSiparisi,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 255,
            DetailType = 0,
            DetailKind = 0,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = true,
            TotalDiscountActive = true,
            TaxActive = true,
            AmountActive = true,
            PaymentPlanActive = true,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = true,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.ProductEntryReceipt,
            Name = "Ürün Giriş Fişi",
            ShortName = "Ürün Giriş Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 12,
            DetailType = 0,
            DetailKind = 7,
            IsCurrentAccountActive = false,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = false,
            TotalDiscountActive = false,
            TaxActive = false,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = true,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.ProductionOutputReceipt,
            Name = "Üretime Çıkış Fişi",
            ShortName = "Üretime Çıkış Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 0,
            DetailType = 1,
            DetailKind = 7,
            IsCurrentAccountActive = false,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = false,
            TotalDiscountActive = false,
            TaxActive = false,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = true,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.InterDepotShippingReceipt,
            Name = "Depolar Arası Nakliye Fişi",
            ShortName = "Dep. Ar. Nak. Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 17,
            DetailType = 2,
            DetailKind = 6,
            IsCurrentAccountActive = false,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = false,
            TotalDiscountActive = false,
            TaxActive = false,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = true,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.OutsourceOutputReceipt,
            Name = "Fasona Çıkış Fişi",
            ShortName = "Fasona Çık. Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 0,
            DetailType = 1,
            DetailKind = 8,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = false,
            TotalDiscountActive = false,
            TaxActive = false,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = true,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.OutsourceEntryReceipt,
            Name = "Fasondan Giriş Fişi",
            ShortName = "Fasondan Gir. Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 12,
            DetailType = 0,
            DetailKind = 8,
            IsCurrentAccountActive = true,
            IsCurrentAccountRequired = true,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = false,
            TotalDiscountActive = false,
            TaxActive = false,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = true,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.TurnoverOutputWarehouseReceipt,
            Name = "Devir Çıkışı Ambar Fişi",
            ShortName = "Devir Çık. Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 0,
            DetailType = 1,
            DetailKind = 11,
            IsCurrentAccountActive = false,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = false,
            TotalDiscountActive = false,
            TaxActive = false,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        },
        new()
        {
            Id = DorlariaDocumentTypes.TurnoverEntryWarehouseReceipt,
            Name = "Devir Girişi Ambar Fişi",
            ShortName = "Devir Gir. Fişi",
            Serial = "M",
            TableType = Domain.Dorlaria.Constants.TabloTipi.StokHareket,
            HeaderDocumentType = 255,
            HeaderType = 255,
            HeaderKind = 255,
            OpenClose = Domain.Dorlaria.Constants.CariCinsi.AcikHesap,
            TradeType = Domain.Dorlaria.Constants.TicaretTuru.ToptanYurtIciTicaret,
            IsReturn = false,
            DetailDocumentType = 12,
            DetailType = 0,
            DetailKind = 11,
            IsCurrentAccountActive = false,
            IsCurrentAccountRequired = false,
            UnitPriceActive = true,
            QuantityActive = true,
            DetailAmountActive = true,
            DetailDiscountActive = false,
            TotalDiscountActive = false,
            TaxActive = false,
            AmountActive = true,
            PaymentPlanActive = false,
            InputDepotActive = false,
            OutputDepotActive = false,
            ExpenseAccountActive = false,
            UnitPriceIncludeTax = false,
            ShippingDateActive = false,
            IsWorkOrderActive = false,
            CreateDate = new DateTime(2023, 4, 12),
            LastUpdate = new DateTime(2023, 4, 12),
        }
    ];
}
