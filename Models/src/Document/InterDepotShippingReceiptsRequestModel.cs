/*
 * Paging request filters for inter-depot shipping receipts, carrying no JsonPropertyName
 * attributes.
 */
using Models.Common;

namespace Models.Models.Document
{
    public sealed class InterDepotShippingReceiptsRequestModel : PageRequestModel
    {
        public int DepotNo { get; set; }
        public DateTime StartDate { get; set; }
        public bool OnlyOnWay { get; set; } = true;
        /// <summary>
        /// Evaluated once per instance, as local time at construction.
        /// </summary>
        public DateTime EndDate { get; set; } = DateTime.Now;
    }
}
