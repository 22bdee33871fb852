namespace Horse.Views
{
    /// <summary>
    /// Plain mutable holder pairing a search kind with its value.
    /// </summary>
    public class SearchItem
    {
        public SearchItem()
        {
        }
        public SearchType SearchType { get; set; }

        public string SearchValue { get; set; }
    }
}
