/*
 * Holds one table-of-contents row as read-only values: three integer columns through
 * Convert.ToInt32 and three text columns through ToString, all copied in the constructor.
 */
using System;
using System.Collections.Generic;

namespace IxleRio.Module.Db.Entity
{
    public class DocumentTocEntity
    {
        public DocumentTocEntity(Dictionary<string, object> item)
        {
            // With a null row nothing is copied, so integers stay 0 and strings stay null; any
            // missing column throws.
            if (item != null)
            {
                Id = Convert.ToInt32(item["TOC_ID"]);
                Level = Convert.ToInt32(item["TOC_LEVEL"]);
                Text = item["TOC_TEXT"].ToString();
                NaviId = item["TOC_NAVID"].ToString();
                MUrl = item["TOC_MURL"].ToString();
                TocId = Convert.ToInt32(item["TOC_TOCID"]);                
            }
        }
        public int Id { get; private set; }
        public int Level { get; private set; }
        public string Text { get; private set; }
        public string NaviId { get; private set; }
        public string MUrl { get; private set; }
        public int TocId { get; private set; }
    }
}
