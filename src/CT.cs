namespace Obsalin
{
    /// <summary>
    /// The captions the forms show.
    /// </summary>
    public class CT
    {
        /// <summary>
        /// Each default is the English caption; FrmWithCallBack reads these through
        /// BaseConfig&lt;CT&gt;.Current when it builds its buttons.
        /// </summary>
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string Settings { get; set; } = "Settings";
        public string GetDetail { get; set; } = "Get detail";
        public string DuplicateData { get; set; } = "Duplicate data";
        public string Completed { get; set; } = "Completed";
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only leads with a phone";
        public string Interval { get; set; } = "Interval";
        public string GetList { get; set; } = "Get list";
        public string NextPage { get; set; } = "Next page";
        /// <summary>
        /// Follows a count in the status label, e.g. 12 gives "12 seconds".
        /// </summary>
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs (comma separated)";
        public string ResetDefault { get; set; } = "Reset default";
        /// <summary>
        /// The settings preview ends with this, e.g. "6281揃,6282揃，phone initials kept".
        /// </summary>
        public string PhoneInitial { get; set; } = "phone initials kept";
    }
}
