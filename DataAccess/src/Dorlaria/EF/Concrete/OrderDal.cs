/*
 * Repository for Order_V16 that finds the last order sequence number and computes an order's net
 * amount through fn_SiparisNetTutar. The constructor reads that function's parameter count from
 * the schema into the shared DorlariaStatic.OrderNetAmountParameterCount. GetOrderNetAmount then
 * builds an argument list of matching length. Every instance refreshes and reads the same static
 * value.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;

using Microsoft.EntityFrameworkCore;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;
public class OrderDal : EfRepositoryBase<Order_V16, DorlariaDbContext>, IOrderDal
{
    const string _orderNetAmountFunctionName = "fn_SiparisNetTutar";
    public OrderDal(DorlariaDbContext context) : base(context)
    {
        // Runs one schema query per construction; if the function is missing the stored count
        // becomes -1, and later net amount calls throw.
        DorlariaStatic.OrderNetAmountParameterCount = CommonDal.GetFunctionParameterCount(context, _orderNetAmountFunctionName);
    }

    public int GetLastOrderNo(SiparisTipi orderType, SiparisCinsi orderKind, string serial)
    {
        // Read-only query with change tracking off; a type, kind and serial with no orders gives
        // 0.
        return Context.Orders.AsNoTracking().Where(x => x.sip_tip == orderType && x.sip_cins == orderKind && x.sip_evrakno_seri == serial).Max(x => (int?)x.sip_evrakno_sira).GetValueOrDefault();
    }

    public double GetOrderNetAmount(Order_V16 parameter)
    {


        // The 20-argument form appends sip_Tevkifat_turu to the 19-argument list, with the literal
        // 2 in the same position in both; any other count throws.
        object[] parameters = DorlariaStatic.OrderNetAmountParameterCount switch
        {
            19 => new object[19]
            {
                parameter.sip_tutar,
                parameter.sip_iskonto_1,
                parameter.sip_iskonto_2,
                parameter.sip_iskonto_3,
                parameter.sip_iskonto_4,
                parameter.sip_iskonto_5,
                parameter.sip_iskonto_6,
                parameter.sip_masraf_1,
                parameter.sip_masraf_2,
                parameter.sip_masraf_3,
                parameter.sip_masraf_4,
                parameter.sip_vergi,
                parameter.sip_masvergi,
                parameter.sip_Otv_Vergi,
                parameter.sip_otvtutari,
                parameter.sip_vergisiz_fl,
                2,
                parameter.sip_doviz_kuru,
                parameter.sip_alt_doviz_kuru
            },
            20 => new object[20]
            {
                parameter.sip_tutar,
                parameter.sip_iskonto_1,
                parameter.sip_iskonto_2,
                parameter.sip_iskonto_3,
                parameter.sip_iskonto_4,
                parameter.sip_iskonto_5,
                parameter.sip_iskonto_6,
                parameter.sip_masraf_1,
                parameter.sip_masraf_2,
                parameter.sip_masraf_3,
                parameter.sip_masraf_4,
                parameter.sip_vergi,
                parameter.sip_masvergi,
                parameter.sip_Otv_Vergi,
                parameter.sip_otvtutari,
                parameter.sip_vergisiz_fl,
                2,
                parameter.sip_doviz_kuru,
                parameter.sip_alt_doviz_kuru,
                parameter.sip_Tevkifat_turu
            },
            _ => throw new Exception("Invalid parameter count"),
        };

        // For three arguments this yields "{0}, {1}, {2}", so SqlQueryRaw sends each value as a
        // parameter rather than splicing it into the text.
        var paramString = string.Join(", ", parameters.Select((p, i) => $"{{{i}}}"));
        var sql = $"SELECT dbo.{_orderNetAmountFunctionName}({paramString})";

        var result = Context.Database.SqlQueryRaw<double>(sql, parameters);

        return result.AsEnumerable().FirstOrDefault();
    }
}
