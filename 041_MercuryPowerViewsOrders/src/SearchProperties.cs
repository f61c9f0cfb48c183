using System.Collections.Generic;

namespace Mercury.PowerViews.Orders
{
    /// <summary>An advanced search: its term and the order fields it looks in.</summary>
    public class SearchProperties
    {
        public string SearchTerm { get; set; }
        public List<string> Fields { get; set; } = new List<string>();
    }
}
