namespace Obsalin
{
    /// <summary>
    /// One lead read from a detail page.
    /// </summary>
    public class Lead
    {
        public string Url { get; set; }
        public string Name { get; set; }
        public string ExtId { get; set; }
        public string Category { get; set; }
        public string Photo { get; set; }
        public string City { get; set; }
        public string Address { get; set; }
        public string Postal { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// All fields are text, even Rating and Reviews; ScrapeResult.AddData drops the lead when
        /// Phone is empty and IsSaveOnlyHasPhone is set.
        /// </summary>
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Rating { get; set; }
        public string Reviews { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public int Progres { get; set; }
    }
}
