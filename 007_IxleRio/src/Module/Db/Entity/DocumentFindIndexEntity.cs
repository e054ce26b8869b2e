/*
 * Holds one row of a find index as read-only properties, copying each named column of the supplied
 * row dictionary once in the constructor. Integer columns go through Convert.ToInt32 and text
 * columns through ToString.
 */
using System;
using System.Collections.Generic;

namespace IxleRio.Module.Db.Entity
{
    public class DocumentFindIndexEntity
    {
        public DocumentFindIndexEntity(Dictionary<string, object> item)
        {
            // A null row leaves every property at its default of 0 or null. A missing key, or a
            // null value in a text column, makes the constructor throw.
            if (item != null)
            {
                Id = Convert.ToInt32(item["FND_ID"]);
                NaviId = item["FND_NAVID"].ToString();
                Html = item["FND_HTML"].ToString();
                Head = item["FND_HEAD"].ToString();
                Filter = Convert.ToInt32(item["FND_FILTER"]);
                Ldr = Convert.ToInt32(item["FND_LDR"]);
                FLcode = item["FND_FLCODE"].ToString();
                FLtype = item["FND_FLTYPE"].ToString();
                Text = item["FND_TEXT"].ToString();
            }
        }
        public int Id { get; private set; }
        public string NaviId { get; private set; }
        public string Html { get; private set; }
        public string Head { get; private set; }
        public int Filter { get; private set; }
        public int Ldr { get; private set; }
        public string FLcode { get; private set; }
        public string FLtype { get; private set; }
        public string Text { get; private set; }
    }
}
