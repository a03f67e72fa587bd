namespace Obsalin
{
    /// <summary>
    /// One page waiting for the detail step.
    /// </summary>
    public class LeadTarget
    {
        public string Id { get; set; }
        public string Url { get; set; }
        public string Name { get; set; }
    }
}
