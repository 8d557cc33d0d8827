using Models.Models.Document;

namespace Business.Concrete;

public sealed partial class DocumentManager
{
    /// <summary>
    /// Fills what the save paths read from a document's lines. The client sends quantity, unit
    /// price, tax pointer and discount / expense rates (percent); after this call each line holds
    /// its amount, its discount and expense amounts and its tax amount, and the header holds the
    /// totals: SubTotal (sum of line amounts), Discounts / Expenses (sums per slot), Taxes (tax
    /// amount per tax pointer, slot = pointer - 1) and Amount (the grand total). All amounts are in
    /// the document's currency; the save paths derive the alternative currency from
    /// ExchangeRateForUsd.
    /// </summary>
    private void Calculate(DocumentDto dto)
    {
        AddDocumentHeaderModel header = dto.Header;
        header.Details ??= new List<AddDocumentDetailModel>();

        // A document without lines (a plain current account voucher) keeps the totals it was
        // sent with.
        if (header.Details.Count == 0)
            return;

        // Document-level rates are kept before the header arrays are reused for the totals.
        double[] headerDiscountRates = FixLength(header.Discounts, 6);
        double[] headerExpenseRates = FixLength(header.Expenses, 4);

        double subTotal = 0;
        double[] discountTotals = new double[6];
        double[] expenseTotals = new double[4];
        double[] taxTotals = new double[20];
        Dictionary<byte, double> taxRatios = new();

        foreach (AddDocumentDetailModel detail in header.Details)
        {
            double[] discountRates = FixLength(detail.Discounts, 6);
            double[] expenseRates = FixLength(detail.Expenses, 4);

            double taxRatio = 0;
            if (detail.TaxPntr > 0 && !taxRatios.TryGetValue(detail.TaxPntr, out taxRatio))
            {
                taxRatio = _commonService.GetTaxByPntr(detail.TaxPntr).Ratio;
                taxRatios[detail.TaxPntr] = taxRatio;
            }

            // The line amount is quantity times unit price. A line sent with an amount but no
            // price keeps its amount and gets the price back from it.
            if (detail.UnitPrice != 0)
                detail.Amount = Round(detail.Quantity * detail.UnitPrice);
            else if (detail.Amount != 0 && detail.Quantity != 0)
                detail.UnitPrice = detail.Amount / detail.Quantity;

            // Prices entered with tax for this document type are brought to their untaxed value,
            // since the ERP keeps line amounts without tax.
            if (dto.DocumentType.UnitPriceIncludeTax && taxRatio != 0)
            {
                detail.Amount = Round(detail.Amount / (1 + taxRatio / 100));
                detail.UnitPrice = detail.Quantity != 0 ? detail.Amount / detail.Quantity : detail.UnitPrice;
            }

            // Discounts are applied one after another, each on what the previous ones left. A
            // slot the line leaves at zero takes the document's rate for that slot.
            double net = detail.Amount;
            double[] discounts = new double[6];
            for (int i = 0; i < 6; i++)
            {
                double rate = discountRates[i] != 0 ? discountRates[i] : headerDiscountRates[i];
                discounts[i] = Round(net * rate / 100);
                net -= discounts[i];
            }

            // Expenses are taken on the discounted amount and added to the tax base.
            double[] expenses = new double[4];
            for (int i = 0; i < 4; i++)
            {
                double rate = expenseRates[i] != 0 ? expenseRates[i] : headerExpenseRates[i];
                expenses[i] = Round(net * rate / 100);
            }

            detail.Discounts = discounts;
            detail.Expenses = expenses;
            detail.Tax = Round((net + expenses.Sum()) * taxRatio / 100);

            subTotal += detail.Amount;
            for (int i = 0; i < 6; i++) discountTotals[i] += discounts[i];
            for (int i = 0; i < 4; i++) expenseTotals[i] += expenses[i];
            if (detail.TaxPntr >= 1 && detail.TaxPntr <= 20)
                taxTotals[detail.TaxPntr - 1] += detail.Tax;
        }

        header.SubTotal = Round(subTotal);
        header.Discounts = discountTotals.Select(Round).ToArray();
        header.Expenses = expenseTotals.Select(Round).ToArray();
        header.Taxes = taxTotals.Select(Round).ToArray();
        header.Amount = Round(header.SubTotal - header.Discounts.Sum() + header.Expenses.Sum() + header.Taxes.Sum());
    }

    /// <summary>
    /// Returns a copy of the array with exactly the given length: missing slots are zero, extra
    /// slots are dropped, and a null array is all zeros.
    /// </summary>
    private static double[] FixLength(double[] values, int length)
    {
        double[] result = new double[length];
        if (values != null)
            Array.Copy(values, result, Math.Min(values.Length, length));
        return result;
    }

    // Rounded as decimal: a double such as 5.015 is held as 5.01499..., which rounds down a half cent.
    private static double Round(double value) => (double)Math.Round((decimal)value, 2, MidpointRounding.AwayFromZero);
}
