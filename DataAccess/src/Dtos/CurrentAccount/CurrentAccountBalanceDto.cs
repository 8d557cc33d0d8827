/*
 * Holds three pairs of nullable debit and credit amounts, where null is kept distinct from zero.
 */
using QUASATEC.Core.Interfaces;

namespace DataAccess.Dtos.CurrentAccount;

public class CurrentAccountBalanceDto : IDto
{
    public double? AnaDovizBorc { get; set; }
    public double? AnaDovizAlacak { get; set; }

    public double? AltDovizBorc { get; set; }
    public double? AltDovizAlacak { get; set; }

    public double? OrjDovizBorc { get; set; }
    public double? OrjDovizAlacak { get; set; }
}
