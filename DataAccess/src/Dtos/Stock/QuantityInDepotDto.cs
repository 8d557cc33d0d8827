/*
 * Holds one row from the depot quantity queries in StockDal, whose column aliases match these
 * property names.
 */
using QUASATEC.Core.Interfaces;

namespace DataAccess.Dtos.Stock;

public class QuantityInDepotDto : IDto
{
    public int DepotNo { get; set; }
    public string DepotName { get; set; }
    public byte UnitPntr { get; set; }
    public string Unit { get; set; }
    public double Quantity { get; set; }
}
