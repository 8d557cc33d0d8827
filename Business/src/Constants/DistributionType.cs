namespace Business;

/// <summary>
/// Which amount fn_SiparisNetTutar returns for an order line. 0 is the net amount in the main
/// currency, after discounts, expenses and taxes.
/// </summary>
public enum DistributionType : byte
{
    Amount = 0
}
