using System.Collections.Generic;

namespace Obsalin
{
    /// <summary>
    /// The leads a run has kept.
    /// </summary>
    public class ScrapeResult
    {
        private readonly AppSession Session;

        public ScrapeResult(AppSession session, List<Lead> datas)
        {
            Session = session;
            Datas = datas;
        }

        public List<Lead> Datas { get; set; }

        public void AddData(Lead data)
        {
            // A null or empty Phone is dropped only when IsSaveOnlyHasPhone is set; otherwise
            // every lead is kept, duplicates included.
            if (Session.Cfg.IsSaveOnlyHasPhone && data.Phone.IsNullOrEmpty()) return;
            Datas.Add(data);
        }
    }
}
