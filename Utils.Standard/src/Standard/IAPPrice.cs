/*
 * Price record for one product id; the purchase service's GetPrice reads CurrentLocalPrice from
 * the stored list of these.
 */
namespace Utils.Standard
{
    public class IAPPrice
    {
        public string Id { get; set; }
        public string Currency { get; set; }
        public long CurrentPrice { get; set; }
        public long PreviousPrice { get; set; }
        public string CurrentLocalPrice { get; set; }
        public string PreviousLocalPrice { get; set; }
    }
}
