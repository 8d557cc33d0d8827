/*
 * Six double amounts whose C# names equal their JSON keys, paired as Borc and Alacak for the Ana,
 * Alt and Orj prefixes; the class is not sealed and implements IModel instead of a request or
 * response interface.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.CurrentAccount
{
    public class CurrentAccountBalanceModel : IModel
    {
        [JsonPropertyName("AnaDovizBorc")]
        public double AnaDovizBorc { get; set; }

        [JsonPropertyName("AnaDovizAlacak")]
        public double AnaDovizAlacak { get; set; }

        [JsonPropertyName("AltDovizBorc")]
        public double AltDovizBorc { get; set; }

        [JsonPropertyName("AltDovizAlacak")]
        public double AltDovizAlacak { get; set; }

        [JsonPropertyName("OrjDovizBorc")]
        public double OrjDovizBorc { get; set; }

        [JsonPropertyName("OrjDovizAlacak")]
        public double OrjDovizAlacak { get; set; }
    }
}
