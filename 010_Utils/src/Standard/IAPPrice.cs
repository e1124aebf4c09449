namespace Utils.Standard
{
    /// <summary>
    /// Holds the price data of one store product. CurrentPrice and PreviousPrice are whole numbers,
    /// and the local strings keep the store's formatted text.
    /// </summary>
    public class IAPPrice
    {
        public string Id { private get; set; }
        public string Currency { private get; set; }
        public long CurrentPrice { private get; set; }
        public long PreviousPrice { private get; set; }
        public string CurrentLocalPrice { private get; set; }
        public string PreviousLocalPrice { private get; set; }
    }
}
