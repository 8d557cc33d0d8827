using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace DataAccess.Dorlaria.Abstract;

/// <summary>
/// ERP lookups not tied to one entity; each can run on a context passed in by the caller.
/// </summary>
public interface ICommonDal : IRepository
{
	/// <summary>
	/// <param name="taxPntr">(taxPntr 1 ise %1 - taxPntr 2 ise %8 - taxPntr 3 ise %18)</param>
	/// </summary>
	double GetTaxRatio(byte taxPntr, DorlariaDbContext customContext = null!);

	/// <summary>
	/// Satın alma faturaları masraflardan öngelikle stoğun açıklama 1 bölümünü fiyat olarak kabul ediyor.
	/// Eğer açıklama 1 bölümü boş ise SATIŞ FİYATLARI 1 in KDV dahil tutarını fiyat olarak kabul ediyor.
	/// </summary>
	double GetPurchaseConditionPrice(string stockCode, DorlariaDbContext customContext = null!);

	/// <summary>
	/// <param name="currencyNo">Döviz tipi - (Lira için 0, Dolar için 1, Euro (€) için 20)</param>
	/// </summary>
	double GetExchangeRate(DateTime date, byte currencyNo, KurHesaplamaSekli calculationType, DorlariaDbContext customContext = null!);
}
