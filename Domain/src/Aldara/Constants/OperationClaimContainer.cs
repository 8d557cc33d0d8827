/*
 * Holds the fixed catalogue of operation claims. Each entry pairs a numeric id with one of the
 * OperationClaims name constants and a Turkish label. An entry with a fourth number points at
 * another entry by that entry's id: UserAdd (3) through UserUpdate (7) all carry 2, which is the
 * id of UserList. Chains can run more than one step, since QuantityInDepots (20) carries 19 and 19
 * carries 8. Ids run from 1 to 25 with no repeats.
 */
using QUASATEC.Core.Security.Entities;

namespace Domain.Aldara.Constants
{
    public class OperationClaimContainer
    {
        /// <summary>
        /// The expression-bodied getter builds a new array and new OperationClaim objects on every
        /// read, so no caller shares entries with another. OperationClaims declares 27 names and
        /// this list has 25 entries, leaving out ByPass and EtiketBasList. A plain array does not
        /// reject a repeated id, so any new entry needs an id that is not already used here.
        /// </summary>
        public static ReadOnlySpan<OperationClaim> OperationClaimList => new [] {
            new OperationClaim(1, OperationClaims.Admin, "Admin"),
            new OperationClaim(2, OperationClaims.UserList, "Kullanıcı Listesi"),
            new OperationClaim(3, OperationClaims.UserAdd, "Kullanıcı Ekle", 2),
            new OperationClaim(4, OperationClaims.UserPasswordChange, "Kullanıcı Şifresini Değiştir", 2),
            new OperationClaim(5, OperationClaims.UserAssignClaim, "Kullanıcı Yetkileri Atama", 2),
            new OperationClaim(6, OperationClaims.UserStatus, "Kullanıcı Aktifleştir/Pasifleştir", 2),
            new OperationClaim(7, OperationClaims.UserUpdate, "Kullanıcı Bilgilerini Güncelle", 2),
            new OperationClaim(8, OperationClaims.StockList, "Stok Listesi"),
            new OperationClaim(9, OperationClaims.CurrentAccountList, "Cari Hesap Listesi"),
            new OperationClaim(10, OperationClaims.CurrentAccountAdd, "Cari Hesap Ekle", 9),
            new OperationClaim(11, OperationClaims.CurrentAccountUpdate, "Cari Hesap Güncelle", 9),
            new OperationClaim(12, OperationClaims.BarcodeAdd, "Barkod Ekle", 8),
            new OperationClaim(13, OperationClaims.PriceList, "Fiyat Listesi", 8),
            new OperationClaim(14, OperationClaims.CostList, "Maliyet Görebilir", 8),
            new OperationClaim(15, OperationClaims.DocumentTypeList, "Evrak Tipi Listesi"),
            new OperationClaim(16, OperationClaims.DocumentTypeAdd, "Evrak Tipi Ekle", 15),
            new OperationClaim(17, OperationClaims.DocumentTypeUpdate, "Evrak Tipi Güncelle", 15),
            new OperationClaim(18, OperationClaims.CurrentAccountBalance, "Cari Hesap Bakiye Görüntüleme", 9),
            new OperationClaim(19, OperationClaims.QuantityInSelfDepot, "Kendi Deposundaki Miktarı Görüntüleme", 8),
            new OperationClaim(20, OperationClaims.QuantityInDepots, "Tüm Depodalardaki Miktarı Görüntüleme", 19),
            new OperationClaim(21, OperationClaims.OrderList, "Sipariş Listesi"),
            new OperationClaim(22, OperationClaims.OrderClose, "Sipariş Kapatma",21),
            new OperationClaim(23, OperationClaims.DorlariaReports, "Dorlaria Raporları"),
            new OperationClaim(24, OperationClaims.IntradayPriceChangeReport, "Fiyat Değişikliği Raporu", 23),
            new OperationClaim(25, OperationClaims.CurrentMovements, "Cari Hareket Föyü", 23),
        };
    }
}
