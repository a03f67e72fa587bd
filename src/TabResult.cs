namespace Obsalin
{
    /// <summary>
    /// Column widths of the result table.
    /// </summary>
    public class TabResult
    {
        /// <summary>
        /// One width per shown column; Lead's Url, Photo, Category, Country and Phone2 have none.
        /// </summary>
        public int Name { get; set; }
        public int Phone { get; set; }
        public int City { get; set; }
        public int Address { get; set; }
        public int Postal { get; set; }
        public int Rating { get; set; }
        public int Reviews { get; set; }
        public int Email { get; set; }
        public int Website { get; set; }
    }
}
